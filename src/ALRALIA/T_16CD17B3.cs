using UnityEngine;
using ALRALIA;
using ALDELIX;

namespace ALRALIA
{
	/// <summary>
	/// The proximity status set describes the visible status changes that can exist while speaking to another character.
	/// </summary>
	public class T_16CD17B3 : T_E1C2C083
	{
		/// <summary>
		/// Adds no members; the type alone marks a proximity status set.
		/// </summary>
		public T_16CD17B3()
		{
		}
	}
}
