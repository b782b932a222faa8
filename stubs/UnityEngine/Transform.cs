// Stand-in for the Unity engine: Transform, turned only about y as the 2D game does.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Position and rotation. Children follow the parent, their offset turned by its y rotation.
    /// </summary>
    public class Transform : Component
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();

        /// <summary>For the host: the offset from the parent.</summary>
        public Vector3 localPosition;
        internal Vector3 localEulerAngles;

        /// <summary>
        /// For the host. Setting it keeps the world position.
        /// </summary>
        public Transform parent
        {
            get => parentTransform;
            set
            {
                Vector3 p = position;
                Vector3 e = eulerAngles;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = p;
                eulerAngles = e;
            }
        }

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + Turn(localPosition, parent.eulerAngles.y);
            set => localPosition = parent == null ? value : Turn(value - parent.position, -parent.eulerAngles.y);
        }

        public Vector3 eulerAngles
        {
            get => parent == null ? localEulerAngles : localEulerAngles + parent.eulerAngles;
            set => localEulerAngles = parent == null ? value : value - parent.eulerAngles;
        }

        /// <summary>
        /// Moves in local space: at y 180, local right is world left.
        /// </summary>
        public void Translate(Vector3 translation)
        {
            position += Turn(translation, eulerAngles.y);
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        static Vector3 Turn(Vector3 v, float yDegrees)
        {
            double r = yDegrees * Math.PI / 180;
            float c = (float)Math.Round(Math.Cos(r), 6);
            float s = (float)Math.Round(Math.Sin(r), 6);
            return new Vector3(v.x * c + v.z * s, v.y, v.z * c - v.x * s);
        }
    }
}
