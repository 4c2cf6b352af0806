using UnityEngine;
using BRAROTOR;
using BRAROTOR._165972D5F;

namespace ALRALIA
{
	/// <summary>
	/// Marks the end point for a continuous timeline of a node, being a continous dialog/codec node.
	/// The end point of the dialog begins a dialog node as the next node in the graph. This might be repeated multiple times
	/// during play.
	/// </summary>
	public class T_75B4074B : T_5CE5BCCD
	{
		#region Constructors
		public override bool evaluateDuringSkip
		{
			get { return false; }
		}

		public override void Started()
		{
			CoreUtils.Logger.Msg("Reached Sequence Continuous End Marker");

			// Only the main timeline moves the graph on. The full evaluate is always forced, even
			// when nothing else happens.
			var timeline = T_14474339.GetTimeline(mode);
			if(timeline.IsMainTimeline() == true && TryBeginContinuous(timeline) == true)
			{
				T_A6E913D1.Instance.m_graphManager.ExitCurrentNode();
			}

			// Intentionally call the entire evaluate this update
			base.Started();
			// Set after base.Started so the next update evaluates everything.
			BRAROTOR.T_4B84CB26.s_forceFullEvaluateNext = true;
		}

		public override void PostCreate()
		{
			base.PostCreate();
			// Stores this marker's time on the owning sequence, and does so again whenever
			// startTime changes.
			UpdateSequenceContinuousEndTime();
		}

		public override void PropertyChanged(string propertyName)
		{
			if (propertyName == "startTime")
			{
				UpdateSequenceContinuousEndTime();
			}

			base.PropertyChanged(propertyName);
		}

		private void UpdateSequenceContinuousEndTime()
		{
			var sequence = mode as T_58A5E6E2;
			if (sequence != null)
				sequence.sequenceContinuousEndTime = activeStartTime;
		}

		/// <summary>
		/// Returns true for any non-continuous sequence, even when no dialog node follows, so the
		/// graph node is still exited.
		/// </summary>
		bool TryBeginContinuous(T_156BDACC timeline)
		{
			// Only non-continuous sequences may begin the continuous part
			var sequence = mode as T_58A5E6E2;
			if (sequence != null && sequence.isContinuous == false)
			{
				// Skip over nodes that we shouldn't be going into anyway
				BRAROTOR._165972D5F.T_F21F6473 next_node = T_A6E913D1.Instance.m_graphManager.CurrentGraphNode.GetNext(false);
				// Nodes that report SkipNode are passed over to find the real next node.
				while(next_node != null && next_node.SkipNode() == true)
				{
					next_node = next_node.GetNext(false);
				}

				// We should end up at the next dialog node
				if(next_node != null && next_node is ALRALIA._14FDF87F1.T_74A043F9)
				{
					sequence.BeginContinuous();
				}
				else
				{
					CoreUtils.Logger.ErrorMsg("Continuous Out Point Detected when no following dialog graph object was detected!");
				}

				return true;
			}

			return false;
		}
		#endregion


	}
}
