using System.Collections.Generic;
using UnityEngine;

namespace ALRALIA
{
	/// <summary>
	/// Data object of PBL class id 156, with the members its generated fill routine T_E1035FC4._1F95C1266 sets.
	/// </summary>
	public class T_FD77464D : BRAROTOR.T_4B84CB26
	{
		public ALRALIA.T_84CA9E43 actor { get; set; }
		public ALRALIA.T_8F32748D neutralAnimation { get; set; }
		public float SpeechNeutralPoseStrength { get; set; }
		public float blinkMinTime { get; set; }
		public float blinkMaxTime { get; set; }
		public float eyeNervousness { get; set; }
		public bool enableDart { get; set; }
		public bool enableBlink { get; set; }
		public bool isMainCharacter { get; set; }
		public _16E58E206.T_DFD666E2 idleBehaviorComponent { get; set; }
		public bool idleUpdateOnStartOverride { get; set; }
		public _16E58E206.T_DFD666E2 defaultDialogBehaviorComponent { get; set; }
		public ALRALIA.T_42CF4D9A currentLookAtEvent { get; set; }

		/// <summary>
		/// Room for the viseme weights of a dialog line: as many as a lip-sync clip can key (its frame
		/// buffer holds 50).
		/// </summary>
		public const int c_maxVisemes = 50;

		/// <summary>
		/// The mouth shapes of the line being spoken, by viseme index, as last sampled.
		/// </summary>
		public float[] m_visemeWeights = new float[c_maxVisemes];

		private T_BDDE6CE0 m_currentDialog;
		private readonly List<T_90901777> m_animationEvents = new List<T_90901777>();

		/// <summary>
		/// The local position and rotation (Euler angles) root motion has given the actor in a cutscene.
		/// </summary>
		public Vector3 m_motionLocalPosition;
		public Vector3 m_motionLocalRotation;

		/// <summary>
		/// The controller on the actor's instance that switches its animation sets; null without an
		/// instance or without one on it.
		/// </summary>
		public ActorController m_controller
		{
			get { return Instance != null ? Instance.GetComponent<ActorController>() : null; }
		}

		/// <summary>
		/// The actor's instance is a copy of its model prefab, made before the base step so its editor
		/// builds the gizmo on it.
		/// </summary>
		public override void PostLoadLate()
		{
			_19A3AB6E9(actor);
			base.PostLoadLate();
			SetupInstance();
		}

		public override void PostCreate()
		{
			_19A3AB6E9(actor);
			base.PostCreate();
			SetupInstance();
		}

		private Cutscene_System.ActorMotionApplier m_motionApplier;
		private readonly List<BRAROTOR.TimelineEvent> m_playingEvents = new List<BRAROTOR.TimelineEvent>();
		private readonly Dictionary<_16E58E206.T_DFD666E2, T_C96F59DF> m_behaviors = new Dictionary<_16E58E206.T_DFD666E2, T_C96F59DF>();

		/// <summary>
		/// The time the actor's timeline last moved to, and the events that play on the actor there: its own and those
		/// filed under it for the playing sequence (the timeline's, the current node's, else the enabled one).
		/// </summary>
		public float m_timelineTime;
		public List<BRAROTOR.TimelineEvent> PlayingEvents
		{
			get { return m_playingEvents; }
		}

		/// <summary>
		/// The instance points back at the actor (its object id for the baker), its animation component makes the
		/// mouth and face over it, and the actor takes its behaviours, changing to its idle one.
		/// </summary>
		private void SetupInstance()
		{
			if (Instance == null)
				return;
			RotaryHeart.Lib.ObjectPointer pointer = Instance.GetComponent<RotaryHeart.Lib.ObjectPointer>();
			if (pointer != null)
				pointer.SceneObject = this;
			ActorAnimationComponent animationComponent = Instance.GetComponent<ActorAnimationComponent>();
			if (animationComponent != null)
				animationComponent.Setup(this);
			SetupActorBehaviorComponent(defaultDialogBehaviorComponent, true);
			SetupActorBehaviorComponent(idleBehaviorComponent, true);
			AttemptChangeToBehavior(idleBehaviorComponent, 0f, false);
		}

		/// <summary>
		/// Each time its timeline moves, the actor's motion applier takes its events at that time (keyed position and
		/// rotation, clips' root motion); what root motion gave last time is taken back first, so it is measured anew.
		/// </summary>
		public override void TimeChanged(T_156BDACC.TimelineInfo info)
		{
			base.TimeChanged(info);
			m_timelineTime = info.CurrentTime;
			m_playingEvents.Clear();
			if (eventTracks != null)
				m_playingEvents.AddRange(eventTracks);
			T_58A5E6E2 sequence = info.OwningSeq;
			if (sequence == null && T_A6E913D1.Instance != null && T_A6E913D1.Instance.m_graphManager != null)
				sequence = T_A6E913D1.Instance.m_graphManager.currentMode as T_58A5E6E2;
			if (sequence == null)
				sequence = EnabledSequence();
			List<BRAROTOR.TimelineEvent> filed = GetTimelineEventsForMode(sequence);
			if (filed != null)
				m_playingEvents.AddRange(filed);
			if (m_playingEvents.Count == 0)
				return;

			if (m_motionApplier == null)
				m_motionApplier = new Cutscene_System.ActorMotionApplier();
			m_motionApplier.objectToAffect = this;
			localRotation *= Quaternion.Inverse(Quaternion.Euler(m_motionLocalRotation));
			localPosition -= m_motionLocalPosition;
			Vector3 position = localPosition;
			Quaternion rotation = localRotation;
			for (int i = 0; i < m_playingEvents.Count; i++)
			{
				BRAROTOR.T_7EEB648C ranged = m_playingEvents[i] as BRAROTOR.T_7EEB648C;
				if (ranged != null && ranged.enabled)
					m_motionApplier.AddEvent(ranged, info.CurrentTime);
			}
			m_motionApplier.Apply(info.CurrentTime);
			m_motionApplier.Clear();
			m_motionLocalPosition = localPosition - position;
			m_motionLocalRotation = (Quaternion.Inverse(rotation) * localRotation).eulerAngles;
			PropertyChanged(c_positionPropertyName);
		}

		/// <summary>
		/// The scene's sequence that plays on the main timeline with no graph node current (as the animation bake
		/// enables it): the enabled one; null when none is.
		/// </summary>
		private T_58A5E6E2 EnabledSequence()
		{
			T_8BE82202 scene = GetAncestorOfType<T_8BE82202>();
			if (scene == null)
				return null;
			List<T_58A5E6E2> sequences = new List<T_58A5E6E2>();
			scene.GetChildrenOfTypeRecursively(sequences);
			return sequences.Find(s => s.Enabled);
		}

		/// <summary>
		/// A behaviour is set up on the instance from its prefab, under the instance, with the behaviour's settings;
		/// taken down, it is stopped and removed.
		/// </summary>
		public override void SetupActorBehaviorComponent(_16E58E206.T_DFD666E2 behavior, bool setup)
		{
			base.SetupActorBehaviorComponent(behavior, setup);
			if (behavior == null || Instance == null)
				return;
			T_C96F59DF component;
			if (setup && !m_behaviors.ContainsKey(behavior))
			{
				GameObject prefab = behavior.m_prefabAsset != null ? behavior.m_prefabAsset.m_asset as GameObject : null;
				component = prefab != null ? UnityEngine.Object.Instantiate(prefab, Instance.transform).GetComponent<T_C96F59DF>() : null;
				if (component == null)
					return;
				m_behaviors[behavior] = component;
				component.SetProperties(behavior.weightDecay, behavior.name, behavior.updateOnStart);
			}
			else if (!setup && m_behaviors.TryGetValue(behavior, out component))
			{
				m_behaviors.Remove(behavior);
				component.Disable();
				UnityEngine.Object.Destroy(component.gameObject);
			}
		}

		/// <summary>
		/// Changing behaviour enables the new one's component and disables the old one's.
		/// </summary>
		public override bool AttemptChangeToBehavior(_16E58E206.T_DFD666E2 behavior, float blendTime, bool playNow)
		{
			_16E58E206.T_DFD666E2 old = currentBehavior;
			if (!base.AttemptChangeToBehavior(behavior, blendTime, playNow))
				return false;
			T_C96F59DF component;
			if (old != null && m_behaviors.TryGetValue(old, out component))
				component.Disable();
			if (m_behaviors.TryGetValue(behavior, out component) && !component.HasActiveBehaviorEntry())
				component.Enable();
			return true;
		}

		/// <summary>
		/// The actor's animated skeleton on its instance; null without an instance or a skeleton.
		/// </summary>
		public T_FBE2EFC2 Skeleton
		{
			get { return Instance != null ? Instance.GetComponentInChildren<T_FBE2EFC2>() : null; }
		}

		/// <summary>
		/// The rig the actor looks with: the "Reference" child of its instance, under which its bones
		/// (the look-at sub-targets) sit; null without an instance or a rig.
		/// </summary>
		public Transform LookAtComponent
		{
			get { return Instance != null ? Instance.transform.FindChild("Reference") : null; }
		}

		/// <summary>
		/// The first transform named name below parent, searching each child's whole branch before the
		/// next child; null when parent is null or nothing has that name.
		/// </summary>
		public static Transform FindDeepChild(Transform parent, string name)
		{
			if (parent == null)
				return null;
			for (int i = 0; i < parent.childCount; i++)
			{
				Transform child = parent.GetChild(i);
				if (child.name == name)
					return child;
				Transform found = FindDeepChild(child, name);
				if (found != null)
					return found;
			}
			return null;
		}

		/// <summary>
		/// Puts the clip of an animation event on the actor's instance under the event's clip name, and
		/// keeps the event for sampling the actor at a time.
		/// </summary>
		public void AddClip(T_90901777 animationEvent)
		{
			if (!m_animationEvents.Contains(animationEvent))
				m_animationEvents.Add(animationEvent);
			if (Instance == null || animationEvent.animation.clip == null)
				return;
			Animation unityAnimation = Instance.GetComponent<Animation>();
			if (unityAnimation == null)
				unityAnimation = Instance.AddComponent<Animation>();
			unityAnimation.AddClip(animationEvent.animation.clip, animationEvent._18800C9AE());
		}

		/// <summary>
		/// World position of the bone subTarget (under the rig) at the time; with sampleFlag the clips of
		/// the animation events running at that time are first set to it. Without that bone, the actor's
		/// own position.
		/// </summary>
		public Vector3 GetTransformPositionAtTime(float time, string subTarget, bool sampleFlag = false)
		{
			Transform bone = FindDeepChild(LookAtComponent, subTarget);
			if (bone == null)
				return localPosition;
			Animation unityAnimation = Instance.GetComponent<Animation>();
			if (sampleFlag && unityAnimation != null)
			{
				for (int i = 0; i < m_animationEvents.Count; i++)
				{
					T_90901777 animationEvent = m_animationEvents[i];
					AnimationState state = unityAnimation[animationEvent._18800C9AE()];
					if (state != null && time >= animationEvent.startTime && time <= animationEvent.endTime)
					{
						state.enabled = true;
						state.time = time - animationEvent.startTime;
					}
				}
				unityAnimation.Sample();
			}
			return bone.position;
		}

		/// <summary>
		/// The actor's look-at event when it is active at the time; null otherwise.
		/// </summary>
		public ALRALIA.T_42CF4D9A GetLookAtEventAtTime(float time)
		{
			ALRALIA.T_42CF4D9A lookAt = currentLookAtEvent;
			return lookAt != null && lookAt._1A93291DB(time) ? lookAt : null;
		}

		/// <summary>
		/// Where the actor looks at the time: its look-at target (an actor's sub-target bone, else the
		/// target object) plus the event's offset. Not trackable, and the actor's own position, without
		/// an active event with a target.
		/// </summary>
		public Vector3 GetLookAtTargetPositionAtTime(float time, out bool targetIsTrackable, bool sampleFlag)
		{
			ALRALIA.T_42CF4D9A lookAt = GetLookAtEventAtTime(time);
			targetIsTrackable = lookAt != null && lookAt.target != null;
			if (!targetIsTrackable)
				return localPosition;
			T_FD77464D targetActor = lookAt.target as T_FD77464D;
			Vector3 targetPosition = targetActor != null ? targetActor.GetTransformPositionAtTime(time, lookAt.subTarget, sampleFlag)
				: lookAt.target.Instance != null ? lookAt.target.Instance.transform.position : lookAt.target.localPosition;
			return targetPosition + lookAt.offset;
		}

		/// <summary>
		/// The positions of the actor's eye bones (the bones of its rig named with "Eye") at the time.
		/// </summary>
		public List<Vector3> GetEyePositions(float time)
		{
			List<Vector3> eyePositions = new List<Vector3>();
			if (LookAtComponent == null)
				return eyePositions;
			foreach (Transform bone in LookAtComponent.GetComponentsInChildren<Transform>())
			{
				if (bone.name.IndexOf("Eye", System.StringComparison.OrdinalIgnoreCase) >= 0)
					eyePositions.Add(GetTransformPositionAtTime(time, bone.name));
			}
			return eyePositions;
		}

		/// <summary>
		/// The dialog handler: the line the actor speaks, at its time.
		/// </summary>
		public void HandleDialogObject(T_BDDE6CE0 dialog, float time)
		{
			m_currentDialog = dialog;
		}

		/// <summary>
		/// The viseme handler: samples the mouth shapes of the line being spoken at the time.
		/// </summary>
		public void _15CE0B935(float time)
		{
			if (m_currentDialog != null)
				m_currentDialog.GetVisemeWeights(time, m_visemeWeights);
		}
	}
}
