using UnityEngine;
using ALDELIX;

namespace ALRALIA
{
	/// <summary>
	/// The Emotion Set describes the entity's current emotion set such as sad,
	/// fearful, or happy.  This is typically the view for an emotion set driven by an attached feather set.
	/// </summary>
	public class T_2DF7735C : T_E1C2C083
	{
		public T_2DF7735C()
		{
		}

		/// <summary>
		/// The set of animations that pertain to any/all emotion changes (activating/deactivating) emotions
		/// on the character.
		/// </summary>
		public T_A1DC6F28[] poseAnimations { get; set; }
		
		/// <summary>
		/// Builds a multi-line summary: the animation count, then one tab-indented clip name per
		/// pose. A null array reports 0.
		/// </summary>
		public override string ToString()
		{
			string ret = "EmotionSet";
			
			ret += " - num animations: ";
			if (poseAnimations == null)
				ret += "0\n";
			else {
				ret += poseAnimations.Length.ToString() + "\n";
				
				foreach (T_A1DC6F28 pose in poseAnimations) {
					ret += "\tname: " + pose.poseAnim.clipName + "\n";
				}
			}
			
			return ret;
		}
		
		/// <summary>
		/// Base first, then each pose animation receives this set's owning project so they all
		/// resolve against the same one.
		/// </summary>
		public override void PostLoadLate()
		{
			base.PostLoadLate();
			
			if (poseAnimations != null && poseAnimations.Length > 0) {
				for (int ii = 0; ii < poseAnimations.Length; ++ii) {
					poseAnimations[ii].m_owningProject = this.m_owningProject;
				}
			}
		}
	}
}
