/*
 * Checks the number rules the game depends on: how big a round is and which enemy kinds it may
 * draw, the survival clock format, upgrade steps that persist through a reload, map prices, which
 * damage key each hitbox uses, kill counting by mode, and how health is clamped. These tests call
 * Spawner, HealthManager and EnemyControler directly instead of going through input, so each rule
 * is checked on its own.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

/// <summary>
/// The rules that the game rests on.
/// </summary>
public class RuleTests
{
    static PlayerControler Player => PlayerControler.Instance;

    [Fact]
    public void RoundTableAtItsEdges()
    {
        Host.Open("gameplay");
        Spawner spawner = Spawner.Instance;
        // Round 1 has exactly 2 enemies and round 117 exactly 26; from round 118 the count may lie
        // anywhere from 26 to 39.
        foreach ((int round, int least, int most) in new[] { (1, 2, 2), (117, 26, 26), (118, 26, 39) })
        {
            spawner.numberRound = round;
            spawner.CreateRound();
            Assert.InRange(spawner.numberEnemies, least, most);
        }
    }

    [Fact]
    public void LaterRoundsDrawFromAWiderPool()
    {
        Host.Open("gameplay");
        Spawner spawner = Spawner.Instance;
        foreach ((int round, int last) in new[] { (5, 3), (81, 12) })
        {
            spawner.numberRound = round;
            // 200 spawns are enough for the largest allowed kind to appear; Substring(5) drops the
            // "enemy" prefix to get the kind's number.
            for (int i = 0; i < 200; i++)
            {
                spawner.SpawnEnemies();
            }
            int[] drawn = Object.FindObjectsOfType<EnemyControler>().Select(e => int.Parse(e.gameObject.name.Substring(5))).ToArray();
            // Round 5 draws kinds up to 3, and round 81 kinds up to 12.
            Assert.Equal(last, drawn.Max());
            foreach (EnemyControler e in Object.FindObjectsOfType<EnemyControler>())
            {
                // The enemies are cleared before the next round is checked, so that kinds from
                // round 5 do not count toward round 81.
                Object.Destroy(e.gameObject);
            }
        }
    }

    [Fact]
    public void ClockShowsMinutesAndSeconds()
    {
        Host.Open("survival");
        // 125.4 seconds is 2 minutes and 5 seconds, and the fraction is dropped, giving "02:05".
        Spawner.Instance.countTimer = 125.4f;
        Spawner.Instance.CountUpTimter();
        Assert.Equal("Time: 02:05", Spawner.Instance.txtTimeCounter.text);
    }

    [Fact]
    public void UpgradeStepsAreKeptOverASceneReload()
    {
        Host.Open("gameplay");
        Store.SetPaid(true);
        Host.Run("click UiPanelGame btn10kCoins");
        // The HP upgrade raises stored hp and current health from 500 to 550; the two upgrades
        // together leave 9000 of the 10000 coins.
        Host.Run("click UpGradeSystem btnUpGradeHP");
        Assert.Equal(550f, PlayerPrefs.GetFloat("hp"));
        Assert.Equal(550f, HealthManager.Instance.health);
        Assert.Equal(500, PlayerPrefs.GetInt("pricehp"));
        Host.Run("click UpGradeSystem btnUpGradeSkill4");
        Assert.Equal(60f, PlayerPrefs.GetFloat("skill4"));
        Assert.Equal(800, PlayerPrefs.GetInt("priceskill4"));
        Assert.Equal(9000, PlayerPrefs.GetInt("coin"));

        // After the reload, the upgrade panel text must show the stored values, and kick, which
        // was not upgraded, keeps 45 at price 500.
        Host.Run("click UIManagerGame btnRefreshGame");
        Host.Run("click UiPanelGame btnUpgrade");
        string screen = Host.Run("show");
        Assert.Contains("Hp HP : 550 price 500", screen);
        Assert.Contains("Skill4 Damage : 60 price 800", screen);
        Assert.Contains("Kick Damage : 45 price 500", screen);
    }

    [Fact]
    public void MapSellsAtExactlyItsPrice()
    {
        Host.Open("levelmap");
        PlayerPrefs.SetInt("coin", 999);
        // With 999 coins the 1000-coin map stays locked; exactly 1000 buys it and leaves 0.
        Assert.Contains("map2: locked, price 1000", Host.Run("click map2 btnLevel"));
        Assert.True(LevelMapManager.Instance.panelOutOfMoney.activeSelf);
        PlayerPrefs.SetInt("coin", 1000);
        Assert.Contains("map2: open", Host.Run("click map2 btnLevel"));
        Assert.Equal("0", LevelMapManager.Instance.txtCoin.text);
    }

    [Fact]
    public void EachHitboxTagTakesItsDamageKey()
    {
        Host.Open("gameplay");
        // At x 5 the enemy is out of the player's reach, so only the direct trigger calls can
        // damage it.
        EnemyControler e = Play.Enemy(5);
        string[] keys = { "kick", "fight", "skill1", "skill2", "skill3", "skill4", "skill5" };
        var hits = new[] { (Player.isObjKickPlayer, "kick"), (Player.isObjFight1, "fight"), (Player.isObjFight2, "fight"), (Player.isObjFight3, "fight"),
            (Player.isSkill2, "skill1"), (Player.isSkill3, "skill2"), (Player.isSkill4, "skill3"), (Player.isSkill5, "skill4"), (Player.isSkill6, "skill5") };
        foreach ((GameObject hitbox, string key) in hits)
        {
            foreach (string k in keys)
            {
                // Only the expected key is set to 7 and all others to 0, so a drop of exactly 7
                // proves the hitbox read that key.
                PlayerPrefs.SetFloat(k, k == key ? 7 : 0);
            }
            float before = Play.Heath(e);
            e.OnTriggerEnter2D(hitbox.GetComponent<Collider2D>());
            Assert.Equal(before - 7, Play.Heath(e));
        }
    }

    [Fact]
    public void KillsCountOnlyInGameplayAndRoundsOnlyInRoundMode()
    {
        Host.Open("gameplay");
        // Round 1 sends 2 enemies, and one more is spawned by hand, so curentEnemies starts at 3.
        Host.Run("wait 2");
        Spawner spawner = Spawner.Instance;
        spawner.SpawnEnemies();
        Host.Run("wait 0.1");
        EnemyControler[] enemies = Object.FindObjectsOfType<EnemyControler>();
        Collider2D kick = Player.isObjKickPlayer.GetComponent<Collider2D>();
        foreach (EnemyControler e in enemies)
        {
            e.GetComponent<HealthEnemy>().heath = 1;
        }

        enemies[0].OnTriggerEnter2D(kick);
        // A second kick on a dead enemy changes nothing: 3 enemies drop to 2 and one kill is
        // counted.
        enemies[0].OnTriggerEnter2D(kick);
        Assert.True(enemies[0].isDie);
        Assert.Equal((2, 1), (spawner.curentEnemies, spawner.numberKillRound));

        // In fight-to-die mode a kill still lowers curentEnemies, but it does not count toward the
        // round.
        GameManager.Instance.isFightToDie = true;
        enemies[1].OnTriggerEnter2D(kick);
        Assert.Equal((1, 1), (spawner.curentEnemies, spawner.numberKillRound));

        // Outside gameplay, a kill changes neither count.
        GameManager.Instance.checkGamePlayer = false;
        enemies[2].OnTriggerEnter2D(kick);
        Assert.True(enemies[2].isDie);
        Assert.Equal((1, 1), (spawner.curentEnemies, spawner.numberKillRound));
    }

    [Fact]
    public void FirstPunchKillPlaysADieSound()
    {
        Host.Open("gameplay");
        EnemyControler e = Play.Enemy(5);
        e.GetComponent<HealthEnemy>().heath = 1;
        e.OnTriggerEnter2D(Player.isObjFight1.GetComponent<Collider2D>());
        // An enemy killed by the first punch hitbox plays a "die" sound last.
        Assert.StartsWith("die", Play.Heard().Last());
    }

    [Fact]
    public void PatrollingEnemyTurnsAtAMarker()
    {
        Host.Open("gameplay");
        EnemyControler e = Play.Enemy(18.5f);
        // The enemy at x 18.5 is made to walk right facing y 180; after 2 seconds it must have
        // turned back before x 19.3.
        e.transform.eulerAngles = new Vector2(0, 180);
        Play.Set(e, "stateMovement", StateMove.moveRight);
        Host.Run("wait 2");
        Assert.Equal(0f, e.transform.eulerAngles.y);
        Assert.True(e.transform.position.x < 19.3f);
    }

    [Fact]
    public void HealthHealsUpToFullAndEndsAtZero()
    {
        Host.Open("gameplay");
        HealthManager health = HealthManager.Instance;
        health.TakeDamageHealth(100);
        // Negative damage heals: 500 - 100 = 400, then +30 gives 430, and a further +100 stops at
        // 500.
        health.TakeDamageHealth(-30);
        Assert.Equal(430f, health.health);
        health.TakeDamageHealth(-100);
        Assert.Equal(500f, health.health);
        // Damage beyond the remaining health leaves 0 rather than going negative, and kills the
        // player.
        health.TakeDamageHealth(600);
        Assert.True(Player.isDeath);
        Assert.Equal(0f, health.health);
        // Declining to continue replaces the continue panel with the game-over panel.
        Host.Run("click UiPanelGame btnNoContinueDefeated");
        Assert.True(UiPanelGame.Instance.panelOver.activeSelf);
        Assert.False(UiPanelGame.Instance.panelContinue.activeSelf);
    }
}
