namespace _1C948E24B._14FDF87F1
{
	/// <summary>
	/// Data object of PBL class id 239 (DataEditor.CoreMode.BacktalkMode.Singular in the data description), with the members its generated fill routine T_E1035FC4._1D5C0F6F3 sets.
	/// </summary>
	public class T_79319CFF : BRAROTOR._165972D5F.T_F21F6473
	{
		/// <summary>The backtalk the node plays: its mode object.</summary>
		public _1C948E24B.BacktalkPuzzle backtalk
		{
			get { return modeObject as _1C948E24B.BacktalkPuzzle; }
		}

		/// <summary>True: the backtalk manager leaves the node (SetNextAndExitCurrent, NextNode) when the duel ends.</summary>
		public override bool ShouldExit()
		{
			return true;
		}

		/// <summary>Hands the node to the backtalk manager before dialog mode starts.</summary>
		protected override bool OnEnter()
		{
			T_A6E913D1.Instance.m_backtalkManager.CurrentBTNode = this;
			T_A6E913D1.Instance.m_gameModeManager.SetMode(eGameMode.kDialog);
			return base.OnEnter();
		}

		protected override void _191A4D8E6()
		{
		}
	}
}
