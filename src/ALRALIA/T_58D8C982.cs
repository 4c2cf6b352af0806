using UnityEngine;
using BRAROTOR;

#if UNITY_EDITOR
using UnityEditor;
#endif

namespace ALRALIA
{
	/// <summary>
	/// Marks the end of a timeline sequence
	/// </summary>
	public class T_58D8C982 : T_5CE5BCCD
	{
		#region Constructors
		public override bool evaluateDuringSkip
		{
			get { return false; }
		}


		public override void Started()
		{
			CoreUtils.Logger.Msg("Reached Sequence End Marker");
			
			var sequence = mode as T_58A5E6E2;
			if (sequence != null && sequence.isContinuous == true)
			{
				var continuous_timeline = T_14474339.continuousTimeline;
				if(continuous_timeline != null)
				{
					if(sequence.sequenceContinuousLoopTime >= 0 && sequence.sequenceContinuousLoopTime > sequence.sequenceContinuousEndTime)
					{
						continuous_timeline.m_changeTimeAfterSet = sequence.sequenceContinuousLoopTime;
						// intentionally do a full evaluate now
						BRAROTOR.T_4B84CB26.s_forceFullEvaluateNext = true;
					}
					else if(sequence.sequenceContinuousEndTime >= 0)
					{
						continuous_timeline.m_changeTimeAfterSet = sequence.sequenceContinuousEndTime;
						// intentionally do a full evaluate now
						BRAROTOR.T_4B84CB26.s_forceFullEvaluateNext = true;
					}
					else
					{
						// end the other timeline early, we're the last continuous sequence being played
						continuous_timeline.UpdateSceneTime(continuous_timeline.CurrentTime, TimelineGamePlayState.Stop);
					}
				}
			}
			else
			{
				// Sequence Continues
				var current_child_graph_node = T_A6E913D1.Instance.m_graphManager.CurrentGraphNode as _1C948E24B._14FDF87F1.T_20C23D;
				if(current_child_graph_node == null)
				{
					var timeline = T_14474339.GetTimeline(mode);
					if(timeline.IsMainTimeline() == true)
					{
						if(T_A6E913D1.Instance.m_graphManager.ExitCurrentNode() == false)
						{
							timeline.UpdateSceneTime(timeline.CurrentTime, TimelineGamePlayState.Stop);
						}
					}
				}
				else
				{
					current_child_graph_node.Loop();
				}
			}
			
			base.Started();
		}

		public override void PropertyChanged(string propertyName)
		{
			if (propertyName == "startTime")
			{
				UpdateSequenceEndTime();
			}
			
			base.PropertyChanged(propertyName);
		}
		
		public override void PostCreate()
		{
			base.PostCreate();
			UpdateSequenceEndTime();
		}
		
		private void UpdateSequenceEndTime()
		{
			T_58A5E6E2 sequence = owner.GetAncestorOfType<T_58A5E6E2>();
			if(sequence != null)
				sequence.sequenceEndTime = activeStartTime;
		}
		#endregion


	}
}
