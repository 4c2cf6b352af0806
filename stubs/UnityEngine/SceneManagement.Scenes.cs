// Stand-in for the engine's loaded scenes: engine scenes are not written, so a loaded scene is a name
// that holds no objects of its own; the scene manager keeps which scenes are loaded and which one is
// active (a single load replaces them all, an additive load adds one, an unload removes one).
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public partial struct Scene
    {
        internal string m_name;

        public string name => m_name;

        /// <summary>A scene is valid while it is loaded.</summary>
        public bool IsValid() => m_name != null && SceneManager.s_loadedScenes.Contains(m_name);

        public bool isLoaded => IsValid();

        /// <summary>The root objects that belong to this scene (engine scenes add none of their own).</summary>
        public GameObject[] GetRootGameObjects()
        {
            string sceneName = m_name;
            return System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Where(UnityEngine.Scene.Roots(), g => g.scene.name == sceneName));
        }

        public override string ToString() => m_name ?? "(no scene)";
    }

    public static partial class SceneManager
    {
        internal static readonly List<string> s_loadedScenes = new List<string>();
        private static string s_activeScene;

        internal static void ForgetScenes()
        {
            s_loadedScenes.Clear();
            s_activeScene = null;
        }

        private static void SceneLoaded(string sceneName, LoadSceneMode mode)
        {
            if (mode == LoadSceneMode.Single)
            {
                s_loadedScenes.Clear();
                s_activeScene = sceneName;
            }
            if (!s_loadedScenes.Contains(sceneName)) s_loadedScenes.Add(sceneName);
        }

        /// <summary>The loaded scene of that name; an invalid scene when none is loaded.</summary>
        public static Scene GetSceneByName(string name) => new Scene { m_name = s_loadedScenes.Contains(name) ? name : null };

        public static Scene GetActiveScene() => new Scene { m_name = s_activeScene };

        /// <summary>Makes a loaded scene the active one; false (and an error) for an invalid scene.</summary>
        public static bool SetActiveScene(Scene scene)
        {
            if (!scene.IsValid())
            {
                Debug.LogError("SceneManager.SetActiveScene: scene is not loaded");
                return false;
            }
            s_activeScene = scene.name;
            return true;
        }

        public static AsyncOperation UnloadSceneAsync(Scene scene)
        {
            if (!scene.IsValid()) return null;
            s_loadedScenes.Remove(scene.name);
            if (s_activeScene == scene.name) s_activeScene = s_loadedScenes.Count > 0 ? s_loadedScenes[0] : null;
            var operation = new AsyncOperation();
            operation.Complete();
            return operation;
        }
    }
}
