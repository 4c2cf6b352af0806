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
global using WetEffect = T_6FC2A254;
global using FireEffect = T_8EBA6EB3;
global using KeyedHeightEffect = T_4FE2E130;
global using ActivatableEffect = T_5AFFB32B;
