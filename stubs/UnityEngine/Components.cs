// Stand-in for the Unity engine: Animator, SpriteRenderer, AudioSource and AudioClip.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Holds the animation parameters. Clips are art, so the host adds them: a clip starts when its
    /// bool or trigger is on (always, with none), plays to its end, loops while the parameter stays
    /// on, and calls its events' methods on the object.
    /// </summary>
    public class Animator : Behaviour
    {
        class Clip
        {
            internal string parameter;
            internal float length;
            internal (float time, string method)[] events;
            internal float time;
        }

        Dictionary<string, bool> bools = new Dictionary<string, bool>();
        Dictionary<string, float> floats = new Dictionary<string, float>();
        List<Clip> clips = new List<Clip>();

        public void SetBool(string name, bool value) => bools[name] = value;

        public void SetTrigger(string name) => bools[name] = true;

        public void ResetTrigger(string name) => bools[name] = false;

        public void SetFloat(string name, float value) => floats[name] = value;

        /// <summary>For the host: a bool or a trigger.</summary>
        public bool GetBool(string name) => bools.TryGetValue(name, out bool v) && v;

        /// <summary>For the host.</summary>
        public float GetFloat(string name) => floats.TryGetValue(name, out float v) ? v : 0;

        /// <summary>
        /// For the host: a clip of length seconds, played when parameter is on.
        /// </summary>
        public void AddClip(string parameter, float length, params (float time, string method)[] events)
        {
            clips.Add(new Clip { parameter = parameter, length = length, events = events });
        }

        internal override void Cloned()
        {
            bools = new Dictionary<string, bool>(bools);
            floats = new Dictionary<string, float>(floats);
            clips = clips.Select(c => new Clip { parameter = c.parameter, length = c.length, events = c.events }).ToList();
        }

        internal void Tick(float dt)
        {
            foreach (Clip c in clips)
            {
                bool on = c.parameter == null || GetBool(c.parameter);
                if (c.time == 0 && !on)
                {
                    continue;
                }
                float from = c.time;
                c.time += dt;
                foreach ((float time, string method) in c.events.Where(e => e.time > from && e.time <= c.time))
                {
                    gameObject.Send(method);
                }
                if (c.time >= c.length)
                {
                    c.time = on ? c.time - c.length : 0;
                }
            }
        }
    }

    public class SpriteRenderer : Component
    {
        public int sortingOrder;
    }

    /// <summary>
    /// There is no sound device: it keeps what was played, for the host to show.
    /// </summary>
    public class AudioSource : Behaviour
    {
        public readonly List<AudioClip> played = new List<AudioClip>();

        public void PlayOneShot(AudioClip clip)
        {
            played.Add(clip);
        }
    }

    /// <summary>
    /// A blank placeholder with a name.
    /// </summary>
    public class AudioClip : Object
    {
        public AudioClip(string name)
        {
            this.name = name;
        }
    }
}
