using BRAROTOR;

namespace ALRALIA
{
	/// <summary>
	/// Marks the loop point of a continuous timeline of a node, being a continuous dialog/codec node.
	/// </summary>
	public class T_96B348F7 : T_5CE5BCCD
	{
		#region Constructors

		public override void PostCreate()
		{
			base.PostCreate();
			UpdateSequenceContinuousLoopTime();
		}

		public override void PropertyChanged(string propertyName)
		{
			if (propertyName == "startTime")
			{
				UpdateSequenceContinuousLoopTime();
			}

			base.PropertyChanged(propertyName);
		}

		/// <summary>
		/// The loop time is only recorded here. The end marker compares it with the continuous end
		/// time to decide whether to loop.
		/// </summary>
		private void UpdateSequenceContinuousLoopTime()
		{
			var sequence = mode as T_58A5E6E2;
			if(sequence != null)
				sequence.sequenceContinuousLoopTime = activeStartTime;
		}
		#endregion


	}
}
