using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The game's central manager, the boot component of the first scene: its Awake creates the log
/// sink, the mouse tracker, the game's strings, the audio manager and the sub-managers (input and its
/// pads, rumble, the jukebox among them) that the rest of the game reaches through Instance.
/// </summary>
public partial class GameManager : MonoBehaviour
{
    public enum ePauseCause
    {
        kNone,
        kPauseWindow,
        kPoster,
        kLoading
    }

    public enum eReturnToMenuOptions
    {
        kNone,
        kEpisodeSelect,
        kSceneSelect,
        kZenJukebox
    }

    public enum eBuildTarget
    {
        kStandaloneGame,
        kPrototype
    }

    public enum eBuildOptions
    {
        kBakeAnimations,
        kVR
    }

    public const string GAME_VERSION = "1.0.0";

    private static string s_versionString;

    public static GameManager Instance { get; private set; }

    public eBuildTarget m_buildTarget = eBuildTarget.kStandaloneGame;

    /// <summary>
    /// Set by a scene built for walking through in the editor, never by the game's own scenes.
    /// </summary>
    public bool m_unityWalkTestWorld;

    public GameModeManager m_gameModeManager;
    public EventManager m_eventManager;
    public TagManager m_tagManager;
    public C_InputManager m_inputManager;
    public RumbleManager m_rumbleManager;
    public NetworkStatusMonitor m_networkManager;
    public MixtapePlayer m_zenJukebox;

    /// <summary>
    /// The camera following the main character; it joins the manager when it wakes.
    /// </summary>
    public FollowCamera m_followCamera;
    public T_C3DD66D9 m_mainCharacter;

    public bool m_RestartingFromCheckpoint;
    public bool m_overrideBlackScreen;

    private readonly HashSet<ePauseCause> m_pauseCauses = new HashSet<ePauseCause>();
    private readonly HashSet<eBuildOptions> m_buildOptions = new HashSet<eBuildOptions>();

    /// <summary>
    /// True while any cause holds the game paused.
    /// </summary>
    public bool Paused
    {
        get { return m_pauseCauses.Count > 0; }
    }

    public bool HasFocus { get; private set; } = true;

    /// <summary>
    /// Set when a debug package is installed; debug options are offered only then.
    /// </summary>
    public bool HasDebugPackage { get; set; }

    /// <summary>
    /// The entry scene stays loaded while levels come and go: an object moved there (as a root
    /// object when detach is set) survives level loads.
    /// </summary>
    public static void MoveObjectToEntryScene(GameObject go, bool detach = false)
    {
        if (detach)
        {
            go.transform.SetParent(null, true);
        }
        DontDestroyOnLoad(go.transform.root.gameObject);
    }

    public static string GetVersionString()
    {
        if (s_versionString == null)
        {
            BuildVersionString();
        }
        return s_versionString;
    }

    /// <summary>
    /// A build with a debug package installed shows it in its version.
    /// </summary>
    public static void BuildVersionString()
    {
        s_versionString = GAME_VERSION;
        if (Instance != null && Instance.HasDebugPackage)
        {
            s_versionString += " debug";
        }
    }

    void Awake()
    {
        Instance = this;
        MoveObjectToEntryScene(gameObject, true);
        gameObject.AddComponent<Output>();
        gameObject.AddComponent<MouseInput>();
        Localization.Initialize();

        m_gameModeManager = new GameModeManager();
        m_eventManager = new EventManager();
        m_tagManager = new TagManager();
        m_tagManager.Initialize();
        m_inputManager = new C_InputManager();
        TSingletonManager.RegisterSingleton(C_XInput_Wrapper.Singleton);
        m_rumbleManager = new T_65ACB6BA();
        m_gameModeManager.RegisterOnModeChanged(OnModeChanged);

        gameObject.AddComponent<SteamManager>();
        m_networkManager = new ConnectionStatusMonitor();
        m_networkManager.Init();

        gameObject.AddComponent<CriAudioManager>();
        m_zenJukebox = new MixtapePlayer();

        CreateStateManagers();
        CreateStoryManagers();
        CreateToolManagers();
        CreatePlatformManagers();
    }

    /// <summary>
    /// The game state, game data and save managers (src/GameManager.State.cs).
    /// </summary>
    partial void CreateStateManagers();

    /// <summary>
    /// The story graph, its dialog and backtalk managers, ambiences and the game's windows
    /// (src/GameManager.Story.cs).
    /// </summary>
    partial void CreateStoryManagers();

    /// <summary>
    /// The level tool's cameras and manipulators (src/GameManager.Tools.cs).
    /// </summary>
    partial void CreateToolManagers();

    /// <summary>
    /// The achievement and analytics managers (src/GameManager.Platform.cs).
    /// </summary>
    partial void CreatePlatformManagers();

    /// <summary>
    /// Pads plugged in or out are mapped again, the rumbles run on the game's time, the jukebox
    /// plays on, and the finished background serializations call back on the main thread.
    /// </summary>
    void Update()
    {
        C_XInput_Wrapper.Singleton.UpdateControllers();
        if (m_rumbleManager != null)
        {
            m_rumbleManager.Update(Time.deltaTime);
        }
        m_zenJukebox.Update();
        AsyncSerializerCallbacks.Update();
        if (m_dawnUIStarted) m_dawnUI.Update();
    }

    /// <summary>
    /// Entering free roam fades out the rumbles that were started for a scene.
    /// </summary>
    private void OnModeChanged(eGameMode newMode, eGameMode oldMode)
    {
        if (newMode == eGameMode.kFreeRoam && m_rumbleManager != null)
        {
            m_rumbleManager.OnEnterFreeroam();
        }
    }

    void OnDestroy()
    {
        if (Instance == this)
        {
            m_inputManager.Shutdown();
            if (m_rumbleManager != null)
            {
                m_rumbleManager.ClearAllRumbles();
            }
            TSingletonManager.Shutdown();
            Instance = null;
        }
    }

    void OnApplicationFocus(bool hasFocus)
    {
        HasFocus = hasFocus;
    }

    /// <summary>
    /// Each cause pauses the game until it is released again; releasing kNone releases every
    /// cause. The first cause pauses the sounds (and, with pauseNewSounds, those started while
    /// paused); releasing the last resumes them.
    /// </summary>
    public void PauseGame(bool pause, ePauseCause cause, bool pauseNewSounds)
    {
        bool wasPaused = Paused;
        if (pause)
        {
            m_pauseCauses.Add(cause);
        }
        else if (cause == ePauseCause.kNone)
        {
            m_pauseCauses.Clear();
        }
        else
        {
            m_pauseCauses.Remove(cause);
        }
        if (CriAudioManager.Singleton != null && wasPaused != Paused)
        {
            if (Paused)
            {
                CriAudioManager.Singleton.PauseAllSounds(false, pauseNewSounds);
            }
            else
            {
                CriAudioManager.Singleton.UnpauseAllSounds();
            }
        }
    }

    public void SetMainCharacter(T_C3DD66D9 character)
    {
        m_mainCharacter = character;
    }

    public bool IsAllowDebugOptions()
    {
        return HasDebugPackage;
    }

    /// <summary>
    /// The prototyping tool runs the game's code as a level editor.
    /// </summary>
    public bool IsTool()
    {
        return m_buildTarget == eBuildTarget.kPrototype;
    }

    public bool IsUnityWalkTestWorld()
    {
        return m_unityWalkTestWorld;
    }

    public void SetBuildOptions(eBuildOptions option, bool set)
    {
        if (set)
        {
            m_buildOptions.Add(option);
        }
        else
        {
            m_buildOptions.Remove(option);
        }
    }

    public bool HasBuildOptions(eBuildOptions option)
    {
        return m_buildOptions.Contains(option);
    }
}
