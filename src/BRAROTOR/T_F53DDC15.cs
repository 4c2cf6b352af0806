using System.Collections.Generic;

namespace BRAROTOR
{
	/// <summary>
	/// A mode of a sequence: which timeline events play on which scene objects.
	/// </summary>
	public class T_F53DDC15 : T_4B84CB26
	{
		public Dictionary<T_4B84CB26, List<TimelineEvent>> timelineEventsPerSceneObject { get; set; }

		/// <summary>
		/// The timeline this mode plays on: its own while it runs, else the main one.
		/// </summary>
		public T_156BDACC GetTimeline()
		{
			return T_14474339.GetTimeline(this);
		}

		/// <summary>
		/// The events the mode holds are set up with it, as a scene object's own events are.
		/// </summary>
		public override void PostLoad(UnityEngine.Transform root)
		{
			base.PostLoad(root);
			ForEachEvent(e => e.PostLoad(root));
		}

		public override void PostLoadLate()
		{
			base.PostLoadLate();
			ForEachEvent(e => e.PostLoadLate());
		}

		void ForEachEvent(System.Action<TimelineEvent> action)
		{
			if (timelineEventsPerSceneObject == null)
				return;
			foreach (KeyValuePair<T_4B84CB26, List<TimelineEvent>> entry in timelineEventsPerSceneObject)
				for (int i = 0; entry.Value != null && i < entry.Value.Count; i++)
					action(entry.Value[i]);
		}

		/// <summary>
		/// While the mode is on a timeline that plays no sequence of its own (the main one, while its
		/// graph node is current), it plays the events it holds for each scene object; a sequence's
		/// own timeline has the objects play them.
		/// </summary>
		public override void TimeChanged(T_156BDACC.TimelineInfo info)
		{
			base.TimeChanged(info);
			if (info.OwningSeq == null)
				ForEachEvent(e => e.TimeChanged(info));
		}

		/// <summary>
		/// Ties each stored event to this mode and reports it through EventAdded.
		/// </summary>
		public void PostLoadEvents()
		{
			if (timelineEventsPerSceneObject == null)
				return;
			foreach (KeyValuePair<T_4B84CB26, List<TimelineEvent>> entry in timelineEventsPerSceneObject)
			{
				if (entry.Value == null)
					continue;
				for (int i = 0; i < entry.Value.Count; i++)
				{
					entry.Value[i].mode = this;
					EventAdded(entry.Value[i]);
				}
			}
		}
	}
}
