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
