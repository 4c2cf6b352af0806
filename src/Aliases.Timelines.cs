// Names under which the scripts call the classes of timelines and behaviours.

// Behaviours: the selector component (T_C96F59DF), its entry base (T_CAFA8722), the manager that
// updates every selector, the path an entry walks, and the helpers the entries call.
global using BaseBehavior = T_C96F59DF;
global using ActorBehaviorComponent = T_C96F59DF;
global using ActorBehaviorEntry = T_CAFA8722;
global using T_4C22285F = BehaviorManager;
global using BehaviorPath = T_8EA6A676;
global using ActorAnimationClipUtil = GameObjectUtils;
global using MoonMath = CoreUtils.CompareFloatingPoint;

// Trigger actions and the face's emotions (src/Gameplay/TriggerActions.cs): the action node base and its
// command, the emotion set and its pose pointers, the actor model, the animation entry of a track.
global using TriggerAction = ALRALIA.T_1E7C15EA;
global using GameCommand = T_E9523E3B;
global using EmotionSet = ALRALIA.T_2DF7735C;
global using AnimationWeightPointer = ALRALIA.T_A1DC6F28;
global using ActorModel = ALRALIA.T_FD77464D;
global using AnimationEntry = Blackboard.AnimationTrack;
global using StAnimation = ALRALIA.T_8F32748D;

// Motion channels (src/Motion): keyed rotation, vector (position, look-at) and weight tracks over the
// animation samples of ALDELIX, and the value mode and blending they use.
global using RotationPoint = ALDELIX.BlendedQuaternionSample;
global using VectorPoint = ALDELIX.BlendedVector3Sample;
global using PositionPoint = ALDELIX.BlendedVector3Sample;
global using LookAtPoint = ALDELIX.BlendedVector3Sample;
global using MotionPositionTrack = Motion.MotionVectorTrack;
global using MotionLookAtTrack = Motion.MotionVectorTrack;
global using MotionWeightTrack = ALDELIX.FloatAnimation;
global using MotionAnimationValueMode = ALDELIX.MotionAnimationValueMode;
global using QuaternionUtils = Blending.BlendUtilities;
