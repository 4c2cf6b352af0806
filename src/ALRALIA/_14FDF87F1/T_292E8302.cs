namespace ALRALIA._14FDF87F1
{
	/// <summary>
	/// Data object of PBL class id 127, with the members its generated fill routine T_E1035FC4._1578C8768 sets:
	/// the posters node (PosterWindow's MemTablePosterNode). Of the graph objects (124 sequence, 125 choice,
	/// 126 free roam, 128 scene entry, 129 end) it is the one left for the poster view; like them it holds
	/// nothing of its own, its posters being its mode object (PostersModeObject, T_951AB390).
	/// </summary>
	public class T_292E8302 : BRAROTOR._165972D5F.T_F21F6473
	{
		/// <summary>Set by the poster window when it closes (PosterWindow._Close).</summary>
		public bool m_posterClosed;

		/// <summary>Switches to the poster view, which opens the poster window, as the backtalk node does for dialog.</summary>
		protected override bool OnEnter()
		{
			m_posterClosed = false;
			T_A6E913D1.Instance.m_gameModeManager.SetMode(eGameMode.kPosterView);
			return base.OnEnter();
		}

		/// <summary>The posters hold the graph until their window is closed.</summary>
		public override bool ShouldExit()
		{
			return m_posterClosed;
		}

		protected override void _191A4D8E6()
		{
		}
	}
}
