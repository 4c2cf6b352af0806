using System.Collections;
using UnityEngine;

/// <summary>
/// The central manager's state part: the save manager, the game state, the game data, the levels
/// and the downloadable content, created and started in the order their callers imply.
/// </summary>
public partial class GameManager
{
    public SaveManager m_saveManager;
    public GameStateManager m_gameStateManager;
    public GameDataManager m_gameDataManager;
    public LevelManager m_levelManager;
    public DLCManager m_dlcManager;

    /// <summary>
    /// The debug hot-keys (debug and info windows, frame counter, hiding the UI), set up once a debug
    /// package is installed; null before.
    /// </summary>
    private T_569B80F8 m_debugHotKeys;

    /// <summary>
    /// Sets up the debug hot-keys (once); from then on they are read each frame.
    /// </summary>
    public void SetupDebugUI()
    {
        if (m_debugHotKeys == null)
        {
            m_debugHotKeys = new T_569B80F8();
            m_debugHotKeys.Start();
        }
    }

    /// <summary>
    /// The platform user first (saves and content checks need one), then the preference defaults
    /// (written before the stored preferences are merged over them), the game state built from the
    /// initial data (binding it asks the game data, made just before, whether its episodes are
    /// loaded yet), the content manager that the game data asks for installed packages, the game
    /// data (before it, the timeline manager whose main timeline a level primes and plays, and the
    /// level manager), and last the save manager: it reads the stored preferences, which tell the game state
    /// its slot, and then the slot headers, after which the game state loads or creates its slot.
    /// On a first run (no preferences yet) the first-run settings are applied.
    /// </summary>
    partial void CreateStateManagers()
    {
        UserManager.Initialize();
        m_saveManager = new SaveManager();
        GamePrefsDefaults.InitDefaults();

        m_gameStateManager = new GameStateManager();
        m_gameDataManager = new GameDataManager();
        m_gameStateManager.Initialize();

        m_levelManager = new LevelManager();

        m_dlcManager = new SteamDLCManager();
        m_dlcManager.Init(m_gameDataManager.OnDLCInstalled);
        m_gameDataManager.Initialize();

        m_saveManager.Initialize();
        if (m_saveManager.m_needsSaveOnTitleScreen)
        {
            GamePrefsDefaults.InitFirstTimeRun();
        }
        StartCoroutine(UpdateStateManagers());
    }

    /// <summary>
    /// Each frame the content manager offers the packages the game has not yet taken again.
    /// </summary>
    private IEnumerator UpdateStateManagers()
    {
        while (true)
        {
            m_dlcManager.Update();
            if (m_debugHotKeys != null)
            {
                m_debugHotKeys.Update();
            }
            yield return null;
        }
    }
}
