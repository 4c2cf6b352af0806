/*
 * A cutscene node that keeps its BacktalkSequence in the base modeObject. When entered, it
 * registers itself as the backtalk manager's current node and switches the game mode to dialog
 * before running the base entry.
 */
using UnityEngine;

namespace Cutscenes.Nodes
{
	public class BacktalkCutscene : BRAROTOR._165972D5F.T_F21F6473
	{
		[NodeGraph.Exposed]
		[NodeGraph.Serialized]
		public BacktalkSequence backtalk
		{
			get
			{
				// Returns null when modeObject holds anything other than a BacktalkSequence.
				return base.modeObject as BacktalkSequence;
			}
			set
			{
				base.modeObject = value;
			}
		}

		[NodeGraph.Exposed]
		[NodeGraph.Serialized]
		public BacktalkEndNode backtalkEnd { get; set; }

		public override bool ShouldExit()
		{
			return true;
		}

		protected override bool OnEnter()
		{
			GameBaseManager.Instance.m_backtalkManager.CurrentBTNode = this;
			GameBaseManager.Instance.m_gameModeManager.SetMode(eGameMode.kDialog);
			return base.OnEnter();
		}

		protected override void _191A4D8E6()
		{
		}
	}
}
