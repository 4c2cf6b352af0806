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

// Keyframed properties.
global using T_9A08F5D2 = BRAROTOR._157877B0D.KeyableProperty;
global using T_F37E1BA3 = BRAROTOR._157877B0D.ValueBuilder;
global using ProtoClassDesc = GALVALOR.T_80271CE0;
global using ProtoSchema = GALVALOR.T_88C054AC;


global using T_AC451CA3 = CurveSystem.SplineCurve;

// Asset loading.
global using T_299FBC5D = LoadedAsset;
global using T_317B260D = AssetManager;
global using T_E714B491 = ProjectManager;

// The timelines: the manager and the names it calls the timeline, its scene objects and sequences by.
global using T_14474339 = TimelineManager;
global using Timeline = T_156BDACC;
global using SceneObject = BRAROTOR.T_4B84CB26;
global using Sequence = ALRALIA.T_58A5E6E2;
global using Project = ALRALIA.T_8BE82202;
global using DebugLog = CoreUtils.Logger;
global using ProfileUtil = T_7BE56BD9;

// Attributes the serializers read: the class-level list of properties the data no longer holds,
// and the reference marker (the pointer tag).
global using T_6225D840 = BRAROTOR.EditablePropertiesAttribute;
global using T_C90879DC = BRAROTOR.PropertyTagAAttribute;
global using T_D38262DD = GALVALOR.GameSidePrefixAttribute;
global using T_8EA9939C = CurveSystem.PropertyBinding;
global using T_6D00952B = BRAROTOR._157877B0D.FloatListValueBuilder;

// Checks and float comparisons under the names the data classes use.
global using DebugAssert = UnityEngine.Debug;
global using T_59C4035B = UnityEngine.Debug;
global using ErrorReporter = CoreUtils.Logger;
global using MathUtils = CoreUtils.CompareFloatingPoint;
global using T_EBF8CB7E = CoreUtils.CompareFloatingPoint;
