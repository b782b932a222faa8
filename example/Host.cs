/*
 * Runs the game from text commands and reports what the screen shows. Open resets the engine, sets
 * the scene builder to Scenes.For, loads the scene and runs one frame. Run splits a command into
 * words. It turns key and touch into a press, a number of frames and a release, click into a
 * reflective call on a named object's script, and wait into fixed-length frames, then returns
 * Screen. Screen picks its report from whichever manager exists: the player for gameplay,
 * LevelMapManager for the level map, otherwise the demo. It then adds sounds heard since the last
 * report, ads and analytics.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Firebase.Analytics;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

/// <summary>
/// Plays the game as a player would: holds keys and touch buttons, clicks UI buttons, lets time
/// pass a frame at a time, and tells what the screen shows.
/// </summary>
public static class Host
{
    /// <summary>
    /// The fixed step passed to Engine.Frame; wait divides seconds by it, so "wait 1" runs 50
    /// frames.
    /// </summary>
    public const float FrameTime = 0.02f;

    /// <summary>
    /// How many clips of the audio source's played list were already reported; Screen prints only
    /// the ones after it, so each sound shows once.
    /// </summary>
    static int heard;

    /// <summary>
    /// Starts a fresh run of the game at the named scene.
    /// </summary>
    public static void Open(string scene)
    {
        Engine.Reset();
        heard = 0;
        // Scenes.For throws ArgumentException for a name it doesn't know, and Program catches that
        // exception around Open.
        SceneManager.build = Scenes.For;
        SceneManager.LoadScene(scene);
        // Steps the loaded scene once before Program prints the first screen.
        Frames(1);
    }

    /// <summary>
    /// Plays one command: key NAME FRAMES, touch NAME FRAMES, click OBJECT METHOD [ARG],
    /// wait SECONDS or show. Returns the screen after it, or why the line can't be read.
    /// </summary>
    public static string Run(string line)
    {
        // RemoveEmptyEntries makes extra spaces harmless. A missing word, as in "key Space", makes
        // an index below throw IndexOutOfRangeException, which the catch turns into a "can't read"
        // answer.
        string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        try
        {
            switch (w[0])
            {
                case "key":
                    // Enum.Parse is case-sensitive, so the name must match the KeyCode member
                    // exactly; a wrong name throws ArgumentException.
                    KeyCode key = Enum.Parse<KeyCode>(w[1]);
                    Hold(() => Input.Press(key), () => Input.Release(key), int.Parse(w[2]));
                    break;
                case "touch":
                    Touch(w[1], int.Parse(w[2]));
                    break;
                case "click":
                    Click(w[1], w[2], w.Skip(3).ToArray());
                    // One frame after the call lets the game react before the screen is read.
                    Frames(1);
                    break;
                case "wait":
                    // InvariantCulture reads "0.5" with a dot on any locale; 0.5 seconds becomes
                    // 25 frames.
                    Frames((int)Math.Round(float.Parse(w[1], CultureInfo.InvariantCulture) / FrameTime));
                    break;
                case "show":
                    break;
                default:
                    // An unknown command returns at once, with no frames run.
                    return "? unknown command: " + line;
            }
        }
        catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException || e is ArgumentException)
        {
            // Other exceptions, such as ones thrown by game scripts during frames, are not caught
            // here and leave Run.
            return "? can't read '" + line + "': " + e.Message;
        }
        return Screen();
    }

    public static void Frames(int count)
    {
        // A count of zero or less runs no frame, so a negative wait does nothing.
        for (int i = 0; i < count; i++)
        {
            Engine.Frame(FrameTime);
        }
    }

    static void Hold(Action press, Action release, int frames)
    {
        press();
        Frames(frames);
        release();
        // The extra frame lets checks for a release see it, as GetButtonUp is true on the frame
        // after letting go; "key Space 3" takes 4 frames in all.
        Frames(1);
    }

    /// <summary>
    /// A skill button cooling down takes no touch. Letting go of fight or kick calls its button's
    /// up event.
    /// </summary>
    static void Touch(string button, int frames)
    {
        // For "skillN" this reads UIManagerGame's btnSkillN image. Other names, or a field that
        // doesn't exist, give null and the touch goes ahead.
        var image = button.StartsWith("skill") ? typeof(UIManagerGame).GetField("btnSkill" + button.Substring(5))?.GetValue(UIManagerGame.Instance) as Image : null;
        if (image != null && !image.raycastTarget)
        {
            // Time still passes as a held touch would (frames plus the release frame), so the
            // command costs the same game time either way.
            Frames(frames + 1);
            return;
        }
        Hold(() => ETCInput.Press(button), () =>
        {
            ETCInput.Release(button);
            // Fight and kick get their up handlers right after release, before the trailing frame.
            if (button == "fight")
            {
                UIManagerGame.Instance.FightUp();
            }
            else if (button == "kick")
            {
                UIManagerGame.Instance.KickUp();
            }
        }, frames);
    }

    /// <summary>
    /// A UI button: the public method of that name on the named active object.
    /// </summary>
    static void Click(string objectName, string method, string[] args)
    {
        // A missing object or one without a script becomes ArgumentException, which Run reports as
        // "can't read".
        MonoBehaviour target = GameObject.Find(objectName)?.GetComponent<MonoBehaviour>() ?? throw new ArgumentException("no button on '" + objectName + "'");
        // Overloads are matched by count of string parameters, so "click Menu Open x" needs
        // Open(string).
        MethodInfo m = target.GetType().GetMethod(method, Enumerable.Repeat(typeof(string), args.Length).ToArray()) ?? throw new ArgumentException("no " + method + " on " + objectName);
        try
        {
            m.Invoke(target, args);
        }
        catch (TargetInvocationException e) when (e.InnerException is ArgumentException)
        {
            // Only ArgumentException is unwrapped so Run can report it; anything else stays a
            // TargetInvocationException.
            throw e.InnerException;
        }
    }

    /// <summary>
    /// What the screen shows now.
    /// </summary>
    public static string Screen()
    {
        var s = new List<string> { "scene: " + SceneManager.activeScene };
        // The scene kind is judged by which singleton exists, checked in this order.
        if (PlayerControler.Instance)
        {
            PlayerControler p = PlayerControler.Instance;
            // Lists the Animator bools that are true, in this fixed order.
            string moves = string.Join(" ", new[] { "fight", "kick", "skill2", "skill3", "skill4", "skill5", "skill6" }.Where(p.GetComponent<Animator>().GetBool));
            // Only a y rotation of exactly 180 counts as facing left.
            s.Add("player: " + At(p.transform) + (p.transform.eulerAngles.y == 180 ? " facing left" : " facing right") + " hp=" + HealthManager.Instance.health + (p.isDeath ? " DEAD" : "") + (moves == "" ? "" : " [" + moves + "]"));
            s.Add("coins: " + PlayerPrefs.GetInt("coin") + "   " + Spawner.Instance.txtRound.text + Spawner.Instance.txtTimeCounter.text);
            foreach (EnemyControler e in Object.FindObjectsOfType<EnemyControler>())
            {
                s.Add("  " + e.gameObject.name + ": " + At(e.transform) + " heath=" + e.GetComponent<HealthEnemy>().heath + (e.GetComponent<Animator>().GetBool("fight") ? " fighting" : "") + (e.isHit || e.isHurt ? " hit" : "") + (e.isDie ? " dying" : ""));
            }
            string[] ground = { "itemhp", "itemcoin", "itemskill1", "itemskill2", "itemskill3", "itemskill4", "itemskill5", "levelround", "win" };
            // Sorting by x keeps the line stable whatever order the objects are found in.
            s.Add("ground: " + string.Join(", ", Object.FindObjectsOfType<Collider2D>().Where(c => ground.Contains(c.gameObject.tag)).OrderBy(c => c.transform.position.x).Select(c => c.gameObject.tag + " " + At(c.transform))));
            UIManagerGame ui = UIManagerGame.Instance;
            s.Add("skills:" + string.Concat(Enumerable.Range(1, 5).Select(i => " " + i + "=" + Field<Image>(ui, "btnSkill" + i).fillAmount.ToString("0.00", CultureInfo.InvariantCulture) + "(" + Field<Text>(ui, "txtTimeSkill" + i).text + ")")));
            s.Add("panels: " + Shown(UiPanelGame.Instance));
            // Upgrade notes and prices show only while that panel is open.
            if (UiPanelGame.Instance.panelUpgrade.activeSelf)
            {
                UpGradeSystem up = Object.FindObjectsOfType<UpGradeSystem>()[0];
                s.Add("upgrade: " + string.Join(", ", new[] { "Hp", "Fight", "Kick", "Skill1", "Skill2", "Skill3", "Skill4", "Skill5" }.Select(n => n + " " + Field<Text>(up, "txtNote" + n).text + " price " + Field<Text>(up, "txtPrice" + n).text)));
            }
            s.Add("texts: " + string.Join(" ", Object.FindObjectsOfType<TextDamageFade>().Select(t => t.txtFadedamage.text)));
        }
        else if (LevelMapManager.Instance)
        {
            s.Add("coins: " + LevelMapManager.Instance.txtCoin.text);
            foreach (UnlockMap map in Object.FindObjectsOfType<UnlockMap>())
            {
                s.Add("  " + map.gameObject.name + ": " + (map.unLock.activeSelf ? "locked, price " + map.txtPrice.text : "open"));
            }
            s.Add("panels: " + Shown(LevelMapManager.Instance));
        }
        else
        {
            s.Add("player: " + At(GameObject.FindGameObjectWithTag("Player").transform));
            foreach (enemiesdemo e in Object.FindObjectsOfType<enemiesdemo>())
            {
                // The demo enemy's state is read from a private field by reflection.
                s.Add("enemy: " + At(e.transform) + " " + typeof(enemiesdemo).GetField("state", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(e));
            }
        }
        // The demo builds no services, so its screens end before these lines.
        if (SoundManager.Instance)
        {
            List<AudioClip> played = SoundManager.Instance.audioSource.played;
            s.Add("sounds: " + string.Join(" ", played.Skip(heard).Select(c => c.name)));
            heard = played.Count;
            GoogleMobileAds.Api.Admob ads = GameServicesManager.Instance.Admob;
            s.Add("ads: banner " + (ads.bannerShown ? "shown" : "hidden") + ", interstitials " + ads.interstitials + ", videos " + ads.videos);
            // Unlike sounds, every logged event is listed each time.
            s.Add("analytics: " + string.Join(", ", FirebaseAnalytics.logged));
        }
        return string.Join(Environment.NewLine, s);
    }

    static string At(Transform t)
    {
        // For example, x -6.5 prints as "x=-6.50".
        return string.Format(CultureInfo.InvariantCulture, "x={0:0.00} y={1:0.00}", t.position.x, t.position.y);
    }

    static T Field<T>(object o, string name)
    {
        // GetField finds public fields only; a wrong name makes GetField return null, and GetValue
        // then throws.
        return (T)o.GetType().GetField(name).GetValue(o);
    }

    static string Shown(Component c)
    {
        // Names the active objects among c's public GameObject fields, in reflection order.
        return string.Join(" ", c.GetType().GetFields().Where(f => f.FieldType == typeof(GameObject)).Select(f => (GameObject)f.GetValue(c)).Where(g => g.activeSelf).Select(g => g.name));
    }
}
