/*
 * Runs a pooled playback layer over CRI Atom. Awake starts the CRI runtime if needed, registers
 * the ACF and cue sheets found under the platform's streaming audio folders, attaches a listener
 * to the game camera, and fills equal-sized queues of AudioVoice objects and PlayBackToken
 * handles. Play and PlaySound move a voice from the free queue to the active list, evicting a
 * lower-priority voice when the queue is empty; Update frees finished voices, ticks the rest,
 * moves the shared native listener and retries emitters that lost their voice. Exempt voices whose
 * cue lives in the global or E1 poster VO sheet outlive StopAllSounds and FreeAudioVoice. Token
 * calls must pass back the playback id PlaySound returned.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// MonoBehaviour singleton. Only the first instance to wake is stored in s_instance. Most public
/// methods return at once on any other instance, so a duplicate component does nothing.
/// </summary>
public class CriAudioManager : MonoBehaviour
{
    /// <summary>
    /// The underlying values are High = 0, Medium = 1 and Low = 2, so a smaller number means a more
    /// important sound. FreeLowerPriorityVoice compares these integers directly, and ResetDefaults
    /// stores High's 0 in m_defPriority.
    /// </summary>
    public enum ePriorityLevel
    {
        High,
        Medium,
        Low,
    }

    /// <summary>
    /// Read by Update outside free roam. With Character and a registered character transform, the
    /// listener sits at that transform; otherwise it sits at the camera.
    /// </summary>
    public enum eCameraMode
    {
        Camera,
        Character,
    }

    /// <summary>
    /// Passed by value to Play and PlaySound, then on to AudioVoice.setNewValues. PlaySound
    /// overwrites ClipName with the name Exists resolved, so the voice may receive "X_M" when only
    /// that variant is in the sheet.
    /// </summary>
    public struct CriPlayParams
    {
        public string ClipName;
        public int ClipID;
        public string cueSheet;
        public GameObject FollowObject;
        public ePriorityLevel Priority;
        public float VolumeModifier;
        public int LoopCount;
        public float Pitch;
        public bool SpatialBlend;
        public string AisacName;
        public float AisacValue;
        public string Selector;
        public string Label;



        /// <summary>
        /// ClipID is always set to 0 here. aisacName defaults to null, whereas DefaultPerams uses
        /// an empty string. Selector and Label default to empty strings.
        /// </summary>
        public CriPlayParams(string clipName, string cue, GameObject followObject, ePriorityLevel priorityLevel, float volumeModifier, int loopCount, float pitch, bool spatialBlend, string aisacName = null, float aisacvalue = 0.0f, string setSelector = "", string setlabel = "")
        {
            ClipName = clipName;
            ClipID = 0;
            cueSheet = cue;
            FollowObject = followObject;
            Priority = priorityLevel;
            VolumeModifier = volumeModifier;
            LoopCount = loopCount;
            Pitch = pitch;
            SpatialBlend = spatialBlend;
            AisacName = aisacName;
            AisacValue = aisacvalue;
            Selector = setSelector;
            Label = setlabel;
        }
        //for safety
        public static CriPlayParams DefaultPerams()
        {
            // Gives low priority, unit volume and pitch, no loop and no 3D blend. The "default"
            // cue sheet name only resolves if a sheet of that exact name was loaded; otherwise
            // Exists returns empty and Play and PlaySound start nothing.
            return new CriPlayParams
            {
                ClipName = "default",
                ClipID = 0,
                cueSheet = "default",
                FollowObject = null,
                Priority = ePriorityLevel.Low,
                VolumeModifier = 1.0f,
                LoopCount = 0,
                Pitch = 1.0f,
                SpatialBlend = false,
                AisacName = string.Empty,
                AisacValue = 0.0f,
                Selector = string.Empty,
                Label = string.Empty
            };
        }

    }

    //stores ids of voices that were asked for
    public class PlayBackToken
    {
        /// <summary>
        /// The pooled voice this handle currently drives. It is null while the token sits in the
        /// free queue.
        /// </summary>
        private AudioVoice m_voice;
        /// <summary>
        /// The id AudioVoice.Play returned when this token was handed out. Every accessor compares
        /// a caller's id against it.
        /// </summary>
        private uint m_playbackId;

        /// <summary>
        /// Returns the voice only when the caller's id matches the stored one. For example, with id
        /// 7 stored, GetVoice(7) returns the voice and GetVoice(6) returns null, so a caller
        /// holding an old id cannot reach a voice that has since been reused.
        /// </summary>
        public AudioVoice GetVoice(uint playbackId)
        {
            if (m_voice != null && playbackId == m_playbackId)
            {
                return m_voice;
            }
            return null;
        }
        /// <summary>
        /// CreateToken and FreeToken call this with (null, 0) to blank the handle; PlaySound calls
        /// it with the fresh id.
        /// </summary>
        public void SetVoice(AudioVoice voice, uint newPlaybackId)
        {
            m_voice = voice;
            m_playbackId = newPlaybackId;
        }

        /// <summary>
        /// Same id check as GetVoice, but returns the voice's CriAtomSource.
        /// </summary>
        public CriAtomSource getSource(uint playbackId)
        {
            if (m_voice != null && playbackId == m_playbackId)
            {
                return m_voice.Manager_GetSource();
            }
            return null;
        }

        /// <summary>
        /// Skips the id check. The manager uses it internally to find a token's voice and compare
        /// ids itself.
        /// </summary>
        public AudioVoice getManagerVoice { get { return m_voice; } }


        public PlayBackToken()
        {

        }
    }

    //static members
    private CriAtom m_criAtom = null;
    /// <summary>
    /// Cue sheets added by loadAll. CueSheetexists searches this list linearly by exact name.
    /// </summary>
    private List<CriAtomCueSheet> m_cueSheets = null;
    /// <summary>
    /// Set by registerCharatcerListener. Update places the listener here in free roam, or when
    /// cameraMode is Character.
    /// </summary>
    private Transform m_characterListener = null;

    /// <summary>
    /// Static, so it is set at most once across instances. InitAudio only builds a listener while
    /// this is null.
    /// </summary>
    private static CriAtomListener s_listener = null;
    /// <summary>
    /// When true, loadAll looks in "/inGamePreview" subfolders. A DirectoryNotFoundException turns
    /// it off and reinitialises audio.
    /// </summary>
    public bool m_useInGamePreview = false;
    /// <summary>
    /// Every subdirectory, searched recursively, under streaming assets "Audio/PC". It stays null
    /// when that folder is missing, and loadAll then returns early.
    /// </summary>
    private List<string> m_audioDirectories;
    /// <summary>
    /// Only the most recent category is remembered. Loading Global twice in a row skips the second
    /// call, but Global, Dialogue, Global reloads Global; sheets already present are then skipped
    /// by CueSheetexists.
    /// </summary>
    private static string s_loadedCategory = "";
    /// <summary>
    /// Size of both pools. Awake creates 32 voices and 32 tokens.
    /// </summary>
    private static int s_voiceCount = 32;
    /// <summary>
    /// Distance along the camera forward added to the stored m_cameraListenerPosition.
    /// </summary>
    public float m_cameraListenerOffset = 1f;

    /// <summary>
    /// Cache of cue info by sheet name and then cue name. GetCueInfo fills it on a miss, and
    /// unloadAll clears it.
    /// </summary>
    public static Dictionary<string, Dictionary<string, CriAtomEx.CueInfo>> s_cueInfoDict = new Dictionary<string, Dictionary<string, CriAtomEx.CueInfo>>();

    //list of possible Categories
    public const string GLOBAL_AUDIO = "Global";
    /// <summary>
    /// Categories such as Global, Dialogue and the mixtape, credits and poster names are folder
    /// names for loadAll. VO, SFX, Music and Ambient are CriAtomExCategory names used for volumes.
    /// </summary>
    public const string DIALOGUE = "Dialogue";
    public const string MONOLOGUE = "Monologue";
    public const string E1_MIXTAPE = "E1Mixtape";
    public const string E2_MIXTAPE = "E2Mixtape";
    public const string E3_MIXTAPE = "E3Mixtape";
    public const string E1_CREDITS = "E1Credits";
    public const string E2_CREDITS = "E2Credits";
    public const string E3_CREDITS = "E3Credits";
    public const string E1_POSTER_VO = "E1PosterVO";
    public const string E2_POSTER_VO = "E2PosterVO";
    public const string E3_POSTER_VO = "E3PosterVO";
    public const string VO_CATEGORY = "VO";
    public const string SFX_CATEGORY = "SFX";
    public const string MUSIC_CATEGORY = "Music";
    public const string AMBIENT_VO = "Ambient";
    /// <summary>
    /// Event name registered in Awake; its handler marks active voices exempt.
    /// </summary>
    private const string EXEMPT_AUDIO_EVENT = "exemptaudio";
    /// <summary>
    /// Fade used when emitters are restarted in Update and startAllSounds.
    /// </summary>
    public const float DEFAULT_FADE = 0.3f;
    //make sure that category names above match cue names exactly.
    //Class Members
    private float m_masterVolume = 1.0f;
    /// <summary>
    /// Category volumes are kept unscaled; each setter pushes its value times m_masterVolume to
    /// CRI. For example, master 0.5 and music 0.8 give the Music category 0.4.
    /// </summary>
    private float m_musicVolume = 1.0f;
    private float m_voicesVolume = 1.0f;
    private float m_sfxVolume = 1.0f;
    /// <summary>
    /// Voices handed out and not yet freed. It can grow past 32 only through CreateVoice fallbacks.
    /// </summary>
    private List<AudioVoice> m_activeVoices = new List<AudioVoice>();
    /// <summary>
    /// Tokens currently bound to a voice. FreeToken moves them back to m_freeTokens.
    /// </summary>
    private List<PlayBackToken> m_activeTokens = new List<PlayBackToken>();
    /// <summary>
    /// A subset of m_activeVoices. These are skipped by StopAllSounds and by FreeAudioVoice's
    /// normal path, and FreeLowerPriorityVoice passes over those whose cue is global.
    /// </summary>
    private List<AudioVoice> m_exemptVoices = new List<AudioVoice>();
    /// <summary>
    /// Pool of idle voices. Play and PlaySound dequeue from it, and FreeAudioVoice enqueues.
    /// </summary>
    private Queue<AudioVoice> m_freeVoices = new Queue<AudioVoice>();
    /// <summary>
    /// Pool of idle tokens, dequeued only by PlaySound.
    /// </summary>
    private Queue<PlayBackToken> m_freeTokens = new Queue<PlayBackToken>();
    /// <summary>
    /// Emitters stopped because their voice was taken by FreeLowerPriorityVoice. Update retries
    /// them, and StopAllSounds clears the list.
    /// </summary>
    private List<CriAudioEmitter> m_stoppedEmitters = new List<CriAudioEmitter>();

    public CriWareInitializer m_CriInit;
    /// <summary>
    /// Set by StopAllSounds and cleared by startAllSounds. While set, Play returns and PlaySound
    /// returns 0 without starting anything.
    /// </summary>
    private bool m_soundsStopped = false;
    /// <summary>
    /// Set by PauseAllSounds(pauseNewSounds: true) and cleared by UnpauseAllSounds. While set, each
    /// new voice is paused right after it starts.
    /// </summary>
    private bool m_pauseNewSounds = false;
    /// <summary>
    /// Parent for every pooled voice GameObject. Freed voices are reparented here and deactivated.
    /// </summary>
    private GameObject m_voicesRoot = null;
    /// <summary>
    /// These four defaults are rewritten by ResetDefaults in Awake and only exposed read-only
    /// below.
    /// </summary>
    private bool m_defLoop = false;
    private int m_defPriority = 128;
    private float m_defVolume = 1.0f;
    private float m_defPitch = 1.0f;
    /// <summary>
    /// Tag-to-name pairs read from the .eb files. GetCueSheetName uses them for sheet names that
    /// start with '_'.
    /// </summary>
    private Dictionary<string, string> m_tagStrings = new Dictionary<string, string>();
    /// <summary>
    /// Becomes true once any .eb file is read. loadAll then looks up directories by the name
    /// NameScrambler.MakeTagString gives.
    /// </summary>
    private bool m_useTagStrings = false;
    private static CriAudioManager s_instance = null;
    /// <summary>
    /// Written by Update as the listener point plus the camera forward times
    /// m_cameraListenerOffset. The native listener itself receives the point without that offset.
    /// </summary>
    public Vector3 m_cameraListenerPosition { get; private set; }
    /// <summary>
    /// Set by PauseAllSounds, which then ignores further calls, and cleared by UnpauseAllSounds.
    /// </summary>
    public bool isPaused { get; private set; }
    public bool DefLoop { get { return m_defLoop; } }
    public int DefPriority { get { return m_defPriority; } }
    public float DefVolume { get { return m_defVolume; } }
    public float DefPitch { get { return m_defPitch; } }

    private eCameraMode m_cameraMode;
    /// <summary>
    /// Read by Update to choose the listener position outside free roam.
    /// </summary>
    public eCameraMode cameraMode { get; set; }

    /// <summary>
    /// Null until the first Awake. The static FreeToken returns early while it is null.
    /// </summary>
    public static CriAudioManager Singleton
    {
        get
        {
            return s_instance;
        }
    }
    /// <summary>
    /// A second instance returns here without initialising, so its Update and other guarded methods
    /// do nothing. The first sets s_instance, loads audio, then builds the pools.
    /// </summary>
    void Awake()
    {
        if (s_instance != null)
        {
            return;
        }
        // Registered only when the game manager and its event manager exist; OnDestroy removes it
        // under the same condition.
        if (GameManager.Instance != null && GameManager.Instance.m_eventManager != null)
        {
            GameManager.Instance.m_eventManager.RegisterCallback(EXEMPT_AUDIO_EVENT, OnExemptAudioEvent);
        }
        s_instance = this;
        //using DontDestroyOnLoad() on multi-tiered gameobjects causes problems, this is a workaround.
        s_instance.InitAudio();
        ResetDefaults();
        // The collections are rebuilt with capacity s_voiceCount; this discards the field
        // initialisers.
        m_freeVoices = new Queue<AudioVoice>(s_voiceCount);
        m_activeVoices = new List<AudioVoice>(s_voiceCount);

        m_freeTokens = new Queue<PlayBackToken>(s_voiceCount);
        m_activeTokens = new List<PlayBackToken>(s_voiceCount);

        m_exemptVoices = new List<AudioVoice>();

        m_stoppedEmitters = new List<CriAudioEmitter>();
        // The root must exist before the loop below, because CreateVoice parents each voice
        // GameObject under it.
        m_voicesRoot = new GameObject();
        m_voicesRoot.name = "CriAudioManagerVoices";
        GameManager.MoveObjectToEntryScene(m_voicesRoot);

        // Both pools get s_voiceCount entries. A voice and a token are not tied together until
        // PlaySound binds them.
        for (uint i = 0; i < s_voiceCount; i++)
        {
            AudioVoice voice = CreateVoice();
            PlayBackToken token = CreateToken();
            m_freeTokens.Enqueue(token);
            m_freeVoices.Enqueue(voice);
        }
    }

    /// <summary>
    /// The token starts with no voice and id 0, the same state FreeToken leaves it in.
    /// </summary>
    private PlayBackToken CreateToken()
    {
        PlayBackToken ret = new PlayBackToken();
        ret.SetVoice(null, 0);
        return ret;
    }

    /// <summary>
    /// Each AudioVoice is a ScriptableObject whose CriAtomSource lives on its own GameObject. That
    /// GameObject is moved to the entry scene, parented under m_voicesRoot and left inactive until
    /// used.
    /// </summary>
    private AudioVoice CreateVoice()
    {
        AudioVoice ret;
        GameObject go = new GameObject("AudioVoice");
        ret = ScriptableObject.CreateInstance<AudioVoice>();
        ret.AudioSource = go.AddComponent<CriAtomSource>();
        ret.Init();
        GameManager.MoveObjectToEntryScene(go);
        go.transform.parent = m_voicesRoot.transform;
        go.SetActive(false);
        return ret;
    }

    /// <summary>
    /// StopAllSounds(true) first empties the exempt list, so every voice takes the stop-and-free
    /// path; the loop below frees any that remain. Free voices then get Dispose3DSource, and all
    /// collections are dropped.
    /// </summary>
    void OnDestroy()
    {
        StopAllSounds(true);
        // Iterates backward because FreeAudioVoice removes the voice from m_activeVoices.
        for (int i = m_activeVoices.Count - 1; i >= 0; i--)
        {
            FreeAudioVoice(m_activeVoices[i]);
        }
        m_activeVoices = null;
        if (GameManager.Instance != null && GameManager.Instance.m_eventManager != null)
        {
            GameManager.Instance.m_eventManager.RemoveCallback(EXEMPT_AUDIO_EVENT, OnExemptAudioEvent);
        }
        m_criAtom = null;
        if (m_cueSheets != null)
        {
            m_cueSheets.Clear();
        }
        m_cueSheets = null;
        m_characterListener = null;
        m_activeTokens = null;
        m_exemptVoices = null;
        if (m_freeVoices != null)
        {
            // Dequeues every idle voice once, so the queue ends empty as it is released.
            for (int i = m_freeVoices.Count - 1; i >= 0; i--)
            {
                m_freeVoices.Dequeue().Dispose3DSource();
            }
        }
        m_freeVoices = null;

        if (m_freeTokens != null)
        {
            m_freeTokens.Clear();
        }
        m_freeTokens = null;
        if (m_audioDirectories != null)
        {
            m_audioDirectories.Clear();
        }

        m_audioDirectories = null;

        m_voicesRoot = null;
        m_CriInit = null;
        if (m_stoppedEmitters != null)
        {
            m_stoppedEmitters.Clear();
        }
        m_stoppedEmitters = null;
    }

    /// <summary>
    /// Setting master reassigns each category property to its own value, so each one recomputes its
    /// product with the new master.
    /// </summary>
    public float masterVolume
    {
        get
        {
            return m_masterVolume;
        }

        set
        {
            m_masterVolume = value;
            //refresh category volumes
            MusicVolume = m_musicVolume;
            VoicesVolume = m_voicesVolume;
            SFXVolume = m_sfxVolume;


        }
    }//must always change the volume of the category not the child audio sources

    public float MusicVolume
    {
        get
        {
            return m_musicVolume;
        }
        set
        {
            m_musicVolume = value;
            // CRI receives the product, e.g. 0.8 times a 0.5 master gives 0.4.
            CriAtomExCategory.SetVolume(MUSIC_CATEGORY, (m_musicVolume * m_masterVolume));
        }
    }

    public float VoicesVolume
    {
        get
        {
            return m_voicesVolume;
        }
        set
        {
            m_voicesVolume = value;
            CriAtomExCategory.SetVolume(VO_CATEGORY, (m_voicesVolume * m_masterVolume));
            // Ambient VO tracks the voice volume except in cutscenes, where OnGameModeChanged
            // holds it at 0.
            if (GameManager.Instance.m_gameModeManager.CurrentMode != eGameMode.kCutscene)
            {
                CriAtomExCategory.SetVolume(AMBIENT_VO, (m_voicesVolume * m_masterVolume));
            }

        }
    }

    public float SFXVolume
    {
        get
        {
            return m_sfxVolume;
        }
        set
        {
            m_sfxVolume = value;
            CriAtomExCategory.SetVolume(SFX_CATEGORY, (m_sfxVolume * m_masterVolume));
        }
    }


    /// <summary>
    /// Read-only product of the music and master volumes, with no category push.
    /// </summary>
    public float MovieVolume
    {
        get
        {
            return (m_musicVolume * m_masterVolume);
        }
    }

    /// <summary>
    /// Registers for game mode changes and scans audio folders. If the CRI runtime is not yet
    /// initialised, it builds it from the "Audio/CriAudio_Init" resource and makes sure a CriAtom
    /// exists. It then loads the four always-resident categories and attaches a listener to the
    /// game camera.
    /// </summary>
    private void InitAudio()
    {
        if (GameManager.Instance != null && GameManager.Instance.m_gameModeManager != null)
        {
            GameManager.Instance.m_gameModeManager.RegisterOnModeChanged(OnGameModeChanged);
        }

        // Must run before loadAll: loadAll returns when m_audioDirectories is null, and this call
        // sets m_useTagStrings, which changes how loadAll finds directories.
        LoadAudioDirectories();
        m_cueSheets = new List<CriAtomCueSheet>();
        if (!CriWareInitializer.IsInitialized())
        {
            m_CriInit = null;
            GameObject initObject = Instantiate(Resources.Load("Audio/CriAudio_Init", typeof(GameObject))) as GameObject;

            // Prefers an initializer inside the instantiated prefab; if none is found, one is
            // added to the prefab's root object.
            m_CriInit = initObject.transform.GetComponentInChildren<CriWareInitializer>();
            if (m_CriInit != null)
            {
                m_CriInit.dontDestroyOnLoad = true;
                m_CriInit.Initialize();
            }
            else if (initObject != null)
            {
                m_CriInit = initObject.AddComponent<CriWareInitializer>();
                m_CriInit.dontDestroyOnLoad = true;
                m_CriInit.Initialize();
            }
            else
            {
                CoreUtils.Logger.ErrorMsg("CriWareInitilizer failure - was not Initialized");
            }

            // An existing CriAtom is reused; one is created only when none is found.
            m_criAtom = FindObjectOfType<CriAtom>();
            if (m_criAtom == null)
            {
                GameObject gameObject = new GameObject("CriAtom");
                m_criAtom = gameObject.AddComponent<CriAtom>();
            }
            //there is no way to tell atom not to delete itself on scene transitions.
            //so it must be attached to the game manager and set to dont destroy on load
            m_criAtom.dontDestroyOnLoad = true;

        }
        // Each call differs from the previous one, so the s_loadedCategory check skips none of
        // them; afterwards it holds E3PosterVO.
        loadAll(GLOBAL_AUDIO);
        loadAll(E1_POSTER_VO);
        loadAll(E2_POSTER_VO);
        loadAll(E3_POSTER_VO);
        if (s_listener == null)
        {
            //make sure extra listeners are removed
            CriAtomListener[] listeners = FindObjectsOfType<CriAtomListener>();
            if (listeners != null)
            {
                for (int i = listeners.Length - 1; i >= 0; i--)
                {
                    CriAtomListener listner = listeners[i];
                    Destroy(listner.gameObject);
                    listeners[i] = null;
                }
            }
            //attach the listener to the camera
            Camera camera = GameCamera.main;
            if (camera == null)
            {
                CoreUtils.Logger.ErrorMsg("There is no camera to attach a CriAtomListener to");
            }

            else
            {
                // The shared native listener created here is what Update positions and orients
                // each frame.
                s_listener = camera.gameObject.AddComponent<CriAtomListener>();
                s_listener.ActivateListener();
                CriAtomListener.CreateSharedNativeListener();
            }
        }
    }

    //Resety defaults as we need to hold any changes made in firebox until we Play a sound.
    private void ResetDefaults()
    {
        m_defLoop = false;
        // (int)ePriorityLevel.High is 0, so the default priority becomes 0 instead of the
        // initializer's 128.
        m_defPriority = (int)ePriorityLevel.High;
        m_defVolume = 1.0f;
        m_defPitch = 1.0f;
    }
    //this update function does not run in edit mode
    public void Update()
    {
        // Only the singleton ticks. A duplicate instance has empty lists and no pools.
        if (this != s_instance)
        {
            return;
        }
        // Backward loop because FreeAudioVoice removes entries. A voice is freed only when it is
        // done playing and its m_isActive is false. Otherwise it gets its per-frame Frame call.
        for (int i = m_activeVoices.Count - 1; i >= 0; i--)
        {
            if (AudioVoice.isDonePlaying(m_activeVoices[i]) && !m_activeVoices[i].m_isActive)
            {
                // The exemption is dropped first so FreeAudioVoice takes its normal release path
                // instead of keeping the voice.
                if (m_exemptVoices.Contains(m_activeVoices[i]))
                {
                    m_exemptVoices.Remove(m_activeVoices[i]);
                }
                FreeAudioVoice(m_activeVoices[i]);
            }
            else
            {
                m_activeVoices[i].Frame();
            }
        }
        //get Listener position
        Vector3 listenerPosition = m_cameraListenerPosition;
        Vector3 listenerForward = Vector3.forward;
        Vector3 listenerUp = Vector3.up;

        if (GameCamera.main != null)
        {
            listenerPosition = GameCamera.main.transform.position;
            if (GameManager.Instance && GameManager.Instance.m_gameModeManager != null)
            {
                // In free roam a registered character transform is used whatever cameraMode says.
                // Other modes need cameraMode Character as well.
                if (GameManager.Instance.m_gameModeManager.CurrentMode == eGameMode.kFreeRoam)
                {
                    if (m_characterListener)
                    {
                        listenerPosition = m_characterListener.position;
                    }
                }
                else if (cameraMode == eCameraMode.Character && m_characterListener)
                {
                    listenerPosition = m_characterListener.position;
                }
            }

            // For example, camera at (0,0,0) facing (0,0,1) with offset 1:
            // m_cameraListenerPosition becomes (0,0,1), while SetPosition below receives (0,0,0).
            m_cameraListenerPosition = listenerPosition;
            m_cameraListenerPosition += GameCamera.main.transform.forward * m_cameraListenerOffset;
            listenerForward = GameCamera.main.transform.forward;
            listenerUp = GameCamera.main.transform.up;
        }
        CriAtomListener.sharedNativeListener.SetOrientation(listenerForward.x, listenerForward.y, listenerForward.z, listenerUp.x, listenerUp.y, listenerUp.z);
        CriAtomListener.sharedNativeListener.SetPosition(listenerPosition.x, listenerPosition.y, listenerPosition.z);
        CriAtomListener.sharedNativeListener.Update();
        //restart emitters that were stopped to free a voice
        if (m_stoppedEmitters != null && m_stoppedEmitters.Count > 0)
        {
            for (int i = 0; i < m_stoppedEmitters.Count; i++)
            {
                if (m_stoppedEmitters[i].PlayCriSound(false, DEFAULT_FADE, 0L))
                {
                    m_stoppedEmitters.RemoveAt(i);
                }
            }
        }
    }

    /// <summary>
    /// A null transform is ignored; unregisterListenerTransform is the way to clear it.
    /// </summary>
    public void registerCharatcerListener(Transform listener)
    {
        if (listener != null)
        {
            m_characterListener = listener;
        }
    }

    public void unregisterListenerTransform()
    {
        m_characterListener = null;
    }

    /// <summary>
    /// An empty or null AISAC name is ignored; otherwise the value applies to the whole category.
    /// </summary>
    public void setCategoryAisac(string category, string aisacName, float value)
    {
        if (!string.IsNullOrEmpty(aisacName))
        {
            CriAtomExCategory.SetAisac(category, aisacName, value);
        }

    }

    /// <summary>
    /// The name is first resolved through Exists, so "X" may become "X_M". Every active voice with
    /// that resolved cue name on the same sheet gets the AISAC value, passed with its own current
    /// id.
    /// </summary>
    public void setSoundAisac(string cueName, string cueSheet, string aisacName, float value)
    {
        if (this != s_instance)
        {
            return;
        }

        if ((cueName != null) && (cueSheet != null))
        {
            cueName = Exists(cueName, cueSheet);
            if (!string.IsNullOrEmpty(cueName))
            {
                for (int i = m_activeVoices.Count - 1; i >= 0; i--)
                {
                    CriAtomSource source = m_activeVoices[i].Manager_GetSource();
                    if (source != null)
                    {
                        if (m_activeVoices[i].cueInfo.name == cueName && source.cueSheet == cueSheet)
                        {
                            m_activeVoices[i].setAisacValue(m_activeVoices[i].Manager_GetToken(), aisacName, value);
                        }
                    }

                }
            }
        }
    }

    /// <summary>
    /// The argument must be exactly one space-free word. "door_a" marks each active voice whose cue
    /// name matches it ignoring case, while "door_a extra" splits into two values and changes
    /// nothing. A voice already exempt is not added twice.
    /// </summary>
    private void OnExemptAudioEvent(string args)
    {
        string[] values = args.Split(' ');
        //expect the argument to only be the clip name
        if (values.Length == 1)
        {
            for (int i = 0; i < m_activeVoices.Count; i++)
            {
                if (values[0].ToLower() == m_activeVoices[i].cueInfo.name.ToLower() && !m_exemptVoices.Contains(m_activeVoices[i]))
                {
                    m_exemptVoices.Add(m_activeVoices[i]);
                }
            }
        }

    }

    // Searches for lower priority sounds than p and frees one up to play
    // Returns true if it successfully freed one
    private bool FreeLowerPriorityVoice(CriPlayParams playParams)
    {
        AudioVoice toStop = null;
        // Bands are visited from Low (2) down to, but not including, the requested priority. A Low
        // request runs no iterations and returns false; Medium checks only band 2.
        for (int i = (int)ePriorityLevel.Low; i > (int)playParams.Priority; i--)
        {

            for (int j = 0; j < m_activeVoices.Count; j++)
            {
                // Takes the first active voice in the current band (High is 0, Low is 2), so the
                // Low band is searched first: a High request takes a Low voice before a Medium one.
                // An exempt global voice is passed over, as FreeAudioVoice keeps it active.
                if ((int)m_activeVoices[j].m_priority >= i && !(m_exemptVoices.Contains(m_activeVoices[j]) && IsGlobalVoice(m_activeVoices[j])))
                {
                    toStop = m_activeVoices[j];
                    // The first emitter that owns the evicted voice is recorded and stopped, so
                    // Update can restart it once a voice is free again.
                    for (int k = 0; k < CriAudioEmitter.s_emitters.Count; k++)
                    {
                        if (CriAudioEmitter.s_emitters[k].contains(toStop))
                        {
                            m_stoppedEmitters.Add(CriAudioEmitter.s_emitters[k]);
                            CriAudioEmitter.s_emitters[k].StopCriSound(false, -1f);
                            break;
                        }
                    }
                    // After one voice is returned to m_freeVoices, the caller's Dequeue has an
                    // entry to take.
                    FreeAudioVoice(toStop);
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Non-exempt voices are unpaused, reinitialised, moved from active to free, reparented,
    /// deactivated, and their token freed. An exempt non-global voice loses its exemption and goes
    /// through this method again. An exempt global voice is only reparented and stays active.
    /// </summary>
    public void FreeAudioVoice(AudioVoice voice)
    {
        if (voice == null)
        {
            CoreUtils.Logger.WarningMsg("tried to free a null voice");
            return;
        }

        if (!m_exemptVoices.Contains(voice))
        {
            if (voice != null)
            {
                CriAtomSource source = voice.Manager_GetSource();

                PlayBackToken token = null;

                //make sure it's player and it's atom source are no longer paused.
                //after that we can Init exempt VO
                CriAtomSource voiceSource = voice.Manager_GetSource();
                bool pasuedPlayer = false;
                bool pausedSource = false;

                if (voiceSource != null)
                {
                    pasuedPlayer = voice.Manager_GetSource().IsPaused();
                    pausedSource = voice.Manager_GetSource().player.IsPaused();
                }

                // The source is unpaused before voice.Init() so the pooled voice does not start
                // its next use paused.
                if (pasuedPlayer || pausedSource)
                {
                    voice.Manager_GetSource().Pause(false);
                }
                voice.Init();
                bool removed = m_activeVoices.Remove(voice);
                if (!removed)
                {
                    // Logged when the voice was not in the active list; the voice is still
                    // enqueued below.
                    CoreUtils.Logger.ErrorMsg("Tried to remove a non active voice: CriAudioManager.FreeAudioVoice");
                }
                m_freeVoices.Enqueue(voice);

                //get the matching token
                for (int i = m_activeTokens.Count - 1; i >= 0; i--)
                {
                    if (m_activeTokens[i].getManagerVoice.Equals(voice))
                    {
                        token = m_activeTokens[i];
                        break;
                    }
                }
                if (source != null)
                {
                    source.transform.parent = m_voicesRoot.transform;
                    source.gameObject.SetActive(false);
                    if (token != null)
                    {
                        FreeToken(ref token, token.getManagerVoice.Manager_GetToken());
                    }

                }
                else
                {
                    CoreUtils.Logger.ErrorMsg("This should never happen - CriAudioManager failed to move transform or was invalid. FreeAudioVoice(PlayToken audio)");
                }
            }

        }
        else
        {

            if (!Singleton.IsGlobalVoice(voice))
            {

                m_exemptVoices.Remove(voice);
                FreeAudioVoice(voice);
            }
            else
            {
                CriAtomSource exemptSource = voice.Manager_GetSource();
                if (exemptSource)
                {
                    exemptSource.transform.parent = m_voicesRoot.transform;
                }
            }
        }

    }

    /// <summary>
    /// Static entry used by callers and by the manager. Returns early without a singleton and
    /// rejects an id that does not match the token's voice. An active token stops its voice unless
    /// that voice is exempt and global, then returns to the free queue. In every case a non-null
    /// token is blanked and the caller's reference set to null.
    /// </summary>
    public static void FreeToken(ref PlayBackToken token, uint playbackId)
    {
        if (Singleton == null)
        {
            return;
        }
        else if (token != null && token.getManagerVoice != null && token.getManagerVoice.Manager_GetToken() != playbackId)
        {
            Debug.LogError("Caller does not own the voice");
            return;
        }
        if (token != null)
        {
            if (Singleton.m_activeTokens.Contains(token))
            {
                // A voice reporting id 0 is not stopped, though the token is still released.
                if (token.getManagerVoice != null && (token.getManagerVoice.Manager_GetToken() != 0))
                {
                    /*Kill the voice if it's not going to a global source*/
                    if (!(Singleton.m_exemptVoices.Contains(token.getManagerVoice) && Singleton.IsGlobalVoice(token.getManagerVoice)))
                    {
                        /*remove the source*/
                        /* if we're only freeing up the reference held by AdioVoice, we don't want to take this step*/
                        if (Singleton.m_exemptVoices.Contains(token.getManagerVoice))
                        {
                            Singleton.m_exemptVoices.Remove(token.getManagerVoice);
                        }
                        token.getManagerVoice.Stop(playbackId);
                    }
                }
                Singleton.m_activeTokens.Remove(token);
                Singleton.m_freeTokens.Enqueue(token);

            }

            // Runs even for a token not in the active list, so a stale handle is cleared as well.
            token.SetVoice(null, 0);
            token = null;

        }
    }

    /// <summary>
    /// Cutscenes mute the Ambient category. Any other mode copies the VO category's current volume,
    /// which already includes master, back onto Ambient.
    /// </summary>
    private void OnGameModeChanged(eGameMode newMode, eGameMode oldMode)
    {
        if (newMode == eGameMode.kCutscene)
        {
            CriAtomExCategory.SetVolume(AMBIENT_VO, 0.0f);
        }
        else
        {
            CriAtomExCategory.SetVolume(AMBIENT_VO, CriAtomExCategory.GetVolume(VO_CATEGORY));
        }
    }

    //exemption does not mean the same thing in CRI as it did in AkAudio - this refers to players in our code
    private bool IsGlobalVoice(AudioVoice voice)
    {
        if (voice == null)
        {
            return false;
        }

        return (!string.IsNullOrEmpty(Singleton.Exists(voice.cueInfo.name, Singleton.CueSheetexists(GLOBAL_AUDIO).name))
        || !string.IsNullOrEmpty(Singleton.Exists(voice.cueInfo.name, Singleton.CueSheetexists(E1_POSTER_VO).name)));
    }

    /// <summary>
    /// With clearExempt, the exempt list is emptied first so every voice is stopped and freed.
    /// After the voice pass, remaining tokens are freed and every emitter is stopped and reset.
    /// m_soundsStopped then blocks Play and PlaySound until startAllSounds.
    /// </summary>
    public void StopAllSounds(bool clearExempt = false)
    {
        if (this != s_instance)
        {
            return;
        }

        if (clearExempt)
        {
            m_exemptVoices.Clear();
        }

        for (int i = m_activeVoices.Count - 1; i >= 0; i--)
        {
            if (m_exemptVoices.Contains(m_activeVoices[i]) == false)
            {
                CriAtomSource source = m_activeVoices[i].Manager_GetSource();
                if (source)
                {
                    source.Stop();
                }
                FreeAudioVoice(m_activeVoices[i]);
            }
            else if (!IsGlobalVoice(m_activeVoices[i]))
            {
                m_exemptVoices.Remove(m_activeVoices[i]);
            }
            //then probably the cue was moved off to the Ambient (global) cue sheet - we still need to manage the lifetime of this voice
            else
            {
                CriAtomSource globalSource = m_activeVoices[i].Manager_GetSource();
                if (globalSource)
                {
                    globalSource.transform.parent = m_voicesRoot.transform;
                }
            }
        }
        // Backward loop because FreeToken removes each token from m_activeTokens.
        for (int i = m_activeTokens.Count - 1; i >= 0; i--)
        {
            PlayBackToken token = m_activeTokens[i];
            FreeToken(ref token, token.getManagerVoice.Manager_GetToken());
        }

        if (CriAudioEmitter.s_emitters != null)
        {
            for (int i = 0; i < CriAudioEmitter.s_emitters.Count; i++)
            {
                CriAudioEmitter.s_emitters[i].StopCriSound(true, -1f);
                CriAudioEmitter.s_emitters[i].ResetEmitter();
            }
            m_stoppedEmitters.Clear();
        }

        m_soundsStopped = true;

    }

    //overload 1, more common, stops all instances of the voice that match the clip name
    public void StopSound(string cueName, float fadeTime = -1.0f)
    {
        if (this != s_instance)
        {
            return;
        }


        // Matches cue names exactly and case-sensitively, unlike SetSoundVolume(string). On an
        // exempt match, the exemption is removed, the matching token freed and the method returns
        // at once, leaving later matches untouched.
        for (int i = m_activeVoices.Count - 1; i >= 0; i--)
        {
            if (m_activeVoices[i].cueInfo.name == cueName)
            {
                if (m_exemptVoices.Contains(m_activeVoices[i]))
                {
                    // StopSound removes it from exempt status.
                    m_exemptVoices.Remove(m_activeVoices[i]);

                    //it's also in the token list, returned to us duringPlay - get rid of that here.
                    for (int j = m_activeTokens.Count - 1; j >= 0; j--)
                    {
                        if (m_activeTokens[j].getManagerVoice.Equals(m_activeVoices[i]))
                        {
                            PlayBackToken token = m_activeTokens[j];
                            FreeToken(ref token, token.getManagerVoice.Manager_GetToken());
                            return;
                        }
                    }
                    m_activeVoices[i].Manager_Stop(fadeTime);
                }
                else
                {
                    // Manager_Stop fades the voice; Update returns it to the pool once it reports
                    // done.
                    m_activeVoices[i].Manager_Stop(fadeTime);
                }
            }
        }
    }

    //overload 1 - most common
    public void SetSoundVolume(PlayBackToken token, uint playbackId, float volume)
    {
        if (this != s_instance)
        {
            return;
        }
        if (token == null || token.getManagerVoice == null)
        {
            return;
        }

        if (token.getManagerVoice.Manager_GetToken() != playbackId)
        {
            Debug.LogError("Caller does not own the voice.");
            return;
        }
        token.getManagerVoice.SetVolume(playbackId, volume);
    }

    //overload  2
    public void SetSoundVolume(string cueName, float volume)
    {
        if (this != s_instance)
        {
            return;
        }

        if (string.IsNullOrEmpty(cueName))
        {
            return;
        }

        for (int i = m_activeVoices.Count - 1; i >= 0; i--)
        {
            if (string.Equals(m_activeVoices[i].cueInfo.name, cueName, System.StringComparison.CurrentCultureIgnoreCase))
            {
                m_activeVoices[i].SetVolume(m_activeVoices[i].Manager_GetToken(), volume);
            }
        }
    }

    /// <summary>
    /// Compares ClipName exactly, without the "_M" fallback. Params naming "Door" will not match a
    /// voice playing "Door_M", even though PlaySound would have started that cue for them.
    /// </summary>
    public bool isSoundPlaying(CriPlayParams playParams)
    {
        for (int i = m_activeVoices.Count - 1; i >= 0; i--)
        {
            if (m_activeVoices[i].cueInfo.name == playParams.ClipName)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Clears the stopped flag. Only emitters set to play on start and not driven by distance are
    /// restarted; the rest wait for their own triggers.
    /// </summary>
    public void startAllSounds()
    {
        m_soundsStopped = false;
        if (CriAudioEmitter.s_emitters != null)
        {
            for (int i = 0; i < CriAudioEmitter.s_emitters.Count; i++)
            {
                CriAudioEmitter emitter = CriAudioEmitter.s_emitters[i];
                if (emitter.isPlayByDistance == false && emitter.isPlayOnStart == true)
                {
                    emitter.PlayCriSound(true, DEFAULT_FADE, 0L);
                }
            }
        }
    }

    /// <summary>
    /// Fire-and-forget playback with no token. Order: stopped and singleton checks, cue resolution,
    /// a voice from the pool (evicting if needed), setup, start time, play, then exempt and paused
    /// handling.
    /// </summary>
    public void Play(CriPlayParams playParams, long startTime = 0, float fadeTime = (-1.0f), bool exempt = false)
    {
        if (m_soundsStopped)
        {
            return;
        }

        if (this != s_instance)
        {
            return;
        }

        // Unlike PlaySound, ClipName is not replaced with the resolved "_M" name before setup.
        if (!string.IsNullOrEmpty(Exists(playParams.ClipName, playParams.cueSheet)))
        {
            AudioVoice voice = null;
            if (m_freeVoices.Count == 0)
            {
                if (!FreeLowerPriorityVoice(playParams))
                {
                    return;
                }
            }

            voice = m_freeVoices.Dequeue();
            if (voice == null)
            {
                voice = CreateVoice();
            }
            if (voice != null)
            {
                voice = SetupVoice(voice.Manager_GetToken(), playParams, voice);
                if (voice != null)
                {
                    // Negative start offsets are clamped to 0. The value is in milliseconds, as
                    // SetTimeAllSounds converts seconds to milliseconds for the same call.
                    if (startTime < 0)
                    {
                        startTime = 0;
                    }
                    voice.SetTime(voice.Manager_GetToken(), startTime);
                }
                voice.Play(voice.Manager_GetToken(), fadeTime);
                m_activeVoices.Add(voice);
                if (exempt)
                {
                    m_exemptVoices.Add(voice);
                }
                // Starts and then immediately pauses, so PauseAllSounds(pauseNewSounds: true) also
                // holds back sounds begun later.
                if (m_pauseNewSounds)
                {
                    voice.Pause(voice.Manager_GetToken());
                }
            }
        }
    }

    //imaculate conception of voice exactly when it's needed, also returns a playback id(uint) to the caller that can be used to interact with the voice. This id is stored with a wrapper class called PlayBackToken
    //here so there isn't just a free uint floating around that could be compromized(especialy around threading)
    //use the parameters to control the sound with SetSoundVolume, StopSound, KillSound, PauseSound, ....
    public uint PlaySound(CriPlayParams playParams, ref PlayBackToken token, uint playbackId, long startTime = 0, float fadeTime = (-1.0f), bool exempt = false)
    {
        //ignore the 0 since it won't be valid but assigned to uint above
        if (token != null && token.getManagerVoice != null && token.getManagerVoice.Manager_GetToken() == playbackId)
        {
            // If the token still owns a voice under this id, that earlier sound is released first
            // (stopped unless it is exempt and global), so one token drives one sound.
            FreeToken(ref token, playbackId);
        }

        if (this != s_instance)
        {
            Debug.Log("This is not the audioManager");
            token = null;
            return 0;
        }
        // With no free voice, the caller's token is nulled before eviction. If nothing of lower
        // priority can be evicted, 0 is returned and the token stays null.
        if (m_freeVoices.Count == 0)
        {
            Debug.Log("Out of available voices/Tokens");
            token = null;
            if (!FreeLowerPriorityVoice(playParams))
            {

                return 0;
            }
        }

        // While sounds are stopped, or when the cue is missing, the method falls through and
        // returns 0.
        if (!m_soundsStopped)
        {
            string cueName = Exists(playParams.ClipName, playParams.cueSheet);
            if (cueName != string.Empty)
            {
                // A token and a voice are taken together. Both pools hold s_voiceCount entries,
                // and a voice is freed along with its token.
                token = m_freeTokens.Dequeue();
                AudioVoice voice = m_freeVoices.Dequeue();

                if (voice == null)
                {
                    voice = CreateVoice();
                }

                // The voice receives the resolved name, e.g. "Door" resolved to "Door_M" when only
                // the variant exists.
                playParams.ClipName = cueName;

                if (voice != null)
                {

                    voice = SetupVoice(voice.Manager_GetToken(), playParams, voice);
                    if (voice != null)
                    {
                        if (startTime < 0)
                        {
                            startTime = 0;
                        }

                        voice.SetTime(voice.Manager_GetToken(), startTime);
                    }
                    // The id returned by Play is stored in the token and returned to the caller.
                    // Every later token call must pass this same id.
                    uint newPlaybackId = voice.Play(voice.Manager_GetToken(), fadeTime);
                    if (exempt)
                    {
                        m_exemptVoices.Add(voice);
                    }
                    token.SetVoice(voice, newPlaybackId);
                    m_activeTokens.Add(token);
                    m_activeVoices.Add(voice);

                    if (m_pauseNewSounds)
                    {
                        voice.Pause(newPlaybackId);
                    }
                    return newPlaybackId;
                }
            }
        }

        return 0;
    }

    /// <summary>
    /// After the ownership check, FreeToken stops the voice unless it is exempt and global, and
    /// nulls the caller's token. The voice stays in the active list until Update finds it done.
    /// </summary>
    public void KillSound(ref PlayBackToken token, uint playbackId)
    {
        if (token != null && token.getManagerVoice != null)
        {
            if (token.getManagerVoice.Manager_GetToken() != playbackId)
            {
                Debug.Log("Caller does not own this voice");
                return;
            }
            FreeToken(ref token, playbackId);
        }
    }

    /// <summary>
    /// Pauses only when the id matches the voice's current id; a mismatch is logged and ignored.
    /// </summary>
    public void PauseSound(ref PlayBackToken token, uint playbackId)
    {
        if (token != null && token.getManagerVoice != null)
        {
            if (token.getManagerVoice.Manager_GetToken() != playbackId)
            {
                Debug.Log("Caller does not own the voice");
                return;
            }
            token.getManagerVoice.Pause(token.getManagerVoice.Manager_GetToken());
        }
    }

    /// <summary>
    /// Mirror of PauseSound with the same ownership check.
    /// </summary>
    public void UnpauseSound(ref PlayBackToken token, uint playbackId)
    {
        if (token != null && token.getManagerVoice != null)
        {
            if (token.getManagerVoice.Manager_GetToken() != playbackId)
            {
                Debug.Log("Caller does not own the voice");
                return;
            }
            token.getManagerVoice.Unpause(token.getManagerVoice.Manager_GetToken());
        }
    }

    /// <summary>
    /// Does nothing if already paused. With pauseExempt false, exempt voices keep playing but lose
    /// their exempt status; all other active voices are paused.
    /// </summary>
    public void PauseAllSounds(bool pauseExempt = false, bool pauseNewSounds = false)
    {
        if (isPaused)
        {
            return;
        }

        if (pauseNewSounds)
        {
            m_pauseNewSounds = true;
        }
        for (int i = 0; i < m_activeVoices.Count; i++)
        {
            if (m_exemptVoices.Contains(m_activeVoices[i]) && !pauseExempt)
            {
                m_exemptVoices.Remove(m_activeVoices[i]);
            }
            else
            {
                m_activeVoices[i].Pause(m_activeVoices[i].Manager_GetToken());
            }
        }
        isPaused = true;
    }

    //just pauses Player's in the list
    public void PauseAllExempt()
    {
        // Pauses only exempt voices. isPaused and m_pauseNewSounds are left unchanged.
        for (int i = 0; i < m_exemptVoices.Count; i++)
        {
            m_exemptVoices[i].Pause(m_exemptVoices[i].Manager_GetToken());
        }
    }

    //just unpauses Player's in the list
    public void UnpauseAllExempt()
    {
        for (int i = 0; i < m_exemptVoices.Count; i++)
        {
            m_exemptVoices[i].Unpause(m_exemptVoices[i].Manager_GetToken());
        }
    }

    /// <summary>
    /// Unpauses every active voice and clears both pause flags, whether or not PauseAllSounds ran.
    /// </summary>
    public void UnpauseAllSounds()
    {
        for (int i = 0; i < m_activeVoices.Count; i++)
        {
            m_activeVoices[i].Unpause(m_activeVoices[i].Manager_GetToken());
        }

        isPaused = false;
        m_pauseNewSounds = false;
    }

    public void AdvanceAllSounds(float seconds)
    {
        // Seconds are converted to milliseconds and truncated: 1.2345 s becomes 1234 ms.
        long milliseconds = (long)(seconds * 1000);
        for (int i = 0; i < m_activeVoices.Count; i++)
        {
            m_activeVoices[i].AdvancePlayingSound(m_activeVoices[i].Manager_GetToken(), milliseconds);
        }
    }

    public void SetTimeAllSounds(float seconds)
    {
        // Same truncating conversion; every active voice is moved to that absolute time.
        long milliseconds = (long)(seconds * 1000);
        for (int i = 0; i < m_activeVoices.Count; i++)
        {
            m_activeVoices[i].SetTime(m_activeVoices[i].Manager_GetToken(), milliseconds);
        }
    }

    /// <summary>
    /// Forwards the id and params to the voice and returns the same voice.
    /// </summary>
    private AudioVoice SetupVoice(uint playbackId, CriPlayParams playParams, AudioVoice voice)
    {
        voice.setNewValues(playbackId, playParams);
        return voice;
    }

    /// <summary>
    /// Scans every game variable and sets each whose name equals variableName exactly. With
    /// randomize, value is ignored and a fresh random number in 0 to 1 is used for each match.
    /// </summary>
    public static void SetCriwareGameVariable(string variableName, float value, bool randomize = false)
    {
        int count = CriAtomEx.GetNumGameVariables();
        CriAtomEx.GameVariableInfo info;
        for (int i = 0; i < count; i++)
        {
            if (CriAtomEx.GetGameVariableInfo((ushort)i, out info) && info.name.Equals(variableName))
            {
                if (randomize)
                {
                    float randomValue = UnityEngine.Random.Range(0f, 1f);
                    CriAtomEx.SetGameVariable(info.id, randomValue);
                }
                else
                {
                    CriAtomEx.SetGameVariable(info.id, value);
                }
            }
        }
    }

    /// <summary>
    /// Matches by id instead of name. GetGameVariableInfo's result is not checked before info is
    /// read.
    /// </summary>
    public static void SetCriwareGameVariable(int variableId, float value, bool randomize = false)
    {
        int count = CriAtomEx.GetNumGameVariables();
        CriAtomEx.GameVariableInfo info;
        for (int i = 0; i < count; i++)
        {
            CriAtomEx.GetGameVariableInfo((ushort)i, out info);
            if (info.id == (ushort)variableId)
            {
                if (randomize)
                {
                    float randomValue = UnityEngine.Random.Range(0f, 1f);
                    CriAtomEx.SetGameVariable(info.id, randomValue);
                }
                else
                {
                    CriAtomEx.SetGameVariable(info.id, value);
                }
            }
        }
    }

    /// <summary>
    /// Returns 0 when either name is empty, the sheet is not loaded, or the cue is absent. There is
    /// no "_M" fallback here. Found cues go through the GetCueInfo cache.
    /// </summary>
    public long getLength(string cueName, string cueSheet)
    {
        long length = 0;
        if (!string.IsNullOrEmpty(cueName) && !string.IsNullOrEmpty(cueSheet))
        {
            CriAtomExAcb acb = CriAtom.GetAcb(cueSheet);
            if (acb != null && acb.Exists(cueName))
            {
                CriAtomEx.CueInfo info = GetCueInfo(cueSheet, cueName);
                length = info.length;
            }
        }
        return length;
    }

    //returns the cue name as found in the cue sheet (falling back to the "_M" variant), or an empty string
    public string Exists(string cueName, string cueSheet)
    {
        CriAtomCueSheet sheet = CueSheetexists(cueSheet);
        if (sheet == null)
        {
            return string.Empty;
        }
        CriAtomExAcb acb = sheet.acb;
        if (acb == null)
        {
            return string.Empty;
        }
        string name = cueName;
        // For example, "Door" missing with "Door_M" present returns "Door_M"; with neither
        // present, the result is empty. A name already ending in "_M" retries with "_M_M".
        if (!acb.Exists(name))
        {
            name += "_M";
        }
        if (!acb.Exists(name))
        {
            return string.Empty;
        }
        return name;
    }

    /// <summary>
    /// The platform folder is fixed to "PC". Every subdirectory is recorded for loadAll, and every
    /// .eb file beneath is read into m_tagStrings.
    /// </summary>
    private void LoadAudioDirectories()
    {
        string platform = "PC";
        string audioPath = CriWare.streamingAssetsPath + "/Audio/" + platform;
        if (Directory.Exists(audioPath))
        {
            m_audioDirectories = new List<string>(Directory.GetDirectories(audioPath, "*", SearchOption.AllDirectories));
            string[] tagFiles = Directory.GetFiles(audioPath, "*.eb", SearchOption.AllDirectories);
            for (int i = 0; i < tagFiles.Length; i++)
            {
                LoadTagStrings(tagFiles[i]);
            }
        }
        else
        {
            CoreUtils.Logger.ErrorMsg("Failed to find audio directory for platform: " + audioPath);
        }
    }

    /// <summary>
    /// After TagStringDecoder.Decode runs on the buffer, it is read as repeated pairs, each a
    /// UInt16 length followed by that many bytes, first the tag and then the value. A 5-byte tag
    /// advances the offset by 2 + 5. When a tag repeats, the first value is kept.
    /// </summary>
    private void LoadTagStrings(string filePath)
    {
        m_useTagStrings = true;
        byte[] data = File.ReadAllBytes(filePath);
        TagStringDecoder.Decode(data);
        int offset = 0;
        while (offset < data.Length)
        {
            ushort length = TagStringDecoder.ReadUInt16(data, offset);
            offset += 2;
            string tag = TagStringDecoder.ReadString(data, offset, length);
            offset += length;
            length = TagStringDecoder.ReadUInt16(data, offset);
            offset += 2;
            string value = TagStringDecoder.ReadString(data, offset, length);
            offset += length;
            if (!m_tagStrings.ContainsKey(tag))
            {
                m_tagStrings.Add(tag, value);
            }
        }
    }

    /// <summary>
    /// Exact, case-sensitive name search; null when the sheet is not loaded.
    /// </summary>
    public CriAtomCueSheet CueSheetexists(string name)
    {
        for (int i = 0; i < m_cueSheets.Count; i++)
        {
            if (m_cueSheets[i].name == name)
            {
                return m_cueSheets[i];
            }
        }
        return null;
    }

    /// <summary>
    /// Only the text before the first '.', '\' or '/' is kept. It is compared, ignoring case, with
    /// every path segment of each recorded directory. The first directory containing that segment
    /// anywhere in its path wins, so a subfolder listed earlier can match ahead of the folder
    /// itself. Returns -1 when nothing matches.
    /// </summary>
    private int FindAudioDirectoryIndex(string directoryName)
    {
        char[] separators = new char[] { '.', '\\', '/' };
        string[] parts = directoryName.Split(separators);
        if (parts != null && parts.Length > 0)
        {
            directoryName = parts[0];
        }
        for (int i = 0; i < m_audioDirectories.Count; i++)
        {
            parts = m_audioDirectories[i].Split(separators);
            for (int j = 0; j < parts.Length; j++)
            {
                if (string.Compare(directoryName, parts[j], true) == 0)
                {
                    return i;
                }
            }
        }
        return -1;
    }

    /// <summary>
    /// Takes the last path segment. A name starting with '_' is replaced by its tag string; on a
    /// miss, TryGetValue sets name to null, so the error message and the return value are both
    /// null.
    /// </summary>
    private string GetCueSheetName(string path)
    {
        char[] separators = new char[] { '/', '\\' };
        string[] parts = path.Split(separators);
        string name = parts[parts.Length - 1];
        if (name[0] == '_' && !m_tagStrings.TryGetValue(name, out name))
        {
            CoreUtils.Logger.ErrorMsg("Error, could not find string for tag " + name);
        }
        return name;
    }

    /// <summary>
    /// Normalises slashes, then drops the streaming assets prefix and its separator. For example,
    /// "&lt;streaming&gt;/Audio/PC/Global/a.acb" becomes "Audio/PC/Global/a.acb".
    /// </summary>
    private string GetStreamingRelativePath(string path)
    {
        path = path.Replace("\\", "/");
        path = path.Substring(CriWare.streamingAssetsPath.Length + 1);
        return path;
    }

    /// <summary>
    /// Loads all cue sheets for one category folder, registering an ACF first if CriAtom has none.
    /// Returns early for an empty category, a repeat of the last category, or missing audio
    /// directories. Sheets already loaded are not added again.
    /// </summary>
    public void loadAll(string category)
    {
        if (s_loadedCategory == category || string.IsNullOrEmpty(category))
        {
            return;
        }
        string directoryName = category;
        // With tag strings in use, the folder is looked up by the MakeTagString name first; if
        // that fails, by the plain category name.
        if (m_useTagStrings)
        {
            directoryName = NameScrambler.MakeTagString(category, "__");
        }
        string previewFolder = string.Empty;
        if (m_criAtom == null)
        {
            GameObject atomObject = new GameObject("CriAtom");
            m_criAtom = atomObject.AddComponent<CriAtom>();
        }
        if (m_audioDirectories == null)
        {
            return;
        }
        if (m_useInGamePreview)
        {
            CoreUtils.Logger.WarningMsg("In game Preview is enabled: Loading preview items");
            previewFolder = "/inGamePreview";
        }
        bool acfRegistered = false;
        if (m_cueSheets == null)
        {
            m_cueSheets = new List<CriAtomCueSheet>();
        }
        string[] files = null;
        int directoryIndex = FindAudioDirectoryIndex(directoryName);
        if (directoryIndex == -1 && m_useTagStrings)
        {
            directoryIndex = FindAudioDirectoryIndex(category);
        }
        try
        {
            // The ACF is searched only while CriAtom has none. The category's parent folder is
            // checked first (top level only), then the category folder recursively. Each file
            // found is registered, and the last one is recorded as acfFile.
            if (string.IsNullOrEmpty(m_criAtom.acfFile) && directoryIndex != -1)
            {
                string parentDirectory = Path.GetDirectoryName(m_audioDirectories[directoryIndex]);
                files = Directory.GetFiles(parentDirectory + previewFolder, "*.acf", SearchOption.TopDirectoryOnly);
                for (int i = 0; i < files.Length; i++)
                {
                    string acfPath = GetStreamingRelativePath(files[i]);
                    // The relative path is made absolute again under streaming assets when CriWare
                    // treats it as a streaming assets path, then slashes are normalised.
                    if (CriWare.IsStreamingAssetsPath(acfPath))
                    {
                        acfPath = Path.Combine(CriWare.streamingAssetsPath, acfPath);
                    }
                    acfPath = acfPath.Replace("\\", "/");
                    CriAtomEx.RegisterAcf(null, acfPath);
                    m_criAtom.acfFile = GetStreamingRelativePath(acfPath);
                    acfRegistered = true;
                }
                if (!acfRegistered)
                {
                    files = Directory.GetFiles(m_audioDirectories[directoryIndex], "*.acf", SearchOption.AllDirectories);
                    for (int i = 0; i < files.Length; i++)
                    {
                        string acfPath = GetStreamingRelativePath(files[i]);
                        if (CriWare.IsStreamingAssetsPath(acfPath))
                        {
                            acfPath = Path.Combine(CriWare.streamingAssetsPath, acfPath);
                        }
                        acfPath = acfPath.Replace("\\", "/");
                        CriAtomEx.RegisterAcf(null, acfPath);
                        m_criAtom.acfFile = GetStreamingRelativePath(acfPath);
                        acfRegistered = true;
                    }
                }
            }
            if (directoryIndex != -1)
            {
                // The category counts as loaded only when its folder was found.
                s_loadedCategory = category;
                files = Directory.GetFiles(m_audioDirectories[directoryIndex] + previewFolder, "*.acb", SearchOption.AllDirectories);
                for (int i = 0; i < files.Length; i++)
                {
                    // The relative path is cut at its first '.'. The .acb and .awb are assumed to
                    // share that base name side by side.
                    string cuePath = GetStreamingRelativePath(files[i]).Split('.')[0];
                    CriAtomCueSheet cueSheet = CueSheetexists(GetCueSheetName(cuePath));
                    if (cueSheet == null)
                    {
                        cueSheet = CriAtom.AddCueSheet(GetCueSheetName(cuePath), cuePath + ".acb", cuePath + ".awb", null);
                        if (cueSheet != null)
                        {
                            m_cueSheets.Add(cueSheet);
                        }
                        else
                        {
                            CoreUtils.Logger.ErrorMsg("CriAudioManager has failed to add :" + cuePath + " as a valid cue sheet");
                        }
                    }
                }
            }
        }
        catch (FileLoadException e)
        {
            Debug.LogError(e.ToString());
            Debug.LogError("Exception loading: " + category);
        }
        catch (DirectoryNotFoundException e)
        {
            string message = e.Message;
            Debug.Log(message);
            Debug.Log("Reloading...");
            if (m_useInGamePreview)
            {
                m_useInGamePreview = false;
                Debug.Log("Disabling in game preview");
                CriWareInitializer initializer = FindObjectOfType<CriWareInitializer>();
                Destroy(initializer);
                InitAudio();
                loadAll(category);
            }
        }
        catch (FileNotFoundException e)
        {
            Debug.LogError(e.ToString());
            Debug.LogError("Exception finding File in:" + category);
        }
    }

    /// <summary>
    /// Resets game variables and removes every loaded sheet except Global and the three poster VO
    /// sheets, dropping each from both CRI and the list.
    /// </summary>
    public void unloadAll()
    {
        resetGlobalValues();
        for (int i = m_cueSheets.Count - 1; i > 0; i--)
        {
            if (m_cueSheets[i].name != GLOBAL_AUDIO && m_cueSheets[i].name != E1_POSTER_VO && m_cueSheets[i].name != E2_POSTER_VO && m_cueSheets[i].name != E3_POSTER_VO)
            {
                CriAtom.RemoveCueSheet(m_cueSheets[i].name);
                m_cueSheets.RemoveAt(i);
            }
        }
        // Clearing the loaded category lets the next loadAll of any category run; the cue info
        // cache is emptied as well.
        s_loadedCategory = string.Empty;
        s_cueInfoDict.Clear();
    }

    /// <summary>
    /// Sets game variables 0 through count - 1 to 0, passing each loop index as the id.
    /// </summary>
    public void resetGlobalValues()
    {
        int count = CriAtomEx.GetNumGameVariables();
        for (uint i = 0; i < count; i++)
        {
            CriAtomEx.SetGameVariable(i, 0f);
        }
    }

    /// <summary>
    /// Acts on the first active voice whose source cue name matches, then stops. With -1, the
    /// playback moves to the next block, clamped at the last; any other index goes through the
    /// voice overload. The player is then updated so the change takes effect.
    /// </summary>
    public void SetCueNextBlock(string cueName, int blockIndex = -1)
    {
        for (int i = 0; i < m_activeVoices.Count; i++)
        {
            if (m_activeVoices[i].GetSource(m_activeVoices[i].Manager_GetToken()).cueName == cueName)
            {
                AudioVoice voice = m_activeVoices[i];
                if (blockIndex == -1)
                {
                    voice.playback.SetNextBlockIndex(GetNextBlockIndex(voice));
                }
                else
                {
                    SetCueNextBlock(voice, blockIndex);
                }
                voice.Manager_GetSource().player.UpdateAll();
                break;
            }
        }
    }

    /// <summary>
    /// Applies the selector label to every active voice whose cue name matches exactly.
    /// </summary>
    public void setSelectorLabel(string cueName, string selector, string label)
    {
        for (int i = 0; i < m_activeVoices.Count; i++)
        {
            if (m_activeVoices[i].cueInfo.name == cueName)
            {
                m_activeVoices[i].SetSelectorLabel(selector, label);
            }
        }
    }

    /// <summary>
    /// A negative index means the next block, clamped at the last; otherwise the given index is set
    /// through the voice's current id.
    /// </summary>
    public void SetCueNextBlock(AudioVoice voice, int blockIndex = -1)
    {
        if (blockIndex < 0)
        {
            voice.setBlockIndex(voice.Manager_GetToken(), GetNextBlockIndex(voice));
        }
        else
        {
            voice.setBlockIndex(voice.Manager_GetToken(), blockIndex);
        }
    }

    /// <summary>
    /// Advances by one but never past the last block. With 3 blocks, current 0 gives 1, 1 gives 2,
    /// and 2 stays 2.
    /// </summary>
    private static int GetNextBlockIndex(AudioVoice voice)
    {
        int currentBlock = voice.playback.GetCurrentBlockIndex();
        if (voice.cueInfo.numBlocks - 1 > currentBlock)
        {
            return currentBlock + 1;
        }
        return currentBlock;
    }

    /// <summary>
    /// Serves cue info from s_cueInfoDict. On a miss it reads the info from the sheet's ACB,
    /// creating the per-sheet dictionary if needed, and caches the result until unloadAll clears
    /// it.
    /// </summary>
    public static CriAtomEx.CueInfo GetCueInfo(string cueSheet, string cueName)
    {
        bool found = false;
        CriAtomEx.CueInfo info = new CriAtomEx.CueInfo();
        Dictionary<string, CriAtomEx.CueInfo> sheetInfos = null;
        if (s_cueInfoDict.TryGetValue(cueSheet, out sheetInfos) && sheetInfos.TryGetValue(cueName, out info))
        {
            found = true;
        }
        if (!found)
        {
            CriAtomExAcb acb = CriAtom.GetAcb(cueSheet);
            acb.GetCueInfo(cueName, out info);
            if (sheetInfos == null)
            {
                sheetInfos = new Dictionary<string, CriAtomEx.CueInfo>();
                s_cueInfoDict.Add(cueSheet, sheetInfos);
            }
            sheetInfos.Add(cueName, info);
        }
        return info;
    }
}
