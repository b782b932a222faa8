using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

/// <summary>
/// Builds what each scene held: its objects with their components and settings, the prefabs, and
/// the animation clips with the events that call the scripts.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// What builds the named scene; lv2, lv3 and the other "lv"+id maps use the gameplay layout.
    /// </summary>
    public static Action For(string scene)
    {
        if (scene == "levelmap")
        {
            return () =>
            {
                Services();
                LevelMap();
            };
        }
        if (scene == "demo")
        {
            return Demo;
        }
        if (scene == "gameplay" || scene == "survival" || scene != null && scene.StartsWith("lv"))
        {
            return () =>
            {
                Services();
                Gameplay(scene == "survival");
            };
        }
        throw new ArgumentException("no scene named '" + scene + "' in the build");
    }

    /// <summary>
    /// Every scene brings the services; the ones from the first scene stay and later copies go.
    /// </summary>
    static void Services()
    {
        var sound = new GameObject("SoundManager");
        sound.AddComponent<AudioSource>();
        SoundManager sm = sound.AddComponent<SoundManager>();
        foreach (FieldInfo f in typeof(SoundManager).GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            if (f.FieldType == typeof(AudioClip))
            {
                f.SetValue(sm, new AudioClip(f.Name));
            }
            else if (f.FieldType == typeof(AudioClip[]))
            {
                f.SetValue(sm, Enumerable.Range(1, 3).Select(i => new AudioClip(f.Name.Replace("Sounds", "") + i)).ToArray());
            }
        }
        new GameObject("GameServicesManager").AddComponent<GameServicesManager>();
        new GameObject("AllInOne").AddComponent<AllInOne>();
        new GameObject("FirebaseAnalyticController").AddComponent<FirebaseAnalyticController>();
    }

    static void Gameplay(bool survival)
    {
        var gm = new GameObject("GameManager").AddComponent<GameManager>();
        gm.checkGamePlayer = true;
        gm.isFightToDie = survival;
        gm.posLeft = Obj("posLeft", null, -6.5f, -1.5f);
        gm.posRight = Obj("posRight", null, 22.5f, -1.5f);
        PrefabsManager pm = gm.prefabManager = gm.gameObject.AddComponent<PrefabsManager>();
        pm.prefabKickEnemy = Effect("effectKickEnemy");
        pm.prefabKickPlayer = Effect("effectKickPlayer");
        pm.prefabFightPlayer = Effect("effectFightPlayer");
        pm.prefabTextDamageFade = TextFade();
        pm.items = new[] { "itemhp", "itemcoin", "itemskill1", "itemskill2", "itemskill3", "itemskill4", "itemskill5" }.Select(Item).ToArray();

        new GameObject("HealthManager").AddComponent<HealthManager>();
        Player();
        // Turn markers at both ends of the patrol.
        Circle(Obj("markerLeft", null, -5, -1.5f), 1, false).gameObject.layer = LayerMask.NameToLayer("Posleft");
        Circle(Obj("markerRight", null, 21, -1.5f), 1, false).gameObject.layer = LayerMask.NameToLayer("Posright");

        var spawner = new GameObject("Spawner").AddComponent<Spawner>();
        spawner.ListEnemies = Enumerable.Range(0, 13).Select(Enemy).ToArray();
        spawner.positionLeft = Obj("spawnLeft", null, -6, -1.5f).transform;
        spawner.positionRight = Obj("spawnRight", null, 20, -1.5f).transform;
        spawner.posLevel = GameObject.CreatePrefab("levelround");
        spawner.posLevel.tag = "levelround";
        Circle(spawner.posLevel, 0.5f, true);
        Fill(spawner);

        // Pickups lie in a row below the walking line, the win trigger past the arena's right end.
        for (int i = 0; i < pm.items.Length; i++)
        {
            Object.Instantiate(pm.items[i], new Vector2(2 + 2 * i, -2.8f), Quaternion.identity);
        }
        GameObject win = Obj("win", null, 26, -1.5f);
        win.tag = "win";
        Circle(win, 0.5f, true);

        Fill(new GameObject("UIManagerGame").AddComponent<UIManagerGame>());
        Fill(new GameObject("UiPanelGame").AddComponent<UiPanelGame>());
        Fill(new GameObject("UpGradeSystem").AddComponent<UpGradeSystem>());
    }

    static void Player()
    {
        GameObject p = Obj("Player", null, 0, -1.5f);
        p.tag = "Player";
        p.layer = LayerMask.NameToLayer("Player");
        var anim = p.AddComponent<Animator>();
        anim.AddClip("fight", 0.9f, (0.15f, "TurnOnFight1"), (0.45f, "TurnOnFight2"), (0.75f, "TurnOnFight3"));
        anim.AddClip("kick", 0.5f, (0.1f, "SoundKickPlayer"), (0.25f, "TurnOnKickAttack"));
        anim.AddClip("skill2", 1f, (0.1f, "SoundSkill1"), (0.3f, "TurnOnSkill2"));
        anim.AddClip("skill3", 1.16f, (0.1f, "SoundSkill2"), (0.3f, "TurnOnSkill3"));
        anim.AddClip("skill4", 0.7f, (0.1f, "SoundSkill3"), (0.3f, "TurnOnSkill4"));
        anim.AddClip("skill5", 4f, (0.1f, "SoundSkill4"), (0.3f, "TurnOnSkill5"));
        anim.AddClip("skill6", 2.2f, (0.1f, "SoundSkill5"), (0.3f, "TurnOnSkill6"));
        anim.AddClip("reset", 0.5f, (0.1f, "ResetDieAnim"));
        p.AddComponent<Rigidbody2D>();
        CircleCollider2D ground = Circle(p, 0.5f, false);
        p.AddComponent<SpriteRenderer>();
        p.AddComponent<Soflayer>();
        var pc = p.AddComponent<PlayerControler>();
        pc.speedMove = 3;
        pc.coliderGround = ground;
        pc.Shadow = Obj("shadow", p.transform, 0, -0.5f);
        pc.isObjKickPlayer = Hitbox(p, "kickplayer", 0.8f, 0.5f);
        pc.isObjFight1 = Hitbox(p, "attackfight1", 0.8f, 0.5f);
        pc.isObjFight2 = Hitbox(p, "attackfight2", 0.8f, 0.5f);
        pc.isObjFight3 = Hitbox(p, "attackfight3", 0.8f, 0.5f);
        pc.isSkill2 = Hitbox(p, "skill2", 1, 1.5f);
        pc.isSkill3 = Hitbox(p, "skill3", 1, 1.5f);
        pc.isSkill4 = Hitbox(p, "skill4", 1, 1.5f);
        pc.isSkill5 = Hitbox(p, "skill5", 1, 1.5f);
        pc.isSkill6 = Hitbox(p, "skill6", 1, 1.5f);
    }

    /// <summary>
    /// Enemy prefab i of 13: the last one is the boss, the one before it a girl. They face left at
    /// rotation 0, so their sight, turn and kick points lie on that side.
    /// </summary>
    static GameObject Enemy(int i)
    {
        bool boss = i == 12;
        GameObject e = GameObject.CreatePrefab("enemy" + i);
        e.tag = "enemy";
        var anim = e.AddComponent<Animator>();
        anim.AddClip("fight", 1f, (0.4f, "TurnOnKick"));
        anim.AddClip("hit", 0.5f, (0.4f, "ActiveHit"));
        anim.AddClip("die", 1.2f, (1f, "DestroyEnemy"));
        e.AddComponent<Rigidbody2D>().drag = 10;
        Circle(e, 0.5f, false);
        e.AddComponent<SpriteRenderer>();
        e.AddComponent<Soflayer>();
        e.AddComponent<HealthEnemy>().heath = boss ? 1000 : 100 + 20 * i;
        var ec = e.AddComponent<EnemyControler>();
        ec.isFace = true;
        ec.checkGameplay = true;
        ec.boss = boss;
        ec.isHurtGirl = i == 11;
        ec.isKick = Hitbox(e, "kickenemy", boss ? -2.6f : -0.9f, boss ? 0.8f : 0.5f);
        Set(ec, "posRayCast", Obj("raycast", e.transform, -3, 0).transform);
        Set(ec, "PosDirect", Obj("raydirect", e.transform, -0.5f, -0.5f).transform);
        Set(ec, "posRayBack", Obj("rayback", e.transform, 3, 0).transform);
        return e;
    }

    static GameObject Effect(string name)
    {
        GameObject effect = GameObject.CreatePrefab(name);
        effect.AddComponent<DestroyObjects>();
        effect.AddComponent<Animator>().AddClip(null, 1, (0.25f, "DestroyObj"));
        return effect;
    }

    /// <summary>
    /// The floating text: TextDamageFade and its Text sit on the first child's first child.
    /// </summary>
    static GameObject TextFade()
    {
        GameObject fade = GameObject.CreatePrefab("textDamageFade");
        GameObject text = Obj("text", Obj("canvas", fade.transform, 0, 0).transform, 0, 0.5f);
        text.AddComponent<TextDamageFade>().txtFadedamage = text.AddComponent<Text>();
        text.AddComponent<Animator>().AddClip(null, 1.5f, (1, "DestroyObj"));
        return fade;
    }

    /// <summary>
    /// A pickup: the tagged trigger is on a child, as the player destroys the parent.
    /// </summary>
    static GameObject Item(string tag)
    {
        GameObject item = GameObject.CreatePrefab(tag);
        Circle(Obj("collider", item.transform, 0, 0), 0.3f, true).gameObject.tag = tag;
        return item;
    }

    static void LevelMap()
    {
        Fill(new GameObject("LevelMapManager").AddComponent<LevelMapManager>());
        for (int id = 2; id <= 4; id++)
        {
            var tile = new GameObject("map" + id).AddComponent<UnlockMap>();
            Fill(tile);
            Set(tile, "id", id);
            Set(tile, "priceLevel", 1000 * (id - 1));
        }
    }

    static void Demo()
    {
        GameObject player = Obj("Player", null, 0, 0);
        player.tag = "Player";
        Circle(player, 0.1f, false);
        player.AddComponent<playerdemomove>();
        GameObject enemy = Obj("enemiesdemo", null, 3, -2);
        enemy.AddComponent<Rigidbody2D>();
        enemy.AddComponent<enemiesdemo>();
    }

    static GameObject Obj(string name, Transform parent, float x, float y)
    {
        var g = new GameObject(name);
        g.transform.parent = parent;
        g.transform.localPosition = new Vector2(x, y);
        return g;
    }

    static CircleCollider2D Circle(GameObject g, float radius, bool trigger)
    {
        var c = g.AddComponent<CircleCollider2D>();
        c.radius = radius;
        c.isTrigger = trigger;
        return c;
    }

    /// <summary>
    /// An attack's trigger, off until its animation event turns it on.
    /// </summary>
    static GameObject Hitbox(GameObject owner, string tag, float x, float radius)
    {
        GameObject h = Obj(tag, owner.transform, x, 0);
        h.tag = tag;
        Circle(h, radius, true);
        h.SetActive(false);
        return h;
    }

    /// <summary>
    /// Gives each empty Text, Image and GameObject field of c a child object named after it; the
    /// GameObjects (panels and badges) start hidden.
    /// </summary>
    static void Fill(Component c)
    {
        foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            if (f.FieldType == typeof(Text))
            {
                f.SetValue(c, Obj(f.Name, c.transform, 0, 0).AddComponent<Text>());
            }
            else if (f.FieldType == typeof(Image))
            {
                f.SetValue(c, Obj(f.Name, c.transform, 0, 0).AddComponent<Image>());
            }
            else if (f.FieldType == typeof(GameObject) && f.GetValue(c) == null)
            {
                GameObject g = Obj(f.Name, c.transform, 0, 0);
                g.SetActive(false);
                f.SetValue(c, g);
            }
        }
    }

    /// <summary>
    /// Sets a serialized private field, as the scene file does.
    /// </summary>
    static void Set(object target, string field, object value)
    {
        target.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(target, value);
    }
}
