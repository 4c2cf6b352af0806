namespace ALRALIA._14FDF87F1
{
	/// <summary>
	/// Data object of PBL class id 124 (PrototyperData.GraphObjects.SequenceGraphObject in the data description), with the members its generated fill routine T_E1035FC4._180FFEE35 sets.
	/// </summary>
	public class T_F45060BF : BRAROTOR._165972D5F.T_F21F6473
	{
		/// <summary>The sequence the node plays: its mode object.</summary>
		public ALRALIA.T_58A5E6E2 sequence
		{
			get { return modeObject as ALRALIA.T_58A5E6E2; }
		}

		/// <summary>
		/// The scene's sequences share its timeline, each from its start marker: entering the node
		/// takes the sequence's timeline to the start of the sequence, and hands the enabled sequence
		/// its selection, which switches the game to cutscene mode.
		/// </summary>
		protected override bool OnEnter()
		{
			if (sequence != null)
			{
				T_14474339.GetTimeline(sequence).m_changeTimeAfterSet = sequence.sequenceStartTime;
				sequence.Selected();
			}
			return base.OnEnter();
		}

		/// <summary>
		/// False: the node is left by the sequence's end markers (T_58D8C982, T_75B4074B), which exit
		/// the current graph node when the timeline reaches them.
		/// </summary>
		public override bool ShouldExit()
		{
			return false;
		}

		protected override void _191A4D8E6()
		{
		}

		/// <summary>
		/// A skipped sequence jumps to its end: what lies between now and there evaluates as a skip, so
		/// only the events marked to evaluate during a skip act.
		/// </summary>
		public override void OnNodeSkipped()
		{
			if (sequence != null)
				T_14474339.GetTimeline(sequence).SetTime(sequence.sequenceEndTime);
		}
	}
}
