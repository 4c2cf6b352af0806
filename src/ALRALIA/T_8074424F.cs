using UnityEngine;
using BRAROTOR;
using ALDELIX;

namespace ALRALIA
{
	/// <summary>
	/// Wav audio entry.
	/// </summary>
	public class T_8074424F : T_DF4651CC
	{
		/// <summary>
		/// Starts as non-looping, with loopCount at -1 as its default until a caller sets a real
		/// count.
		/// </summary>
		public T_8074424F()
		{
			// use a default
			loopCount = -1;
			looping = false;
		}

		/// <summary>
		/// Reveals this sound is meant to be loaded as a streaming asset.
		/// </summary>
		public bool StreamingAsset { get; set; }
		
		/// <summary>
		/// The wave file that can be loaded.
		/// </summary>
		public T_1FCDEA54 waveFile { get; set; }
		
		/// <summary>
		/// Should this sound loop?
		/// </summary>
		public bool looping { get; set; }
		
		/// <summary>
		/// Number of times to loop if looping == true.
		/// </summary>
		public int loopCount { get; set; }
		
		/// <summary>
		/// Duration in seconds.
		/// </summary>
		public float duration { get; set; }
	}
}
