using UnityEngine;

/// <summary>
/// The game's session with the Steam client. The central manager adds it at start: Awake opens the
/// session, each frame hands Steam's pending callbacks to their handlers, and destroying it closes the
/// session. Initialized tells callers whether Steam calls can be made.
/// </summary>
public class SteamManager : MonoBehaviour
{
    private static SteamManager s_instance;

    private bool m_initialized;

    public static bool Initialized
    {
        get { return s_instance != null && s_instance.m_initialized; }
    }

    void Awake()
    {
        s_instance = this;
        m_initialized = Steamworks.SteamAPI.Init();
        if (!m_initialized)
        {
            Debug.LogError("SteamManager: SteamAPI.Init failed, Steam features are off.");
        }
    }

    void Update()
    {
        if (m_initialized)
        {
            Steamworks.SteamAPI.RunCallbacks();
        }
    }

    void OnDestroy()
    {
        if (s_instance != this)
        {
            return;
        }
        s_instance = null;
        if (m_initialized)
        {
            Steamworks.SteamAPI.Shutdown();
        }
    }
}
