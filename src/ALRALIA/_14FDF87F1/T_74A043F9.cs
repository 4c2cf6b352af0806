namespace ALRALIA._14FDF87F1
{
	/// <summary>
	/// Data object of PBL class id 125, with the members its generated fill routine T_E1035FC4._1826B80C7 sets.
	/// </summary>
	public class T_74A043F9 : BRAROTOR._165972D5F.T_F21F6473
	{
		/// <summary>The choice picked in the choice window (T_A35DE5E1.ChoiceButtonPressed).</summary>
		public ALRALIA.T_5B75ACD9 m_choiceMade;
		/// <summary>Set when no choice could be shown, so the node leaves through the fallback.</summary>
		public bool m_useFallbackExit;

		/// <summary>The choices of the node: its mode object.</summary>
		public ALRALIA.T_A6A72625 dialogChoice
		{
			get { return modeObject as ALRALIA.T_A6A72625; }
		}

		public bool autoComplete
		{
			get { return dialogChoice != null && dialogChoice.autoComplete; }
		}

		/// <summary>
		/// Switches to dialog, which lays the node's choices out in the dialog window, as the backtalk
		/// node does. In a backtalk the node is jumped to once the player has picked one of its
		/// choices (BacktalkManager.Interrupt): that pick is the choice made.
		/// </summary>
		protected override bool OnEnter()
		{
			m_choiceMade = null;
			ALRALIA.T_5B75ACD9 btChoice = T_A6E913D1.Instance.m_backtalkManager.m_choice;
			if (T_A6E913D1.Instance.m_backtalkManager.InBacktalk && btChoice != null && dialogChoice != null && dialogChoice.m_choices.Contains(btChoice))
			{
				m_choiceMade = btChoice;
			}
			m_useFallbackExit = false;
			T_A6E913D1.Instance.m_gameModeManager.SetMode(eGameMode.kDialog);
			return base.OnEnter();
		}

		/// <summary>The node is left once a choice is made or the fallback is to be taken.</summary>
		public override bool ShouldExit()
		{
			return m_choiceMade != null || m_useFallbackExit;
		}

		protected override void _191A4D8E6()
		{
		}

		/// <summary>
		/// The fallback graph object when the fallback is taken, else the graph object of the choice
		/// made, else the node's connections.
		/// </summary>
		public override BRAROTOR._165972D5F.T_F21F6473 GetNext(bool consumeConditional)
		{
			if (m_useFallbackExit && dialogChoice != null && dialogChoice.fallbackGraphObject != null)
			{
				return dialogChoice.fallbackGraphObject;
			}

			if (m_choiceMade != null && m_choiceMade.graphObject != null)
			{
				return m_choiceMade.graphObject;
			}

			return base.GetNext(consumeConditional);
		}
	}
}
