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

// Data: the JSON text reader and writer, and the names the obfuscator gave.
global using T_30B8C6F6 = Json;
global using T_EEDA808A = NameScrambler;

// The PBL serializer (GALVALOR): schema entries, member access and type helpers.
global using T_37B19211 = GALVALOR.ProtoField;
global using T_8B095F59 = GALVALOR.ProtoPropertyDesc;
global using T_38052115 = GALVALOR.MemberAccessor;
global using TypeUtils = GALVALOR.T_9AEF028C;

// Timers.
global using T_3A129DE7 = StopWatch;

// Scripting: the attribute that keeps a member out of Lua.
global using MoonSharpHidden = MoonSharp.Interpreter.MoonSharpHiddenAttribute;
