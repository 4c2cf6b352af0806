/*
 * Ties a project directory to the node's load cycle: PostLoad passes it to loadAll on the
 * T_E8819104 singleton once the base post-load has run, and Unload calls unloadAll after the base
 * unload.
 */
namespace ALRALIA
{
    public class T_2AB4DCD8 : BRAROTOR.T_1C4E8E29
    {
        string m_projectDirectory = string.Empty;
        public T_2AB4DCD8() { }
        public string projectDirectory
        {
            get
            {
                return m_projectDirectory;
            }
            set
            {
                m_projectDirectory = value;
            }
        }
        public override void PostLoad(UnityEngine.Transform parent)
        {
            base.PostLoad(parent);
            // An empty or null directory loads nothing, and is logged as an error unless the
            // inherited m_isDataProject flag is set.
            if (!string.IsNullOrEmpty(m_projectDirectory))
            {
                string path = m_projectDirectory;
                T_E8819104.Singleton.loadAll(path);

            }
            else if (!m_isDataProject)
            {
                CoreUtils.Logger.ErrorMsg("ProjectDirectory Not set in " + nodeName);
            }
        }
        public override void Unload()
        {
            base.Unload();
            // This runs even when no directory was set and loadAll was never called.
            T_E8819104.Singleton.unloadAll();
        }
    }
}
