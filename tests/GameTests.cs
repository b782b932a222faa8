/*
 * Plays the game through Host commands and checks what a player would see: positions, health,
 * panels, coins, sounds and scene changes. Each test opens a scene with Host.Open, drives it with
 * commands such as "key D 50", "touch fight 10", "wait 2" or "click UiPanelGame btnPause", then
 * reads state from the game's singletons and PlayerPrefs. Play supplies a first enemy placed on
 * the player's line, and lists the sounds played. The tests share one static world, so each must
 * begin with Host.Open to start from a freshly built scene.
 */
using System;
using System.Linq;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using Object = UnityEngine.Object;

/// <summary>
/// One test for each thing the game does, played through the host as a player would.
/// </summary>
public class GameTests
{
    static PlayerControler Player => PlayerControler.Instance;

    [Fact]
    public void MoveWalksAndTurns()
    {
        Host.Open("gameplay");
        // Walking right for 50 frames reaches x 3, so the 25 frames of each later touch cover half
        // that distance, 1.5.
        Host.Run("key D 50");
        Assert.Equal(3f, Player.transform.position.x, 2);
        // Turning to y 180 makes Transform.Translate move toward world left, because cos 180 is -1
        // and flips the x offset.
        Host.Run("touch left 25");
        Assert.Equal(1.5f, Player.transform.position.x, 2);
        Assert.Equal(180f, Player.transform.eulerAngles.y);
        Host.Run("touch right 25");
        Assert.Equal(3f, Player.transform.position.x, 2);
        Assert.Equal(0f, Player.transform.eulerAngles.y);
        Host.Run("key W 10");
        Assert.Equal(-0.9f, Player.transform.position.y, 2);
        // Once the keys are released the run blend is expected back at 0.
        Assert.Equal(0f, Player.anim.GetFloat("run"));
    }

    [Fact]
    public void PunchHurtsAndPushesTheEnemy()
    {
        Host.Open("gameplay");
        // At x 1.1 the enemy is within punch reach; its health is set to 1000 so the drop can be
        // read exactly.
        EnemyControler e = Play.Enemy(1.1f);
        Host.Run("touch fight 10");
        // A 10-frame punch must take exactly one "fight" damage, not one per frame.
        Assert.Equal(1000 - PlayerPrefs.GetFloat("fight"), Play.Heath(e));
        Assert.True(e.isHurt);
        Assert.True(e.GetComponent<Rigidbody2D>().velocity.x > 0);
        Assert.False(Player.anim.GetBool("fight"));
    }

    [Fact]
    public void KickHitsOnce()
    {
        Host.Open("gameplay");
        EnemyControler e = Play.Enemy(1.1f);
        // Mouse1 is held for 15 frames, yet the expected drop is a single kick, which proves the
        // kick does not hit again on later frames.
        Host.Run("key Mouse1 15");
        Assert.Equal(1000 - PlayerPrefs.GetFloat("kick"), Play.Heath(e));
        Assert.True(e.isHit);
        Assert.False(Player.anim.GetBool("kick"));
        Assert.Contains("hurt", string.Concat(Play.Heard()));
    }

    [Fact]
    public void EachSkillDealsItsDamage()
    {
        Host.Open("gameplay");
        EnemyControler e = Play.Enemy(1.5f);
        // Keys K, L, J, H and G fire skills 1 to 5 in that order.
        string[] keys = { "K", "L", "J", "H", "G" };
        for (int n = 1; n <= 5; n++)
        {
            // The enemies hit back over the waits; a dead player uses no skill.
            HealthManager.Instance.ResetHealth();
            // Each pass puts the enemy back at x 1.5, since earlier skills may have pushed it
            // away.
            e.transform.position = new Vector2(1.5f, -1.5f);
            float before = Play.Heath(e);
            Host.Run("key " + keys[n - 1] + " 20");
            Assert.Equal(before - PlayerPrefs.GetFloat("skill" + n), Play.Heath(e));
            // Skill n sets the animator flag numbered n+1, so skill1 turns on "skill2".
            Assert.True(Player.anim.GetBool("skill" + (n + 1)));
            Assert.Equal("skill" + n, Play.Heard().Last(s => s.StartsWith("skill")));
            // After 4.1 seconds the skill's animation flag must be off again before the next key
            // is tried.
            Host.Run("wait 4.1");
            Assert.False(Player.anim.GetBool("skill" + (n + 1)));
        }
    }

    [Fact]
    public void SkillButtonCoolsDownBeforeItTakesATouchAgain()
    {
        Host.Open("gameplay");
        UIManagerGame ui = UIManagerGame.Instance;
        Host.Run("touch skill1 1");
        // A used skill button turns off raycastTarget, which is what stops it taking touches
        // during its cooldown.
        Assert.False(ui.btnSkill1.raycastTarget);
        Host.Run("wait 2");
        // Two seconds in, the countdown text reads "1".
        Assert.Equal("1", ui.txtTimeSkill1.text);
        Host.Run("touch skill1 5");
        // Touching during the cooldown must not start the skill, so the "skill2" flag stays off.
        Assert.False(Player.anim.GetBool("skill2"));
        Host.Run("wait 18");
        Assert.True(ui.btnSkill1.raycastTarget);
        // When the cooldown ends the text is emptied rather than showing 0.
        Assert.Equal("", ui.txtTimeSkill1.text);
    }

    [Fact]
    public void EnemyChasesAPlayerBehindItAndKicks()
    {
        Host.Open("gameplay");
        EnemyControler e = Play.Enemy(2.5f);
        // The enemy faces y 180 and is forced into moveRight, so it has to turn round to reach the
        // player at x 0.
        e.transform.eulerAngles = new Vector2(0, 180);
        Play.Set(e, "stateMovement", StateMove.moveRight);
        Host.Run("wait 2.5");
        Assert.Equal(0f, e.transform.eulerAngles.y);
        // It should stop inside punching range, between 0.8 and 1.4, not on top of the player.
        Assert.InRange(e.transform.position.x, 0.8f, 1.4f);
        Assert.True(e.anim.GetBool("fight"));
        // Polls in 0.1-second steps, for at most 2 seconds, until the first hit lands; one enemy
        // kick costs 50 of the 500 health.
        for (int i = 0; i < 20 && HealthManager.Instance.health == 500; i++)
        {
            Host.Run("wait 0.1");
        }
        Assert.Equal(450f, HealthManager.Instance.health);
    }

    [Fact]
    public void KickedToDeathThePlayerContinuesAfterTheVideo()
    {
        Host.Open("gameplay");
        Play.Enemy(1.1f);
        // Waits in one-second steps, for up to 20 seconds, for an enemy kicking the player to kill
        // them.
        for (int i = 0; i < 20 && !Player.isDeath; i++)
        {
            Host.Run("wait 1");
        }
        Assert.True(Player.isDeath);
        Assert.Equal(0f, HealthManager.Instance.health);
        Assert.True(UiPanelGame.Instance.panelContinue.activeSelf);
        Assert.True(GameServicesManager.Instance.Admob.bannerShown);
        // A dead player loses the ground collider and the shadow.
        Assert.False(Player.coliderGround.enabled);
        Assert.False(Player.Shadow.activeSelf);

        // Continuing after the video restores full health, hides the banner and the panel, and
        // counts one rewarded video.
        Host.Run("click UiPanelGame btnYesContinueDefeated");
        Assert.False(Player.isDeath);
        Assert.Equal(500f, HealthManager.Instance.health);
        Assert.False(UiPanelGame.Instance.panelContinue.activeSelf);
        Assert.False(GameServicesManager.Instance.Admob.bannerShown);
        Assert.Equal(1, GameServicesManager.Instance.Admob.videos);
        Assert.True(Player.coliderGround.enabled);
    }

    [Fact]
    public void PickupsHealPayAndRefillSkills()
    {
        Host.Open("gameplay");
        HealthManager.Instance.health = 300;
        // Uses skill1 for one frame so the "+Skill1" pickup can later be seen to refill its
        // button.
        Host.Run("key K 1");
        // Walks down onto the pickups' line, then right across them; each Run returns what was
        // shown on screen.
        Host.Run("key S 22");
        Assert.Contains("HP", Host.Run("key D 30"));
        // Health starts at 300, so the heal is expected to add between 20 and 49.
        Assert.InRange(HealthManager.Instance.health, 320, 349);
        Assert.Contains("$", Host.Run("key D 40"));
        Assert.InRange(PlayerPrefs.GetInt("coin"), 10, 49);
        Assert.Contains("+Skill1", Host.Run("key D 30"));
        Assert.True(UIManagerGame.Instance.btnSkill1.raycastTarget);
        Assert.Equal(1f, UIManagerGame.Instance.btnSkill1.fillAmount);
        // No fifth-skill item may appear during the last stretch of walking.
        Assert.DoesNotContain("itemskill5", Host.Run("key D 140"));
        // One coin sound and six item sounds, in this order, are all the pickups expected along
        // the walk.
        Assert.Equal(new[] { "item", "coin", "item", "item", "item", "item", "item" }, Play.Heard().Where(s => s == "item" || s == "coin"));
    }

    [Fact]
    public void ClearingARoundOpensTheNextOne()
    {
        Host.Open("gameplay");
        Spawner spawner = Spawner.Instance;
        Assert.Equal("ROUND 1", spawner.txtRound.text);
        Host.Run("wait 2");
        foreach (EnemyControler e in Object.FindObjectsOfType<EnemyControler>())
        {
            e.transform.position = new Vector2(1.1f, -1.5f);
            e.GetComponent<HealthEnemy>().heath = 1;
            Host.Run("key Mouse1 15");
        }
        // After the dead enemies are removed, the levelround marker must appear, and it also shows
        // up on the host's screen output.
        Host.Run("wait 1.2");
        Assert.Empty(Object.FindObjectsOfType<EnemyControler>());
        Assert.NotNull(GameObject.FindGameObjectWithTag("levelround"));
        Assert.Contains("levelround x=", Host.Screen());
        // Walking right through the marker is what starts round 2: the round text changes, the
        // kill count resets to 0 and the marker goes.
        Host.Run("key D 250");
        Host.Run("wait 0.5");
        Assert.Equal("ROUND 2", spawner.txtRound.text);
        Assert.Equal(0, spawner.numberKillRound);
        Assert.DoesNotContain("levelround", Host.Screen());
        Host.Run("wait 2");
        // Two seconds later round 2 has sent 3 enemies.
        Assert.Equal(3, Object.FindObjectsOfType<EnemyControler>().Length);
    }

    [Fact]
    public void SurvivalSpawnsByTheClock()
    {
        Host.Open("survival");
        Host.Run("wait 1.1");
        // Survival mode sends 2 enemies within the first 1.1 seconds.
        Assert.Equal(2, Object.FindObjectsOfType<EnemyControler>().Length);
        Host.Run("wait 3.9");
        Assert.Equal("Time: 00:05", Spawner.Instance.txtTimeCounter.text);
        EnemyControler[] enemies = Object.FindObjectsOfType<EnemyControler>();
        // By 5 seconds between 3 and 5 enemies are on the field, all drawn from the first three
        // enemy kinds.
        Assert.InRange(enemies.Length, 3, 5);
        Assert.All(enemies, e => Assert.Contains(e.gameObject.name, new[] { "enemy0", "enemy1", "enemy2" }));
    }

    [Fact]
    public void WinTriggerShowsTheWinPanel()
    {
        Host.Open("gameplay");
        // Puts the player just before the win trigger, so 20 frames of walking right reach it.
        Player.transform.position = new Vector2(24.5f, -1.5f);
        Host.Run("key D 20");
        Assert.True(UiPanelGame.Instance.panelWin.activeSelf);
        Assert.Contains("win", Play.Heard());
    }

    [Fact]
    public void UpgradeTakesCoinsAndRaisesDamageAndPrice()
    {
        Host.Open("gameplay");
        // With no coins the kick upgrade only opens the out-of-money panel and leaves the damage
        // at 45.
        Host.Run("click UpGradeSystem btnUpGradeKick");
        Assert.True(UiPanelGame.Instance.panelOutOfmoney.activeSelf);
        Assert.Equal(45f, PlayerPrefs.GetFloat("kick"));
        // Store.SetPaid(true) makes coin packs pay out; 10000 coins less the 500 price leaves
        // 9500, with kick raised from 45 to 55 and its price from 500 to 600.
        Store.SetPaid(true);
        Host.Run("click UiPanelGame btn10kCoins");
        Host.Run("click UpGradeSystem btnUpGradeKick");
        Assert.Equal(55f, PlayerPrefs.GetFloat("kick"));
        Assert.Equal(600, PlayerPrefs.GetInt("pricekick"));
        Assert.Equal(9500, PlayerPrefs.GetInt("coin"));
    }

    [Fact]
    public void LevelMapSellsAMapThenOpensIt()
    {
        Host.Open("levelmap");
        // Map 2 costs 1000, so it stays locked while no coins are held.
        Host.Run("click map2 btnLevel");
        Assert.True(LevelMapManager.Instance.panelOutOfMoney.activeSelf);

        Host.Open("gameplay");
        Store.SetPaid(true);
        Host.Run("click UiPanelGame btn10kCoins");
        // Coins are bought in gameplay and read back in the level map, so the total must survive
        // the scene load.
        Host.Run("click UiPanelGame btnLoadScene levelmap");
        Assert.Equal("10000", LevelMapManager.Instance.txtCoin.text);
        Host.Run("click map2 btnLevel");
        // The first click buys map 2 for 1000 and logs one analytics event; a second click on the
        // now open map loads scene lv2.
        Assert.Equal(9000, PlayerPrefs.GetInt("coin"));
        Assert.Equal(new[] { "Unlock Map 2" }, Firebase.Analytics.FirebaseAnalytics.logged);
        Assert.Contains("map2: open", Host.Run("show"));
        Host.Run("click map2 btnLevel");
        Assert.Equal("lv2", LevelMapManager.sentLevelName);
        Assert.Equal("lv2", SceneManager.activeScene);
        PlayerControler first = Player;
        // Replaying the level reloads lv2 itself and builds a new player instead of keeping the
        // old one.
        Host.Run("click UiPanelGame btnLoadSceneLevel");
        Assert.Equal("lv2", SceneManager.activeScene);
        Assert.NotSame(first, Player);
    }

    [Fact]
    public void PauseFreezesTheGameUntilResume()
    {
        Host.Open("gameplay");
        // Starts a skill just before pausing so its animation can be seen frozen mid-way.
        Host.Run("key K 5");
        Host.Run("click UiPanelGame btnPause");
        Admob ads = GameServicesManager.Instance.Admob;
        Assert.True(ads.bannerShown);
        // Pausing shows the banner and one interstitial ad.
        Assert.Equal(1, ads.interstitials);
        Host.Run("key D 20");
        Host.Run("wait 2");
        // While paused, keys do not move the player, no enemies spawn during two seconds, and the
        // skill animation does not end.
        Assert.Equal(0f, Player.transform.position.x);
        Assert.Empty(Object.FindObjectsOfType<EnemyControler>());
        Assert.True(Player.anim.GetBool("skill2"));

        Host.Run("click UiPanelGame btnResume");
        Assert.False(ads.bannerShown);
        Host.Run("key D 20");
        // After resuming, the same input moves the player, the skill ends within a second and
        // spawning restarts.
        Assert.True(Player.transform.position.x > 1);
        Host.Run("wait 1");
        Assert.False(Player.anim.GetBool("skill2"));
        Assert.NotEmpty(Object.FindObjectsOfType<EnemyControler>());
    }

    [Fact]
    public void PanelsOpenCloseAndTheUnpaidShopAddsNothing()
    {
        Host.Open("gameplay");
        UiPanelGame panels = UiPanelGame.Instance;
        Host.Run("click UiPanelGame btnUpgrade");
        // Opening the upgrade panel sets timeScale to 0, and closing it sets it back to 1.
        Assert.Equal(0f, Time.timeScale);
        Host.Run("click UiPanelGame btnCloseUpgrade");
        Assert.Equal(1f, Time.timeScale);
        Assert.False(panels.panelUpgrade.activeSelf);
        Host.Run("click UiPanelGame ShowOutOfMoney");
        // Opening the shop closes the out-of-money panel.
        Host.Run("click UiPanelGame ShowPanelShop");
        Assert.False(panels.panelOutOfmoney.activeSelf);
        // Without Store.SetPaid(true), none of the three coin packs adds coins.
        foreach (string pack in new[] { "btn10kCoins", "btn20kCoins", "btn30kCoins" })
        {
            Host.Run("click UiPanelGame " + pack);
        }
        Assert.Equal(0, PlayerPrefs.GetInt("coin"));
        Host.Run("click UiPanelGame HidePanelShop");
        Assert.False(panels.panelShop.activeSelf);
        Host.Run("click UiPanelGame btnFreeCoins");
        // Declining the free-coin offer adds nothing; accepting it adds coinFreeVideo coins and
        // opens the reward panel.
        Host.Run("click UiPanelGame btnNoFreeCoins");
        Assert.Equal(0, PlayerPrefs.GetInt("coin"));
        Host.Run("click UiPanelGame btnFreeCoins");
        Host.Run("click UiPanelGame btnYesFreeCoin");
        Assert.Equal(GameServicesManager.Instance.coinFreeVideo, PlayerPrefs.GetInt("coin"));
        Assert.True(panels.panelReward.activeSelf);
        Host.Run("click UiPanelGame btnClosePanelReward");
        // Once the reward panel is closed, the "panels" line of the show output lists no open
        // panel.
        Assert.Equal("panels: ", Host.Run("show").Split(Environment.NewLine).First(l => l.StartsWith("panels")));
    }

    [Fact]
    public void CoinPacksAddTheirCoinsOncePaid()
    {
        Host.Open("gameplay");
        Store.SetPaid(true);
        Host.Run("click UiPanelGame btn10kCoins");
        Host.Run("click UiPanelGame btn20kCoins");
        Host.Run("click UiPanelGame btn30kCoins");
        // The three packs together add 10000 + 20000 + 30000 = 60000 coins.
        Assert.Equal(60000, PlayerPrefs.GetInt("coin"));
    }

    [Fact]
    public void RefreshReloadsGameplay()
    {
        Host.Open("lv3");
        PlayerControler first = Player;
        Host.Run("click UIManagerGame btnRefreshGame");
        // Refresh loads the gameplay scene even when started from lv3, and the old player is
        // destroyed.
        Assert.Equal("gameplay", SceneManager.activeScene);
        Assert.True(first == null);
        Assert.NotNull(Player);
    }

    [Fact]
    public void SpritesFurtherRightDrawFurtherBack()
    {
        Host.Open("gameplay");
        // After walking 22 frames right, the player's sorting order is expected to be -6.
        Host.Run("key D 22");
        Assert.Equal(-6, Player.GetComponent<SpriteRenderer>().sortingOrder);
    }

    [Fact]
    public void DemoEnemyPursuesAFoundPlayerAndGivesUp()
    {
        Host.Open("demo");
        enemiesdemo enemy = Object.FindObjectsOfType<enemiesdemo>()[0];
        GameObject player = GameObject.FindGameObjectWithTag("Player");
        // With the player 3 units above it, the demo enemy keeps patrolling; the last word of each
        // Run output is its state.
        player.transform.position = enemy.transform.position + new Vector3(0, 3, 0);
        Assert.Equal("patro", Host.Run("wait 0.02").Split(' ').Last());
        Assert.Equal("patro", Host.Run("wait 0.02").Split(' ').Last());
        // Moving the player in close, 0.3 across and 0.8 up, switches the enemy to pursuit, and
        // within half a second it closes to under 0.5.
        player.transform.position = enemy.transform.position + new Vector3(0.3f, 0.8f, 0);
        Host.Run("wait 0.5");
        Assert.Equal("pursuit", Host.Run("show").Split(' ').Last());
        Assert.True(Vector2.Distance(enemy.transform.position, player.transform.position) < 0.5f);
        // Walking the player away makes the enemy give up and go back to patrolling.
        Host.Run("key D 20");
        Assert.Equal("patro", Host.Run("show").Split(' ').Last());
    }

    [Fact]
    public void DemoPlayerMovesOneKeyAFrameInsideItsBand()
    {
        Host.Open("demo");
        Transform player = GameObject.FindGameObjectWithTag("Player").transform;
        Host.Run("key D 10");
        Assert.Equal(1f, player.position.x, 2);
        // Holding W for 100 frames stops at y 3, the top of the demo player's band.
        Host.Run("key W 100");
        Assert.Equal(3f, player.position.y);
    }

    [Fact]
    public void ScheduleRunsAfterItsDelayOnGameTime()
    {
        Host.Open("gameplay");
        bool ran = false;
        // The 0.5-second delay counts only game time: the second spent paused adds nothing, 0.4
        // after resuming is too early, and 0.6 is enough.
        TaskUtil.Schedule(Player, () => ran = true, 0.5f);
        Host.Run("click UiPanelGame btnPause");
        Host.Run("wait 1");
        Assert.False(ran);
        Host.Run("click UiPanelGame btnResume");
        Host.Run("wait 0.4");
        Assert.False(ran);
        Host.Run("wait 0.2");
        Assert.True(ran);
    }

    [Fact]
    public void EffectsAndFloatingTextsRemoveThemselves()
    {
        Host.Open("gameplay");
        Play.Enemy(1.1f);
        Host.Run("key Mouse1 15");
        // One kick on a nearby enemy leaves exactly one DestroyObjects effect.
        Assert.Single(Object.FindObjectsOfType<DestroyObjects>());
        Host.Run("key S 22");
        // Walking down and right over pickups creates floating TextDamageFade texts.
        Host.Run("key D 60");
        Assert.NotEmpty(Object.FindObjectsOfType<TextDamageFade>());
        // After 1.1 seconds every effect and floating text has removed itself.
        Host.Run("wait 1.1");
        Assert.Empty(Object.FindObjectsOfType<TextDamageFade>());
        Assert.Empty(Object.FindObjectsOfType<DestroyObjects>());
    }
}
