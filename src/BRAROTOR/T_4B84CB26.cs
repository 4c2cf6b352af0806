using System;
using System.Collections.Generic;
using UnityEngine;

namespace BRAROTOR
{
	/// <summary>
	/// An object of a scene: its instance in the level and the timeline events that drive it.
	/// </summary>
	public class T_4B84CB26 : T_DF4651CC
	{
		public const string c_positionPropertyName = "localPosition";
		public const string c_rotationPropertyName = "localRotation";

		/// <summary>
		/// Set to have the next pending time jump of a timeline evaluated in full (see T_156BDACC.CheckChangeTimeAfterSet).
		/// </summary>
		public static bool s_forceFullEvaluateNext;

		Dictionary<Type, Action<TimelineEvent, T_156BDACC.TimelineInfo>> m_eventHandlers = new Dictionary<Type, Action<TimelineEvent, T_156BDACC.TimelineInfo>>();
		List<_16E58E206.T_DFD666E2> m_behaviorComponents = new List<_16E58E206.T_DFD666E2>();
		bool m_active = true;

		public Vector3 localPosition { get; set; }
		public Quaternion localRotation { get; set; } = Quaternion.identity;
		public Vector3 localScale { get; set; } = Vector3.one;
		public bool gizmoVisible { get; set; }
		public bool DebugMode { get; set; }

		public bool active
		{
			get { return m_active; }
			set { m_active = value; }
		}

		/// <summary>
		/// This object's own timeline events, as stored with it.
		/// </summary>
		public List<TimelineEvent> eventTracks { get; set; }

		/// <summary>
		/// Stored values of keyable properties, by property name.
		/// </summary>
		public Dictionary<string, CurveSystem.PropertyBinding> keyablePropertiesValues { get; set; }

		/// <summary>
		/// The events played when a timeline carries no sequence of its own: this object's own events.
		/// </summary>
		public List<TimelineEvent> timelineEvents
		{
			get { return eventTracks; }
		}

		/// <summary>
		/// The game object this scene object stands for in the level; null until created.
		/// </summary>
		public GameObject Instance { get; private set; }

		public event Action InstanceChangedEvent;

		/// <summary>
		/// Whether the object takes part in its timelines; set by Enable, or by InitEnabled without side effects.
		/// </summary>
		public bool Enabled { get; private set; }

		/// <summary>
		/// The behaviour the object last changed to.
		/// </summary>
		public _16E58E206.T_DFD666E2 currentBehavior { get; private set; }

		/// <summary>
		/// A flag subclasses raise for their kind of object; the base reads none of it.
		/// </summary>
		protected virtual bool _1BF2ADBE5 { get { return false; } }

		/// <summary>
		/// Keeps the value a tool has just set on the property in place of its keys: the key tracks of
		/// that property on this object's events hold the current value as their override.
		/// </summary>
		public void TempOverrideProperty(string propertyName)
		{
			System.Reflection.PropertyInfo info = GetType().GetProperty(propertyName);
			if (info == null || eventTracks == null)
				return;
			object value = info.GetValue(this, null);
			for (int i = 0; i < eventTracks.Count; i++)
			{
				T_7EEB648C ranged = eventTracks[i] as T_7EEB648C;
				if (ranged == null || ranged.keyedProperties == null)
					continue;
				for (int j = 0; j < ranged.keyedProperties.Count; j++)
					if (ranged.keyedProperties[j].property == propertyName)
						ranged.keyedProperties[j].m_tempOverrideValue = value;
			}
		}

		public virtual void Selected() { }

		public virtual void Unselected() { }

		/// <summary>
		/// Hook for an event that joined one of this object's timelines.
		/// </summary>
		public virtual void EventAdded(TimelineEvent timelineEvent) { }

		public virtual void ModeChanged(eGameMode newMode, eGameMode oldMode) { }

		public void InitEnabled(bool enabled)
		{
			Enabled = enabled;
		}

		/// <summary>
		/// Enabling joins the timeline (the main one when none is given), so that it plays this object's
		/// events; disabling leaves it. The instance is shown only while enabled and active.
		/// </summary>
		public virtual void Enable(bool enable, T_156BDACC timeline = null)
		{
			Enabled = enable;
			T_156BDACC target = timeline ?? T_14474339.GetTimeline(null);
			if (target != null)
			{
				if (enable)
					target.AddSceneObject(this);
				else
					target.RemoveSceneObject(this);
			}
			if (Instance != null)
				Instance.SetActive(enable && active);
		}

		/// <summary>
		/// The events of this object that play in the given mode, or null when it has none there.
		/// </summary>
		public List<TimelineEvent> GetTimelineEventsForMode(T_F53DDC15 mode)
		{
			List<TimelineEvent> events = null;
			if (mode != null && mode.timelineEventsPerSceneObject != null)
				mode.timelineEventsPerSceneObject.TryGetValue(this, out events);
			return events;
		}

		/// <summary>
		/// The events a timeline plays on this object: its own without a sequence, else the sequence's.
		/// </summary>
		protected List<TimelineEvent> _155823595(T_156BDACC.TimelineInfo info)
		{
			if (info == null || info.OwningSeq == null)
				return timelineEvents;
			return GetTimelineEventsForMode(info.OwningSeq);
		}

		/// <summary>
		/// Calls the handler each time an event of the given type is evaluated on this object.
		/// </summary>
		protected void _14E35554A(Type eventType, Action<TimelineEvent, T_156BDACC.TimelineInfo> handler)
		{
			m_eventHandlers[eventType] = handler;
		}

		public virtual void TimeChanged(T_156BDACC.TimelineInfo info)
		{
			List<TimelineEvent> events = _155823595(info);
			if (events == null)
				return;
			for (int i = 0; i < events.Count; i++)
			{
				TimelineEvent timelineEvent = events[i];
				timelineEvent.TimeChanged(info);
				Action<TimelineEvent, T_156BDACC.TimelineInfo> handler;
				if (m_eventHandlers.TryGetValue(timelineEvent.GetType(), out handler))
					handler(timelineEvent, info);
			}
		}

		public virtual void PostTimeChange(T_156BDACC.TimelineInfo info) { }

		/// <summary>
		/// Creates the instance, an empty game object named after this node, if there is none yet.
		/// </summary>
		protected void _1DF89EC9C()
		{
			if (Instance == null)
				SetInstance(new GameObject(nodeName));
		}

		/// <summary>
		/// Makes the instance a copy of the prefab's asset, replacing an instance there was.
		/// </summary>
		protected void _19A3AB6E9(ALDELIX.T_E1C2C083 prefab)
		{
			GameObject asset = prefab != null && prefab.m_prefabAsset != null ? prefab.m_prefabAsset.m_asset as GameObject : null;
			if (asset == null)
				return;
			if (Instance != null)
				UnityEngine.Object.Destroy(Instance);
			SetInstance(UnityEngine.Object.Instantiate(asset));
		}

		void SetInstance(GameObject instance)
		{
			Instance = instance;
			Instance.name = nodeName;
			ApplyTransform();
			Instance.SetActive(active);
			if (InstanceChangedEvent != null)
				InstanceChangedEvent();
		}

		void ApplyTransform()
		{
			Transform transform = Instance.transform;
			transform.localPosition = localPosition;
			transform.localRotation = localRotation;
			transform.localScale = localScale;
		}

		/// <summary>
		/// Changes of the transform or of active are carried to the instance.
		/// </summary>
		public override void PropertyChanged(string attributeName)
		{
			base.PropertyChanged(attributeName);
			if (Instance == null)
				return;
			if (attributeName == c_positionPropertyName || attributeName == c_rotationPropertyName || attributeName == "localScale")
				ApplyTransform();
			else if (attributeName == "active")
				Instance.SetActive(active);
		}

		public virtual void SetupActorBehaviorComponent(_16E58E206.T_DFD666E2 behavior, bool setup)
		{
			if (behavior == null)
				return;
			if (setup && !m_behaviorComponents.Contains(behavior))
				m_behaviorComponents.Add(behavior);
			else if (!setup)
				m_behaviorComponents.Remove(behavior);
		}

		/// <summary>
		/// Switches to the behaviour (setting it up if needed); false when there is none or it is already current.
		/// </summary>
		public virtual bool AttemptChangeToBehavior(_16E58E206.T_DFD666E2 behavior, float blendTime, bool playNow)
		{
			if (behavior == null || behavior == currentBehavior)
				return false;
			SetupActorBehaviorComponent(behavior, true);
			currentBehavior = behavior;
			return true;
		}

		/// <summary>
		/// The object's own events are set up with it.
		/// </summary>
		public override void PostLoad(Transform root)
		{
			base.PostLoad(root);
			if (eventTracks != null)
				for (int i = 0; i < eventTracks.Count; i++)
					eventTracks[i].PostLoad(root);
		}

		public override void PostLoadLate()
		{
			base.PostLoadLate();
			if (eventTracks != null)
				for (int i = 0; i < eventTracks.Count; i++)
					eventTracks[i].PostLoadLate();
		}

		public override void Unload()
		{
			base.Unload();
			if (Instance != null)
			{
				UnityEngine.Object.Destroy(Instance);
				Instance = null;
			}
			m_eventHandlers.Clear();
			m_behaviorComponents.Clear();
		}
	}
}
