using UnityEngine;
using BRAROTOR;

#if UNITY_EDITOR
using UnityEditor;
#endif


namespace ALRALIA
{
	/// <summary>
	/// Marks the start of a new timeline sequence
	/// </summary>
	public class T_687B366D : T_5CE5BCCD
	{
		#region Constructors
		
		public override void PropertyChanged(string propertyName)
		{
			if (propertyName == "startTime")
			{
				UpdateSequenceStartTime();
			}
			
			base.PropertyChanged(propertyName);
		}
		
		public override void PostCreate()
		{
			base.PostCreate();
			UpdateSequenceStartTime();
		}
		
		private void UpdateSequenceStartTime()
		{
			T_58A5E6E2 sequence = owner.GetAncestorOfType<T_58A5E6E2>();
			if(sequence != null)
				sequence.sequenceStartTime = activeStartTime;
		}

		#endregion


	}
}
