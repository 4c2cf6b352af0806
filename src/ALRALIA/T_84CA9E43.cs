using UnityEngine;
using BRAROTOR;
using ALDELIX;

namespace ALRALIA
{
	/// <summary>
	/// The Description Set encapsulates the voice files and any animations that may be representative of
	/// a description of a scene, room, or object.  It determines which voice files to play and what feather
	/// set to use.
	/// </summary>
	public class T_84CA9E43 : T_E1C2C083
	{
		/// <summary>
		/// Both references are optional. The feather set must loop for as long as the description
		/// runs, and it drives only the face, not lipsync.
		/// </summary>
		public T_84CA9E43()
		{
		}

		/// <summary>
		/// The neutral animation that should be played on the upper body always while the description is running.
		/// </summary>
		/// <value>The neutral animation.</value>
		[T_F7663028]
		public T_8F32748D neutralAnimation { get; set; }
		
		/// <summary>
		/// The set of feathers that should be performed while the description is running.  Set must loop.
		/// </summary>
		/// <value>The dialog feather set.</value>
		[T_F7663028]
		public T_8A94A29A dialogFeatherSet { get; set; } // only applies to face, not lipsync
	}
}
