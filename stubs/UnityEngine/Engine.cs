// Stand-in for the Unity engine: the player loop that the host and the tests step a frame at a time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Firebase.Analytics;

namespace UnityEngine
{
    /// <summary>
    /// Runs frames: Start, fixed steps (FixedUpdate, bodies, triggers), Update, animation events,
    /// then the waits, invokes and delayed destroys that are due, all on game time.
    /// </summary>
    public static class Engine
    {
        class Timer
        {
            internal MonoBehaviour owner;
            internal double due;
            internal int frame;
            internal Action act;
            internal bool routine;
            internal string invoke;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Timer> timers = new List<Timer>();
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
        static double time;
        static double fixedTime;
        static int frameCount;

        /// <summary>
        /// Runs one frame of dt seconds; Time.timeScale 0 stops game time.
        /// </summary>
        public static void Frame(float dt)
        {
            frameCount++;
            float scaled = dt * Time.timeScale;
            foreach (MonoBehaviour m in Behaviours().Where(m => !m.started))
            {
                if (Runs(m))
                {
                    m.started = true;
                    m.Call("Start");
                }
            }
            fixedTime += scaled;
            while (fixedTime >= Time.fixedDeltaTime - 1e-6)
            {
                fixedTime -= Time.fixedDeltaTime;
                Time.deltaTime = Time.fixedDeltaTime;
                Send("FixedUpdate");
                StepPhysics();
            }
            Time.deltaTime = scaled;
            Send("Update");
            foreach (Animator a in Live().SelectMany(g => g.components.OfType<Animator>()).Where(a => a.enabled).ToList())
            {
                if (a.gameObject.live)
                {
                    a.Tick(scaled);
                }
            }
            time += scaled;
            for (Timer t; (t = timers.Where(x => x.due <= time + 1e-6 && x.frame < frameCount).OrderBy(x => x.due).FirstOrDefault()) != null;)
            {
                timers.Remove(t);
                if (t.owner is null || t.owner)
                {
                    t.act();
                }
            }
            Input.keys.EndFrame();
            ETCInput.buttons.EndFrame();
        }

        /// <summary>
        /// For the tests: ends the run so far, as a fresh start of the game would.
        /// </summary>
        public static void Reset()
        {
            foreach (GameObject g in objects.ToList())
            {
                DestroyTree(g);
            }
            timers.Clear();
            touching.Clear();
            PlayerPrefs.values.Clear();
            Input.keys.Clear();
            ETCInput.buttons.Clear();
            FirebaseAnalytics.logged.Clear();
            Store.SetPaid(false);
            Time.timeScale = 1;
        }

        internal static void Unload()
        {
            foreach (GameObject g in objects.Where(g => !g.transform.parent && !g.kept).ToList())
            {
                DestroyTree(g);
            }
        }

        internal static void DestroyTree(GameObject g)
        {
            g.destroyed = true;
            objects.Remove(g);
            foreach (Component c in g.components)
            {
                c.destroyed = true;
            }
            foreach (Transform child in g.transform.children)
            {
                DestroyTree(child.gameObject);
            }
        }

        internal static void Schedule(MonoBehaviour owner, float delay, Action act, bool routine, string invoke = null)
        {
            timers.Add(new Timer { owner = owner, due = time + delay, frame = frameCount, act = act, routine = routine, invoke = invoke });
        }

        internal static bool Invoking(MonoBehaviour owner, string method)
        {
            return timers.Any(t => t.owner == owner && t.invoke == method);
        }

        /// <summary>
        /// Runs the coroutine to its next yield; a WaitForSeconds resumes it that much later, any
        /// other yield on the next frame.
        /// </summary>
        internal static void Run(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                Schedule(owner, (routine.Current as WaitForSeconds)?.seconds ?? 0, () => Run(owner, routine), true);
            }
        }

        /// <summary>
        /// Deactivating an object ends the coroutines of the behaviours under it.
        /// </summary>
        internal static void StopCoroutines(GameObject g)
        {
            timers.RemoveAll(t => t.routine && Tree(g).Contains(t.owner.gameObject));
        }

        /// <summary>
        /// Wakes the behaviours of the active, live objects under g that have not woken yet.
        /// </summary>
        internal static void Wake(GameObject g)
        {
            foreach (GameObject o in Tree(g).Where(o => o.live && o.activeInHierarchy))
            {
                foreach (MonoBehaviour m in o.components.OfType<MonoBehaviour>().Where(m => !m.awoken).ToList())
                {
                    Awake(m);
                }
            }
        }

        internal static void Awake(MonoBehaviour m)
        {
            m.awoken = true;
            m.Call("Awake");
        }

        internal static IEnumerable<CircleCollider2D> Colliders()
        {
            return Live().SelectMany(g => g.components.OfType<CircleCollider2D>()).Where(c => c.enabled);
        }

        static List<GameObject> Tree(GameObject g)
        {
            return new[] { g }.Concat(g.transform.children.SelectMany(c => Tree(c.gameObject))).ToList();
        }

        static IEnumerable<GameObject> Live()
        {
            return objects.Where(g => g.live && g.activeInHierarchy).ToList();
        }

        static List<MonoBehaviour> Behaviours()
        {
            return Live().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
        }

        static bool Runs(MonoBehaviour m)
        {
            return m && m.enabled && m.gameObject.activeInHierarchy;
        }

        static void Send(string message)
        {
            foreach (MonoBehaviour m in Behaviours().Where(m => m.started))
            {
                if (Runs(m))
                {
                    m.Call(message);
                }
            }
        }

        /// <summary>
        /// Moves the bodies, then tells both sides of each pair that begins to overlap, one of them
        /// a trigger.
        /// </summary>
        static void StepPhysics()
        {
            foreach (Rigidbody2D b in Live().SelectMany(g => g.components.OfType<Rigidbody2D>()))
            {
                b.velocity *= 1 / (1 + b.drag * Time.fixedDeltaTime);
                b.transform.position += (Vector3)(b.velocity * Time.fixedDeltaTime);
            }
            List<CircleCollider2D> all = Colliders().ToList();
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < all.Count; i++)
            {
                for (int j = i + 1; j < all.Count; j++)
                {
                    CircleCollider2D a = all[i], b = all[j];
                    if ((a.isTrigger || b.isTrigger) && Vector2.Distance(a.transform.position, b.transform.position) < a.radius + b.radius)
                    {
                        now.Add((a, b));
                    }
                }
            }
            foreach ((Collider2D a, Collider2D b) in now.Where(p => !touching.Contains(p)))
            {
                if (a && b && a.enabled && b.enabled)
                {
                    a.gameObject.Send("OnTriggerEnter2D", b);
                    b.gameObject.Send("OnTriggerEnter2D", a);
                }
            }
            touching = now;
        }
    }
}
