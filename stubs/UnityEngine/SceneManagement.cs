// A plain stand-in for the Unity engine: scene loading, whose scenes the engine's part builds.
using System;
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        // Builds the named scene: the engine's part sets it.
        public static Action<string> sceneBuilder;
        private static string active, next;

        public static Scene GetActiveScene() => new Scene { name = active };

        public static void LoadScene(string sceneName) => next = sceneName;

        // At the end of the frame the current scene's objects are destroyed and the next scene is built.
        internal static void EndFrame()
        {
            if (next == null)
                return;
            foreach (GameObject gameObject in GameObject.scene.ToList())
                Object.Destroy(gameObject);
            active = next;
            next = null;
            sceneBuilder(active);
        }
    }
}
