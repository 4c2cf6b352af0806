// Names under which the scripts call classes that stand in src/ under another name.

// Logging: the sink Logger creates before Output wakes.
global using DefaultOutput = GALROLIA3.UnityOutput;

// Pools.
global using T_6324229 = ObjectPool;
global using PoolElement = PooledObject;

// Logging: the static front and the in-game console.
global using T_EF48DC26 = CoreUtils.Logger;

// The central game manager.
global using T_A6E913D1 = GameManager;
global using GameHub = GameManager;
global using TheGame = GameManager;
global using GameMain = GameManager;
global using G = GameManager;
global using GameMaster = GameManager;
global using GameplayManager = GameManager;
global using GameBaseManager = GameManager;
global using GameInfo = GameManager;
global using Global = GameManager;
global using T_GameManager = GameManager;
global using DawnEngineManager = GameManager;
global using RARMManager = GameManager;
global using Manager_GameMode = GameManager;
global using ST_Manager = GameManager;
global using UtilityCode = GameManager;
global using SceneUtils = GameManager;
global using C_DebugManager = GameManager;
global using ST_PlatformManager = GameManager;

// The game manager's sub-managers.
global using ST_EventManager = EventManager;

// Tags: the component that names an object for the TagManager.
global using ST_Tag = TaggedObject;
global using IMTag = TaggedObject;

// More names of the logger.
global using GameLog = CoreUtils.Logger;
global using DebugMsg = CoreUtils.Logger;

// Data: the JSON text reader and writer, and the names the obfuscator gave.
global using T_30B8C6F6 = Json;
global using T_EEDA808A = NameScrambler;

// The PBL serializer (GALVALOR): schema entries, member access and type helpers.
global using T_37B19211 = GALVALOR.ProtoField;
global using T_8B095F59 = GALVALOR.ProtoPropertyDesc;
global using T_38052115 = GALVALOR.MemberAccessor;

// Timers.
global using T_3A129DE7 = StopWatch;

// Scripting: the attribute that keeps a member out of Lua.
global using MoonSharpHidden = MoonSharp.Interpreter.MoonSharpHiddenAttribute;

// NGUI (stubs/NGUI) under the other names its callers use.
global using SpriteSequenceAnimation = UISpriteAnimation;
global using SpriteAnimater = UISpriteAnimation;
global using FlexTween = UITweener;
global using iTween = AnimationOrTween;

// The game's own names for its tween base, NGUI's tween direction enums and the shared waits (ActivateTweenFromBehaviors).
global using TweenBase = UITweener;
global using TweenEnums = AnimationOrTween;
global using SUtils = YieldCache;

// UICamera's control-scheme events, under the names of the scheme source.
global using InputManager = UICamera;
global using InputUtils = UICamera;
global using UI_ControlSchemeProvider = UICamera;

// The UI root's other names (the item panel, the facing rule) and the object helpers' (the item panel's clones).
global using UI_Anchor_Helper = UIController;
global using SceneLookupSupport = GameObjectUtils;

// UI helpers and timers.
global using T_531F2DD3 = UIHelpers;
global using UIHelper = UIHelpers;
global using UIUtils = UIHelpers;
global using Timer = StopWatch;
global using InformTimer = StopWatch;

// Localization.
global using T_A7F32A9D = Localization;
global using LocalizationManager = Localization;
global using LocaleManager = Localization;

// Cameras: the main and UI camera lookup.
global using T_34182F31 = GameCameras;
global using Manager_CameraVisuals = GameCameras;
global using GameCamera = GameCameras;
global using SceneCameras = GameCameras;

// Cameras: the follow camera (m_followCamera), also the controller FreeCam puts back in place.
global using T_3CDA420B = FollowCamera;
global using T_884A92DB = FollowCamera;

// Effects: the renderer attribute setter and the effect components it keys.
global using T_65A0379D = RendererAttributeSetter;

// The screen fade, under the name the camera API calls it.
global using Utility_Fading = ScreenFade;

// Input: the pad manager, the key binding, the injected-key source, the mouse tracker and the menu camera's holder.
global using C_XInput_Wrapper = ControllerMapping;
global using KeyBinding = C_InputKeyBinding;
global using T_9005A419 = C_InputKeyBinding;
global using C_KeyEventGenerator = TKeyboard;
global using T_7642E9D5 = TKeyboard;
global using InputControl = TKeyboard;
global using C_MouseDriverPublisher = MouseInput;
global using C_MenuCamera = UIController;

// Platform: the Steam session and the network-status monitor (the central manager's m_networkManager).
global using T_BED54664 = SteamManager;
global using T_4CC5666A = NetworkStatusMonitor;
global using ConnectionInterface = NetworkStatusMonitor;
global using NetworkManager = NetworkStatusMonitor;

// Platform: the analytics choice tables, a choice's statistics arrow, and DeltaDNA's popup event.
global using T_BC23BA97 = AnalyticsTracking;
global using T_80D0C1C9 = T_ButlerArrow;

// Shared waits.
global using T_DAEEFD72 = YieldCache;

// Sound: the audio manager, its voices, the emitter, and CRI ADX2 (stubs/CriWare) under the other names its callers use.
global using T_E8819104 = CriAudioManager;
global using CriSoundManager = CriAudioManager;
global using SoundController = CriAudioManager;
global using AtomStaticSoundControl = CriAudioManager;
global using CriManaAudioSingleton = CriAudioManager;
global using AudioVoice = T_F95A4243;
global using ST_Voice = T_F95A4243;
global using ST_SoundEmitter = CriAudioEmitter;
global using T_AB358B9F = CriAudioEmitter;
global using ST_SoundEngine = CriAtomEx;

// Profiling: the helper's timing hooks.
global using ProfilerHelper = ProfileUtil;

// Sound: the jukebox window, its playlist and a playlist row, with the row's tweens, pool entry and level.
global using T_2433FC36 = JukeboxWindow;
global using UIPlaylistControl = T_B8E82201;
global using MusicPlaylistControl = T_B8E82201;
global using T_56ACC4BC = MusicPlayListSong;
global using TweenComponent = ActivateTweenFromBehaviors;
global using ResizeCurve = TweenScale;
global using Tween = UITweener;
global using PoolObject = PooledObject;
global using AmbientLevel = T_BC4FDA9D;
global using InformUI = UserInformWindow;
global using SchemeSettings = UIManager;

// The in-game tool's names for the scene objects its gizmo editors edit (actor, locator) and for the
// tool itself (the prototyper client, which holds the manipulators and the focus rule).
global using Actor = ALRALIA.T_FD77464D;
global using Locator = ALRALIA.T_8F250E48;
global using TransformEditor = PrototyperClient;

// The gizmo component (T_CBB1CC20) under the names the debug objects and the free-roam gizmo list use.
global using DebugObject = T_CBB1CC20;
global using GizmoObject = T_CBB1CC20;

// The path gizmo's parts as PathGizmo names them: each point's pointer to its path and point index, and
// its pointer to the path's editor; the look-at event the gaze debug object reads; the assert helper.
global using SubObjectGizmoIndex = RotaryHeart.Lib.ObjectPointer;
global using PathGizmoGizmo = ALRALIA.EditorInfoComponent;
global using LookAtTimeLineEvent = ALRALIA.T_42CF4D9A;
global using AssertUtils = CoreUtils.AssertUtil;

// Cutscene motion: the actor whose keyed position and rotation and root motion the applier drives, and the
// ranged event that only keys properties (the keyframe animation event).
global using CutsceneActor = ALRALIA.T_FD77464D;
global using KeyframeAnimationEvent = BRAROTOR.T_B6AF9197;
