// Stand-in for the Unity engine: GameObject and its components.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// A node of the scene. Objects under a prefab root are not live: they get no messages, no
    /// collisions and are not found by tag.
    /// </summary>
    public class GameObject : Object
    {
        public string tag = "Untagged";
        public int layer;
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true;
        internal bool prefab;
        internal bool kept;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Engine.objects.Add(this);
        }

        /// <summary>
        /// For the host: a root that is a prefab, copied by Instantiate but never run itself.
        /// </summary>
        public static GameObject CreatePrefab(string name)
        {
            return new GameObject(name) { prefab = true };
        }

        public Transform transform { get; }

        public bool activeSelf => active;

        internal bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        internal bool live
        {
            get
            {
                Transform t = transform;
                while (t.parent != null)
                {
                    t = t.parent;
                }
                return !destroyed && !t.gameObject.prefab;
            }
        }

        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            active = value;
            if (was && !activeInHierarchy)
            {
                Engine.StopCoroutines(this);
            }
            else if (!was && activeInHierarchy)
            {
                Engine.Wake(this);
            }
        }

        public T GetComponent<T>() where T : class
        {
            return components.OfType<T>().FirstOrDefault();
        }

        /// <summary>
        /// For the host. A behaviour added to a live, active object wakes at once.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            if (c is MonoBehaviour m && live && activeInHierarchy)
            {
                Engine.Awake(m);
            }
            return c;
        }

        /// <summary>For the host: an active, live object by name.</summary>
        public static GameObject Find(string name)
        {
            return Engine.objects.FirstOrDefault(g => g.name == name && g.live && g.activeInHierarchy);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return Engine.objects.FirstOrDefault(g => g.tag == tag && g.live && g.activeInHierarchy);
        }

        /// <summary>
        /// Calls the named method on every behaviour of this object, as animation events and
        /// trigger messages do.
        /// </summary>
        internal void Send(string method, params object[] args)
        {
            foreach (MonoBehaviour m in components.OfType<MonoBehaviour>().ToList())
            {
                if (!destroyed)
                {
                    m.Call(method, args);
                }
            }
        }
    }
}
