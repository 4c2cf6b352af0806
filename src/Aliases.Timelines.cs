// Names under which the scripts call the classes of timelines and behaviours (issue 12).

// Behaviours: the selector component (T_C96F59DF), its entry base (T_CAFA8722), the manager that
// updates every selector, the path an entry walks, and the helpers the entries call.
global using BaseBehavior = T_C96F59DF;
global using ActorBehaviorComponent = T_C96F59DF;
global using ActorBehaviorEntry = T_CAFA8722;
global using T_4C22285F = BehaviorManager;
global using BehaviorPath = T_8EA6A676;
global using ActorAnimationClipUtil = GameObjectUtils;
global using MoonMath = CoreUtils.CompareFloatingPoint;
