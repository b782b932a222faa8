using UnityEngine;

namespace DevOne.Patterns
{
    /// <summary>
    /// Generic base singleton class.
    /// IMPORTANT: remember to implement "InitInAwake" function in the
    /// classes that derive from this class.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public abstract class Singleton<T> : MonoBehaviour where T : MonoBehaviour
    {
        /// <summary>
        /// Static instance of this class.
        /// T may be any MonoBehaviour class.
        /// </summary>
        public static T Instance;

        /// <summary>
        /// Basic awake patter for singleton
        /// </summary>
        private void Awake()
        {
            // The first instance to run Awake becomes Instance and persists across scene loads. It
            // is the only one that runs InitInAwake.
            if (Instance == null)
            {
                Instance = gameObject.GetComponent<T>();
                DontDestroyOnLoad(gameObject);
                InitInAwake();
            }
            else if (Instance != gameObject.GetComponent<T>())
            {
                // Later duplicates destroy their whole GameObject, including any other components
                // on it.
                Destroy(gameObject);
            }
        }

        /// <summary>
        /// Abstract function to be implemented when deriving
        /// from this class. This abstract function is being
        /// called in Awake method.
        /// </summary>
        public abstract void InitInAwake();
    }
}
