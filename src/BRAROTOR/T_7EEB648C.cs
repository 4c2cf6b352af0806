using System;
using System.Collections.Generic;
using System.Reflection;

namespace BRAROTOR
{
	/// <summary>
	/// A timeline event that lasts from its start time to its end time, and keys properties of its
	/// owner (or its own crossfade and blend) while it is active.
	/// </summary>
	public class T_7EEB648C : TimelineEvent
	{
		public const string c_crossfadePropertyName = "crossFade";
		public const string c_blendPropertyName = "blend";

		public float duration { get; set; }
		public float startOffset { get; set; }
		public float endOffset { get; set; }
		public float crossFade { get; set; }
		public float blend { get; set; } = 1f;
		public bool activeOnly { get; set; }
		public List<_157877B0D.KeyableProperty> keyedProperties { get; set; }

		public float endTime
		{
			get { return startTime + duration; }
		}

		public virtual float activeEndTime
		{
			get { return endTime; }
		}

		/// <summary>
		/// Whether the event is active at the time: from its active start to its active end, both included.
		/// </summary>
		public bool _1A93291DB(float time)
		{
			return time >= activeStartTime && time <= activeEndTime;
		}

		public bool TimeOnOrAfterActiveStartTime(float time)
		{
			return time >= activeStartTime;
		}

		/// <summary>
		/// Crossfade and blend are keyed on the event itself; every other property on its owner.
		/// The plain name is tried first, then the scrambled one.
		/// </summary>
		public virtual PropertyInfo GetKeyablePropertyInfo(string property)
		{
			Type type = GetTypeToKey(property);
			PropertyInfo info = type.GetProperty(property);
			if (info == null)
				info = type.GetProperty(T_EEDA808A.ScrambleGenericName(property));
			return info;
		}

		public virtual Type GetTypeToKey(string property)
		{
			if (property == c_crossfadePropertyName || property == c_blendPropertyName || owner == null)
				return GetType();
			return owner.GetType();
		}

		/// <summary>
		/// While active the keyed properties are sampled at the time (or their tool override taken) and written to what they key;
		/// otherwise TimeChangedNotActive runs, and Ended when the time has just passed the active end.
		/// </summary>
		protected override void UpdateTime(T_156BDACC.TimelineInfo info)
		{
			base.UpdateTime(info);
			if (_1A93291DB(info.CurrentTime))
			{
				if (keyedProperties == null)
					return;
				for (int i = 0; i < keyedProperties.Count; i++)
				{
					_157877B0D.KeyableProperty key = keyedProperties[i];
					key.UpdateTime(info.CurrentTime);
					EditableDataObject target = GetTypeToKey(key.property) == GetType() ? this : owner;
					target.SetAttributeKeyed(key.property, key.m_tempOverrideValue ?? key.GetFrame(info.CurrentTime));
				}
				return;
			}
			TimeChangedNotActive(info);
			if (info.PreviousTime <= activeEndTime && info.CurrentTime > activeEndTime)
				Ended();
		}

		/// <summary>
		/// The key of the named property among this event's keyed properties; null when it keys none.
		/// </summary>
		public _157877B0D.KeyableProperty FindKeyedProperty(string property)
		{
			return keyedProperties != null ? keyedProperties.Find(k => k.property == property) : null;
		}

		public virtual void TimeChangedNotActive(T_156BDACC.TimelineInfo info) { }

		public virtual void Ended() { }

		public override void PostLoad(UnityEngine.Transform parent)
		{
			base.PostLoad(parent);
			if (keyedProperties != null)
				for (int i = 0; i < keyedProperties.Count; i++)
					keyedProperties[i].PostLoad(parent);
		}

		public override void PostLoadLate()
		{
			base.PostLoadLate();
			if (keyedProperties != null)
				for (int i = 0; i < keyedProperties.Count; i++)
					keyedProperties[i].PostLoadLate();
		}
	}
}
