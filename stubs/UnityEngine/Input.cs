// Stand-in for the Unity engine: Time, Input, KeyCode, PlayerPrefs, Debug, Gizmos and SerializeField.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime;
        public static float timeScale = 1;
        internal const float fixedDeltaTime = 0.02f;
    }

    public enum KeyCode
    {
        A, D, W, S, U, K, L, J, H, G, Mouse1
    }

    /// <summary>
    /// Held buttons, and those let go this frame. Shared by the keys and the touch controls.
    /// </summary>
    internal class Buttons<T>
    {
        readonly HashSet<T> held = new HashSet<T>();
        readonly HashSet<T> released = new HashSet<T>();

        internal bool Get(T button) => held.Contains(button);

        internal bool Up(T button) => released.Contains(button);

        internal void Press(T button) => held.Add(button);

        internal void Release(T button)
        {
            if (held.Remove(button))
            {
                released.Add(button);
            }
        }

        internal void EndFrame() => released.Clear();

        internal void Clear()
        {
            held.Clear();
            released.Clear();
        }
    }

    /// <summary>
    /// Keys the host holds. GetKeyUp is true on the frame after the host lets a key go.
    /// </summary>
    public static class Input
    {
        internal static readonly Buttons<KeyCode> keys = new Buttons<KeyCode>();

        public static bool GetKey(KeyCode key) => keys.Get(key);

        public static bool GetKeyUp(KeyCode key) => keys.Up(key);

        /// <summary>For the host.</summary>
        public static void Press(KeyCode key) => keys.Press(key);

        /// <summary>For the host.</summary>
        public static void Release(KeyCode key) => keys.Release(key);
    }

    /// <summary>
    /// Saved values, kept for the run. A key that was never written, or written as the other type,
    /// reads 0.
    /// </summary>
    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static int GetInt(string key) => values.TryGetValue(key, out object v) && v is int i ? i : 0;

        public static float GetFloat(string key) => values.TryGetValue(key, out object v) && v is float f ? f : 0;

        public static void SetInt(string key, int value) => values[key] = value;

        public static void SetFloat(string key, float value) => values[key] = value;
    }

    /// <summary>
    /// There is no renderer, so nothing is drawn.
    /// </summary>
    public static class Debug
    {
        public static void DrawLine(Vector3 start, Vector3 end, Color color)
        {
        }
    }

    /// <summary>
    /// There is no renderer, so nothing is drawn.
    /// </summary>
    public static class Gizmos
    {
        public static Color color { get; set; }

        public static void DrawWireSphere(Vector3 center, float radius)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }
}
