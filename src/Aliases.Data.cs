// Names of the data cluster (data objects, serializers, timeline, keyframes): they come into the build
// with that cluster, whose files only compile together (see README).

// Data objects and their JSON serializer.
global using T_78CE2E9C = BRAROTOR.EditableDataObject;
global using T_C03E2C0 = BRAROTOR.HierarchicalDataObject;
global using T_919A0028 = BRAROTOR.AttributeHelper;
global using T_FC8F80C9 = BRAROTOR.DataObjectRegistry;
global using T_475238DB = BRAROTOR.DataObjectRegistry.PendingFixup;
global using T_637DB83B = BRAROTOR.JsonSerializer;
global using T_604335FF = BRAROTOR.InstancePropertyEditor;
global using T_198FE454 = BRAROTOR.TimelineEvent;

// The marker attributes the serializers read on data-object properties: a pointer to a registered
// object, a file name, and the two that keep a property out of the data.
global using T_F7663028 = BRAROTOR.PropertyTagAAttribute;
global using T_47CEFDA = BRAROTOR.PropertyTagBAttribute;
global using T_4AB6F8E1 = BRAROTOR.PropertyTagCAttribute;
global using T_A83E49E2 = BRAROTOR.PropertyTagDAttribute;
global using T_787983BB = BRAROTOR.PropertyGroupsAttribute;
// The editor class an editor edits.
global using T_135ABC48 = BRAROTOR.EditClassAttribute;

// Keyframed properties.
global using T_9A08F5D2 = BRAROTOR._157877B0D.KeyableProperty;
global using T_F37E1BA3 = BRAROTOR._157877B0D.ValueBuilder;
global using T_B624DE1 = BRAROTOR._157877B0D.KeyableFloatProperty;
global using ProtoClassDesc = GALVALOR.T_80271CE0;
global using ProtoSchema = GALVALOR.T_88C054AC;


global using T_AC451CA3 = CurveSystem.SplineCurve;

// The story bible and its objects: the readable models (StoryObjectModel.cs, DialogModel.cs) that the PBL
// readers fill under their obfuscated names, and the names the game state calls them by.
global using BaseJsonSerializableClass = BRAROTOR.EditableDataObject;
global using PointerReferenceAttribute = BRAROTOR.PropertyTagAAttribute;
global using T_9F07CE41 = StoryObjectModel;
global using XDocumentNode = StoryObjectModel;
global using T_28222631 = ImageModel;
global using T_1AC3CF39 = LocationPointModel;
global using T_81306F0B = VerbModel;
global using T_69248C3C = VariableModel;
global using StoryVariable = VariableModel;
global using StoryVariablePBL = VariableModel;
global using T_20DE3741 = ItemModel;
global using StoryItemPBL = ItemModel;
global using T_EE20AC91 = DialogModel;
global using StoryCharacterPBL = DialogModel;
global using T_CB9A7F6E = TJsonStoryBible;
global using StoryPBL = TJsonStoryBible;
global using StoryEpisodePBL = _1C948E24B.T_3502BF5D;

// The story-framework base of saved models and its registry of objects by unique id.
global using StoryModelBase = BRAROTOR.EditableDataObject;
global using StoryModelManager = BRAROTOR.DataObjectRegistry;
global using XDocumentCache = BRAROTOR.DataObjectRegistry;

// Game-state entries (variables, items) and the change record listeners receive.
global using T_B3312BBE = GameStateModelCallback;
global using GameStateModelBase = GameStateModelCallback;
global using GameStateValueModel = GameStateModelCallback;
global using GameStateValue = GameStateModelCallback;

// Queued game-state changes (10A2B06B.cs, VariableChangeList.cs).
global using BaseCommand = GameStateModificationData;
global using StateActionSetTime = GameStateModificationData;
global using GenericListCommand = GameStateModificationEntryListBase;
global using StateAction = GameStateModificationEntryListBase;
global using SGSL_SetValue_GameState = GameStateVariableModification;
global using SGSL_Give = GameStateItemModification;
global using SGSL_FlagChanged = GameStateFlagModification;
global using SGSL_SetCurrentObjective = GameStateObjectiveModification;
global using SGSL_CheckpointChanged = GameStateCheckpointModification;
global using SGSL_CurrentCheckpointChanged = GameStateMidLevelCheckpointModification;
global using SGSL_EpisodeStateChanged = GameStateEpisodeStatusModification;
global using SGSL_MajorChoiceChanged = GameStateMajorChoiceModification;
global using SGSL_MinorChoiceChanged = GameStateMinorChoiceModification;
global using SGSL_FloatValues = StateActionFloatModify;
global using SGSL_GameTime = StateActionSetGameTime;
global using SGSL_TimeInGame = StateActionSetTimeInGame;
global using SGSL_InfoCast = StateActionInfoCacheModify;

// Story commands and conditions the state evaluates (STExecutableCommand, STConditionalCommand).
global using StateCommand = T_E9523E3B;
global using IActionParameter = T_E9523E3B;
global using StateConditional = T_D6554573;
global using T_F6DEE320 = DawnFlagsListAction;
global using T_A5D46B1E = DawnShowModeHeaderFlagListAction;

// Player preferences (WelteVex.cs), read from data as GameVariables.
global using T_4374D5FF = WelteVex;

// Logging front under the names the game-state files call it.
global using SPOutput = CoreUtils.Logger;
global using DebugLog = CoreUtils.Logger;

// A node of the story graph, as the checkpoints record and replay it.
global using StoryGraphNode = BRAROTOR._165972D5F.T_F21F6473;
global using TraversalNode = BRAROTOR._165972D5F.T_F21F6473;

// The serializers the game state saves and loads itself with (as GameDataSave calls them).
global using XDocumentSerializer = BRAROTOR.JsonSerializer;
global using SerializeSettings = Json;
global using PBLStreamlinedData = GALVALOR.T_D5BEB1FC;
global using SerializedFile = T_E1035FC4;

// Boundary analytics the checkpoints log.
global using TransporterPanel = T_AnalyticsManager;

// Timeline markers of the story: the game-variable setter, a point marker on the timeline.
global using T_7F7F4FD7 = CC_SetGameVariable;
global using FlowControlNode = BRAROTOR.T_5CE5BCCD;
global using AutoFade = CriAudioManager;

// Asset loading.
global using T_299FBC5D = LoadedAsset;
global using T_317B260D = AssetManager;
global using T_E714B491 = ProjectManager;

// Menu ambiences the game data picks are the UI flow's (UIManager.cs).
global using SoundManager = UIManager;

// What the save backups' recovery prompt shows: the popup (UIController.cs) and the loading window the
// level tool client opens.
global using PopupManager = UIController;
global using LoadingScreen = PrototyperClient;

// The settings facade's parts: the graphics settings and the screen-scale (aspect ratio) manager.
global using T_8E34015F = ImGraphicsSettings;
global using GraphicsSettingsManager = ImGraphicsSettings;
global using T_DE3910C3 = AspectRatioMgr;

// The timelines: the manager and the names it calls the timeline, its scene objects and sequences by.
global using T_14474339 = TimelineManager;
global using Timeline = T_156BDACC;
global using SceneObject = BRAROTOR.T_4B84CB26;
global using Sequence = ALRALIA.T_58A5E6E2;
global using Project = ALRALIA.T_8BE82202;

// Attributes the serializers read: the class-level list of properties the data no longer holds,
// and the reference marker (the pointer tag).
global using T_6225D840 = BRAROTOR.EditablePropertiesAttribute;
global using T_C90879DC = BRAROTOR.PropertyTagAAttribute;
global using T_D38262DD = GALVALOR.GameSidePrefixAttribute;
global using T_8EA9939C = CurveSystem.PropertyBinding;
global using T_6D00952B = BRAROTOR._157877B0D.FloatListValueBuilder;

// Checks and float comparisons under the names the data classes use.
global using DebugAssert = UnityEngine.Debug;
global using ErrorReporter = CoreUtils.Logger;
global using MathUtils = CoreUtils.CompareFloatingPoint;
global using T_EBF8CB7E = CoreUtils.CompareFloatingPoint;

// The state and data managers under the names their callers use: the save manager, the player
// preferences, the save backups, the data-object registry, the JSON serializer and the logger.
global using T_5E38271D = SaveManager;
global using SaveSlots = SaveManager;
global using PlayerPreferencesManager = WelteVex;
global using PlayerPrefsManager = WelteVex;
global using SaveBackupWrapper = GameDataBackupManager;
global using CallbackHandler = BRAROTOR.DataObjectRegistry;
global using ReflectionFunctions = BRAROTOR.DataObjectRegistry;
global using JsonTools = BRAROTOR.JsonSerializer;
global using RageUndoCommand = BRAROTOR.JsonSerializer;
global using DawnTools = GameDataManager;
global using LogSystem = CoreUtils.Logger;
global using DebugLogUtils = CoreUtils.Logger;
global using AssetLoader = AssetManager;
global using DataFile = LoadedAsset;
global using CheckpointTracker = CheckpointEventLog;
global using CheckpointManager = CheckpointEventLog;
global using T_745393DF = UserManager;
global using CurrentUserData = UserManager;
global using PlatformUserManager = UserManager;
// Asset bundles and levels: the bundle loader, a loaded bundle with the object made from it (a
// character outfit), and the level record.
global using T_77F956D6 = AssetBundleLoader;
global using AssetBundleController = AssetBundleLoader;
global using T_CharacterAsset = AssetBundleLoadRequest;
global using LoadLevel = T_BC4FDA9D;

// The story side's managers and the window core (GameManager.Story.cs): the window manager, the
// window base, the UI root and popups (UIController.cs), the game's UI flow and
// its static helpers (UIManager.cs), the backtalk duel, and the shared waits.
global using T_E7B3064D = WindowManager;
global using TimelineControlSystemManager = WindowManager;
global using UIWindow = Window;
global using T_A67E7A0 = Window;
global using T_D25B278 = Window;
global using PopupWindow = UIController;
global using T_7240AD8F = UIController;
global using T_408CFC35 = UIManager;
global using T_6D7C1D07 = BacktalkManager;
global using WaitFor = YieldCache;
global using ModalWindow = T_7D0B406F;
global using WidgetContainer = T_7D0B406F;
global using ModalPopup = BadgeCheckPopup;
global using CustomButton = T_9E2FDFCF;
global using CustomLabel = UILabel;
global using GUIManager = UIController;
global using OnlineMain = UIController;
global using MouseCursor = SimpleMover;
global using UI3DCamera = UI3DCameraDepth;
global using SingletonManager = TSingletonManager;
global using UIDepthUtility = NGUITools;
global using SpriteImage = UISprite;
global using MethodNameScrambler = NameScrambler;

// The game's camera, which the 3D interface camera follows.
global using CharacterSelector = GameCameras;

// The menu-side windows under the names their callers use: the window base and manager under their
// old names, the view overlay, the splash, free-roam, title (the "MainMenuWindow" window), inventory,
// journal, pause and scene-selection windows, and what they show.
global using UI_Wnd = Window;
global using BH_GUIManager = WindowManager;
global using ViewCookie = T_A7F99C25;
global using T_414288A9 = TweenMain;
global using SplashScreen = T_EDB11480;
global using T_36BE1CF4 = GameDataManager;
global using DawnHudWindow = Window;
global using ft_Item = ItemModel;
global using M_AssetBundleManager = AssetBundleLoader;
global using Globals = AssetManager;
global using FreeRoamWindow = T_F8FE3E1C;
global using Interactable = ALRALIA.T_6FD30C1C;
global using T_6FD30C1C = ALRALIA.T_6FD30C1C;
global using T_572A4969 = HotspotChoiceUI;
global using Utils = UIHelpers;
global using JournalWindow = T_7F8868E;
global using JournalEpisodePage = JournalTab;

// The level tool: the prototyper/story-teller client, its camera manager, orbit cameras and
// manipulators, and the scene objects and timelines it selects, under the names its callers use.
global using T_EBF865AC = PrototyperClient;
global using AppController = PrototyperClient;
global using T_BE09BA06 = OrbitCam;
global using T_9D30EC99 = CameraMover;
global using OrbitCameraNavigator = CameraMover;
global using CameraManager = T_C6D8CC2E;
global using CameraMgrController = T_C6D8CC2E;
global using CameraHandle = ALRALIA.T_35BF8C49;
global using CameraInstance = ALRALIA.T_35BF8C49;
global using Manipulator3dTools = T_145450CB;
global using RotateTool = T_56946844;
global using ScaleTools = T_EAA6F03B;
global using EditorInfo = ALRALIA10_Gizmos.SceneObjectBaseEditor;
global using T_5C8B3A76 = ALRALIA10_Gizmos.SceneObjectBaseEditor;
global using ActorModelHandle = ALRALIA.T_FD77464D;
global using ActorLookAtEventGraphic = ALRALIA.T_30AB365F;
global using TimelineUIManager = TimelineManager;
global using TimelineInstance = T_156BDACC;
global using GameMode = ALRALIA.T_58A5E6E2;
global using TimelineEventHandler = BRAROTOR.DataObjectRegistry;
global using SelectionCache = GameObjectUtils;

// Tool input and drawing helpers: the smoothed pointer, the mouse state and the line/cone helpers.
global using T_C6701716 = MousePointer;
global using DawnInput = MousePointer;
global using MouseControl = MouseInput;
global using T_830B9350 = LineUtils;

// The looping environments that scene markers switch and drive.
global using T_49B4EEC9 = LoopingEnvironmentManager;

// The inform message window, the story graph node it stays tied to and the tween resetter it fades with.
global using T_859A152B = UserInformWindow;
global using BDENode = BRAROTOR._165972D5F.T_F21F6473;
global using TweenResetter = ActivateTweenFromBehaviors;

// The light show: the owner a fading light looks up among its parents, and the reader of its beat data
// (with the baked-animation object headers that share it).
global using T_365B4771 = T_3C522AE5;
global using T_E4B0F715 = BinaryBufferReader;
global using T_10EE1EC3 = AnimationBaking.BakedObjectInfo;
// The baked animation file's parts (BakedFileData.cs): the scene header, a sequence's header, a frame,
// an object's data and a frame's entry in the sequence table.
global using T_BF73D4A2 = AnimationBaking.BakedSceneData;
global using T_A1E52264 = AnimationBaking.AnimSequenceFileHeader;
global using T_722E797B = AnimationBaking.BakedFrame;
global using T_83CDCC44 = AnimationBaking.BakedObjectData;
global using T_C87167D8 = AnimationBaking.FrameEntry;


// The dialog-side windows UIManager and the backtalk duel open, under the names their callers use:
// dialog choices and duel, subtitles, choice/save indicators, logo and end-card overlay, the free-roam
// lessons window, the duel tutorial, the free-roam mode a story command refreshes, the outfit window and
// the prompt's mouse cursor.
global using DialogWindow = T_A35DE5E1;
global using SubtitleWindow = T_2F0DA2D9;
global using ConsequenceWindow = T_B6500484;
global using ImageOverlayWindow = T_94BAC810;
global using DawnTouchTutorialWindow = T_64B68373;
global using T_7A847831 = BTTutorialWindow;
global using DawnFreeRoamModeObject = ALRALIA.T_A0855345;
global using T_9806DB88 = CustomizationWindow;
global using T_A9FFC398 = SimpleMover;
// Their tween groups: one tween (T_2C4BC087) or several (T_4609CBAE) replayed from the start.
global using T_2C4BC087 = ActivateTweenFromBehaviors;
global using T_4609CBAE = ActivateTweensFromBehaviors;
// The prompts' label shake, the localized label, and the pooled entries of the dialog side.
global using T_46F34931 = Jitter;
global using T_C714B4A0 = PooledObject;

// The menu windows (round 4) under the names their callers use: the title's inner main menu, the pause,
// scene-selection and loading windows with their episode and scene-card panels, the button, menu and
// label bases, the episode/scene records, the content and user checks, and the pooled, tweened and
// arrow parts of the scene carousel.
global using MainMenuWindow = T_96E81635;
global using T_6BD00C7B = TitleWindow;
global using PauseWindow = T_E7AEA2C5;
global using SceneSelectionWindow = T_63A31627;
global using T_SceneSelectionWindow = T_63A31627;
global using T_4145FB7E = T_EpisodeWindow;
global using T_41D528F1 = T_SceneSelectWindow;
global using ProfileWindow = T_BF041472;
global using OptionsWindow = AnalyticsManager;
global using T_MovieWindow = MovieWindow;
global using T_76C92F3 = T_9E2FDFCF;
global using T_SelectionMenu = T_51AF6A60;
global using T_Episode = EpisodeButton;
global using T_DSceneCard = T_B7D5E671;
global using T_Label = UILabel;
global using ProfileLabel = UILabel;
global using T_FlowManager = UIController;
global using SubtitleManager = UIController;
global using T_WindowManager = WindowManager;
global using GameInput = UICamera;
global using GameSettings = Localization;
global using Config = Localization;
global using D_EpisodeData = _1C948E24B.T_3502BF5D;
global using D_SceneData = _1C948E24B.T_D81BBCF4;
global using T_ContentController = DLCManager;
global using T_UserPresenceController = UserManager;
global using T_PS4BridgeScript = T_AnalyticsManager;
global using T_Arrow = UI_Component_Mouse_Interaction;
global using T_ContainerCollecorGrid = UIGrid;
global using T_TweenParent = ActivateTweenFromBehaviors;
global using T_BaseTweenController = PooledObject;
global using D_ObjectGroup = ObjectPool;
global using TransformTween = TweenPosition;
global using T_6E7BA942 = T_9E2FDFCF;
global using T_5A0702D2 = LanguageSettings;
global using T_55D727DD = KeyButton;
global using T_3B86D32F = AddEmailPanel;
global using DawnWindow = Window;
global using T_9DE30DF7 = UnityStandardAssets.ImageEffects.DistortEffect;
global using T_39A16206 = SettingsAdvancedPanel;
global using T_D6A0E1D2 = MenuLevel;
global using T_7D601BE = T_ControllerTab;
global using SettingsCategoryUI = T_12B4FFCA;
global using VideoSettingsPanel = T_B690063F;
global using AlertPanel = UIController;
global using DynamicInputButton = KeyButton;

// The key-rebinding and settings panels (round 5) under the names their callers use: the selection menu
// whose input a rebind pauses, the game's sprite/label/widget names, the key-hint glyphs (UIManager's
// static part), the popup, the window manager that tints the mouse, and the localization.
global using ConfirmationButton = T_51AF6A60;
global using GenericSelectionController = T_51AF6A60;
global using UIComponent_Sprite = UISprite;
global using UIComponent = UIWidget;
global using UITextField = UILabel;
global using UITextLabelMessage = UILabel;
global using KeyButtonHints = UIManager;
global using SuperTouchDetector = UIController;
global using ControlsUIManager = WindowManager;
global using Localizer = Localization;

// The journal side under the names its callers use: the SMS tab's arrow buttons (the mouse-interaction
// button with click and hold callbacks) and the drag item it lets drop, the poster window, and NGUI's
// text layout.
global using T_16F32CBD = UI_Component_Mouse_Interaction;
global using UI_DraggableObject = DragDropObject;
global using T_2CD30DA2 = PosterWindow;
// The poster window's names: its window base, arrows and option buttons, the data manager and project
// it loads posters with, the localization, and the story data it shows: a poster (an entry), the
// posters mode (the bulletin board) and its graph node, the graph mode and entry bases.
global using DawnMenuWindow = Window;
global using UIArrow = UI_Component_Mouse_Interaction;
global using UIDialogControl = T_1FBA79F9;
global using SchemeManager = UICamera;
global using DataManager = GameDataManager;
global using DsProject = BRAROTOR.T_1C4E8E29;
global using Language = Localization;
global using MemTablePoster = ALRALIA.T_76D7E5BB;
global using MemTablePosterGroup = ALRALIA.T_951AB390;
global using BulletinBoardMode = ALRALIA.T_951AB390;
global using MemTablePosterNode = ALRALIA._14FDF87F1.T_292E8302;
global using MemTableGraphMode = BRAROTOR.T_F53DDC15;
global using MemTableEntryObject = ALRALIA.T_311FD922;
// The drag item's helpers: the window manager holding the screen-wide drag panel, the tween group it
// pauses, the UI helpers that re-panel a moved widget and NGUI's tools that find a layer's camera.
global using HUDManager = WindowManager;
global using ActivateTweens = ActivateTweensFromBehaviors;
global using WidgetUtils = UIHelpers;
global using TUtil = NGUITools;
// The settings panels' names: the advanced panel's revert countdown (the stopwatch), the resize event
// it raises (the UI camera's), the button menu it registers its rows with; the brightness page's camera
// image effects (the Standard Assets effect base) and post-processing models (the stack's model base).
global using CooldownTimer = StopWatch;
global using ScreenResizeNotifier = UICamera;
global using IGoKeySelect = T_51AF6A60;

// The backtalk node's mode object (the puzzle) and its end node, as backtalkCutscene.cs names them.
global using BacktalkSequence = _1C948E24B.BacktalkPuzzle;
global using BacktalkEndNode = _1C948E24B._14FDF87F1.T_4A9FCA5A;

// The backtalk result (the value a choice gives the duel), as the dialog window names it.
global using T_B5C3F8AC = _1C948E24B.BacktalkResult;

// The scene-object editors (ALRALIA10_Gizmos) under the names the editor classes and handles call them
// and their parts by: the property editor base, the bound scene object, the gizmo base, the translate
// handle (which passes itself on committing a change), the edited-class attribute, the object helpers
// and the logger.
global using T_D5646611 = ALRALIA10_Gizmos.SceneObjectBaseEditor;
global using PropertyGridObject = BRAROTOR.InstancePropertyEditor;
global using XmlMutableObject = BRAROTOR.T_4B84CB26;
global using GizmoClassBase = T_CBB1CC20;
global using TranslateManipulator = T_145450CB;
global using AttributeUndoStack = T_5574121B;
global using PxmlProvider = BRAROTOR.EditClassAttribute;
global using ObjectUtils = GameObjectUtils;
global using Log = CoreUtils.Logger;

// The character component the wrinkle events (FaceWrinkleProperties) pass their weights to.
global using T_AFD88E6E = VibrantEffect;

// The story's condition node (StoryEngine/ConditionNode.cs) under the name the action nodes test for,
// and its base and condition under the names it calls them by.
global using T_9C3E8EFE = StoryEngine.ConditionNode;
global using StoryNode = ALRALIA.T_1E7C15EA;
global using Conditional = T_D6554573;

// The menus' last part (round 5): the menu-button base under the name the pause restart and the
// show-available buttons derive from.
global using GenericMenuButton = T_9E2FDFCF;
global using T_27B78397 = MovieWindow;
global using T_EF88A416 = MovieWindow;
global using UIButtonRouter = T_51AF6A60;
