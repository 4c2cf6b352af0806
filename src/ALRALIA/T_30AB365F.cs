using UnityEngine;

using BRAROTOR;

namespace ALRALIA
{
	/// <summary>
	/// A note marker marks the text that should be displayed on the note of a dialogue timeline
	/// while the marker is active.
	/// </summary>
	public class T_30AB365F : BRAROTOR.T_7EEB648C
	{
		/// <summary>
		/// Guards against adding or removing the same note twice.
		/// </summary>
		private bool m_noteActive;

		/// <summary>
		/// Notes are not shown while skipping.
		/// </summary>
		public override bool evaluateDuringSkip
		{
			get { return false; }
		}


		public string noteText {
			get; set;		
		}

		public override void Unload()
		{
			base.Unload();
			RemoveNote();
		}
		
		public override void Enable(bool value)
		{
			base.Enable(value);
			
			if (!value)
			{
				RemoveNote();
			}
		}
		
		protected override void UpdateTime(T_156BDACC.TimelineInfo timelineInfo)
		{
			base.UpdateTime(timelineInfo);
			
			// The note is added once on entering the active range. It is removed on leaving the
			// range, on disable or on unload.
			if(_1A93291DB(timelineInfo.CurrentTime) && enabled && m_noteActive == false)
			{
				T_EBF865AC.s_instance.AddActiveNote(this);
				m_noteActive = true;
			}
			
		}

		public override void TimeChangedNotActive (T_156BDACC.TimelineInfo timelineInfo)
		{
			base.TimeChangedNotActive (timelineInfo);

			RemoveNote();
		}
	
		/// <summary>
		/// Safe to call repeatedly, because it does nothing unless the note is active.
		/// </summary>
		public void RemoveNote()
		{
			if(m_noteActive)
			{
				T_EBF865AC.s_instance.RemoveActiveNote(this);
				m_noteActive = false;
			}
		}
	}
}
