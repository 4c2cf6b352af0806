// Stand-in for the engine's scene loading: engine scenes (levels) are not written, so loading one
// loads an empty scene: a single load clears every object not kept by DontDestroyOnLoad, an
// additive load adds nothing; the operation is done at once.
namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        Single,
        Additive
    }

    public static partial class SceneManager
    {
        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode = LoadSceneMode.Single)
        {
            if (mode == LoadSceneMode.Single)
            {
                UnityEngine.Scene.Clear(true);
            }
            SceneLoaded(sceneName, mode);
            AsyncOperation operation = new AsyncOperation();
            operation.Complete();
            return operation;
        }
    }
}
