namespace _1C948E24B._14FDF87F1
{
	/// <summary>
	/// Data object of PBL class id 237 (DataEditor.CoreMode.BacktalkMode.Reference in the data description), with the members its generated fill routine T_E1035FC4.ReadObject_ClassDataEditor_CoreMode_BacktalkMode_Reference sets.
	/// </summary>
	public class T_4A9FCA5A : BRAROTOR._165972D5F.T_F21F6473
	{
		public _1C948E24B.BacktalkPuzzle backtalk { get; set; }
		/// <summary>Whether the backtalk that led here was won (set by the backtalk manager).</summary>
		public bool m_succeeded;

		/// <summary>Reaching the end of a backtalk ends the duel.</summary>
		protected override bool OnEnter()
		{
			EndDuel();
			return base.OnEnter();
		}

		/// <summary>A skipped end still ends the duel, or it would be taken up again after the skip.</summary>
		public override void OnNodeSkipped()
		{
			EndDuel();
		}

		/// <summary>
		/// A duel still undecided here (short of its points, not yet lost) ends as the manager ends one, lost:
		/// counted and logged, its result set on this end; an end already current is not queued again.
		/// </summary>
		private void EndDuel()
		{
			BacktalkManager backtalk = T_A6E913D1.Instance.m_backtalkManager;
			if (backtalk.BacktalkRunning)
			{
				backtalk.BacktalkEnded(false);
				if (T_A6E913D1.Instance.m_graphManager.CurrentGraphNode == this && T_A6E913D1.Instance.m_graphManager.NextNode == this)
				{
					T_A6E913D1.Instance.m_graphManager.NextNode = null;
				}
			}
			backtalk.CurrentBTNode = null;
		}

		/// <summary>The end of a backtalk holds nothing: the node is left at once, by its connections.</summary>
		public override bool ShouldExit()
		{
			return true;
		}

		/// <summary>
		/// A won backtalk leaves by the connections in their order; a lost one by its last
		/// connection (the failure branch).
		/// </summary>
		public override BRAROTOR._165972D5F.T_F21F6473 GetNext(bool consumeConditional)
		{
			if (!m_succeeded && outputConnections != null && outputConnections.Count > 1)
			{
				return outputConnections[outputConnections.Count - 1].to;
			}
			return base.GetNext(consumeConditional);
		}

		protected override void _191A4D8E6()
		{
		}
	}
}
