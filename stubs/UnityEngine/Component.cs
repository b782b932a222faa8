// Stand-in for the Unity engine: Component, Behaviour, MonoBehaviour and WaitForSeconds.
using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public T GetComponent<T>() where T : class
        {
            return gameObject.GetComponent<T>();
        }

        public bool CompareTag(string tag)
        {
            return gameObject.tag == tag;
        }

        /// <summary>
        /// Called on a fresh copy made by Instantiate, to part it from the original's state.
        /// </summary>
        internal virtual void Cloned()
        {
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    /// <summary>
    /// Game scripts. Messages (Awake, Start, Update, FixedUpdate, OnTriggerEnter2D) are found by
    /// name, private or inherited.
    /// </summary>
    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool started;

        internal override void Cloned()
        {
            awoken = false;
            started = false;
        }

        public void StartCoroutine(IEnumerator routine)
        {
            Engine.Run(this, routine);
        }

        public void Invoke(string methodName, float time)
        {
            Engine.Schedule(this, time, () => Call(methodName), false, methodName);
        }

        /// <summary>
        /// The next call is pending while this one runs, so IsInvoking stays true.
        /// </summary>
        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            void Repeat()
            {
                Engine.Schedule(this, repeatRate, Repeat, false, methodName);
                Call(methodName);
            }
            Engine.Schedule(this, time, Repeat, false, methodName);
        }

        public bool IsInvoking(string methodName)
        {
            return Engine.Invoking(this, methodName);
        }

        internal void Call(string method, params object[] args)
        {
            for (Type t = GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
            {
                MethodInfo m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == method && x.GetParameters().Length == args.Length);
                if (m != null)
                {
                    try
                    {
                        m.Invoke(this, args);
                    }
                    catch (TargetInvocationException e)
                    {
                        ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                    }
                    return;
                }
            }
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }
}
