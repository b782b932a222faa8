// Stand-in for the Unity engine: scene loading. The host builds each scene's objects.
using System;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>
        /// For the host: what builds the objects of the named scene; it throws for a scene not in
        /// the build.
        /// </summary>
        public static Func<string, Action> build;

        /// <summary>For the host: the scene loaded last.</summary>
        public static string activeScene;

        /// <summary>
        /// Destroys every object not kept by DontDestroyOnLoad, then builds the named scene.
        /// </summary>
        public static void LoadScene(string sceneName)
        {
            Action builder = build(sceneName);
            Engine.Unload();
            activeScene = sceneName;
            builder();
        }
    }
}
