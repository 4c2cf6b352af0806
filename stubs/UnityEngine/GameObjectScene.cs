// Stand-in for the scene a GameObject belongs to (GameObject.scene) and for comparing scenes: an object
// belongs to the scene that was active when its root was made, and an object kept by DontDestroyOnLoad to
// the "DontDestroyOnLoad" scene, as in Unity; two scenes are the same scene when they have the same name.
namespace UnityEngine
{
    public partial class GameObject
    {
        /// <summary>The scene that was active when the object was made.</summary>
        internal readonly string m_sceneName = SceneManagement.SceneManager.GetActiveScene().name;

        public SceneManagement.Scene scene
        {
            get
            {
                GameObject root = transform.root.gameObject;
                return new SceneManagement.Scene { m_name = root.m_dontDestroyOnLoad ? "DontDestroyOnLoad" : root.m_sceneName };
            }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public partial struct Scene
    {
        public static bool operator ==(Scene a, Scene b) => a.m_name == b.m_name;
        public static bool operator !=(Scene a, Scene b) => a.m_name != b.m_name;
        public override bool Equals(object other) => other is Scene s && s.m_name == m_name;
        public override int GetHashCode() => m_name?.GetHashCode() ?? 0;
    }
}
