using UnityEngine;
using ALRALIA;
using ALDELIX;

namespace ALRALIA
{
	/// <summary>
	/// The passive status set describes the animation (if applicable) to be played runtime whether or
	/// not the viseme is explicitly being asked to speak.
	/// </summary>
	public class T_42DA86BF : T_E1C2C083
	{
		/// <summary>
		/// Adds no members; the type alone marks a passive status set.
		/// </summary>
		public T_42DA86BF()
		{
		}
	}
}
