namespace ALRALIA._14FDF87F1
{
	/// <summary>
	/// Data object of PBL class id 129, with the members its generated fill routine T_E1035FC4._19650CBBE sets.
	/// </summary>
	public class T_2EBFC594 : BRAROTOR._165972D5F.T_F21F6473
	{
		public string NextLevelKey { get; set; }
		public bool EndOfEpisode { get; set; }

		/// <summary>
		/// Entering the end node switches to the level NextLevelKey names in the current episode, if any; at the
		/// end of an episode it finishes the episode and opens the end-of-episode sequence.
		/// </summary>
		protected override bool OnEnter()
		{
			LoadLevel next = T_A6E913D1.Instance.m_gameDataManager.GetLevel(NextLevelKey);
			if (next != null)
			{
				T_A6E913D1.Instance.m_gameDataManager.SetCurrentScene(NextLevelKey);
				T_A6E913D1.Instance.m_levelManager.SwitchToLevel(next);
			}
			if (EndOfEpisode)
			{
				T_A6E913D1.Instance.m_gameStateManager.FinishCurrentEpisode(T_A6E913D1.Instance.m_gameDataManager.currentEpisodeNumber);
				T_E7B3064D.Singleton.CacheWindow("ChoicesWindow");
				T_E7B3064D.Singleton.OpenWindow("EndOfEpisodeWindow");
			}
			return base.OnEnter();
		}

		/// <summary>
		/// False: the end node has no exits; the graph stays on it and the level or episode ends from
		/// NextLevelKey and EndOfEpisode.
		/// </summary>
		public override bool ShouldExit()
		{
			return false;
		}

		protected override void _191A4D8E6()
		{
		}
	}
}
