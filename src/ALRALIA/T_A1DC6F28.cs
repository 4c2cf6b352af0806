using UnityEngine;
using ALRALIA;
using BRAROTOR;
using ALDELIX;

namespace ALRALIA
{
	/// <summary>
	/// Emotion pose animation.
	/// </summary>
	public class T_A1DC6F28 : T_E1C2C083
	{
		/// <summary>
		/// Holds only the pose animation. The owning emotion set assigns its project after load.
		/// </summary>
		public T_A1DC6F28()
		{
		}
		
		/// <summary>
		/// The animation to play (for body/pose animations).
		/// </summary>
		/// <value>The pose animation.</value>
		[T_F7663028]
		public T_8F32748D poseAnim { get; set; }
	}
}
