using BRAROTOR;
using ALDELIX;
using UnityEngine;

namespace ALRALIA
{
	public class T_F24F8B5F : T_82A838F2
	{
		/// <summary>
		/// The reference to the animation track if any exists.
		/// </summary>
		/// <value>The animation track.</value>
		public T_760B8346 AnimationTrack { get; set; }

		/// <summary>
		/// This scratch buffer is shared by every instance. Row 0 holds the current frame and row 1
		/// the next, and there are 50 columns per row. A viseme index or buffer length above 50
		/// runs past it.
		/// </summary>
		private static float[,] s_frameWeights = new float[2, 50]; // used below to avoid garbage
		
		/// <summary>
		/// Asks the dialog for current viseme weights for a given time.
		/// This code is by-design not thread safe so no one else acceesses the scratch buffer.  As such
		/// the calculation must always be done on one thread and the time should be buffered.  Derived
		/// classes should call this code to populate a buffer and then apply against their own locks.
		/// </summary>
		/// <param name="visemeWeights">A buffer of the number visemes for the character.</param>
		public void GetVisemeWeights(float time, float startTime, float intensity, float[] visemeWeights)
		{
			// With no track, visemeWeights is left exactly as the caller passed it in.
			if (AnimationTrack != null) {
				// clear our buffer
				for (int n = 0; n < visemeWeights.Length; ++n) {
					s_frameWeights[0, n] = 0;
					s_frameWeights[1, n] = 0;
				}
				
				// find out where we are in that frame
				int currentFrameIndex, nextFrameIndex;
				float blend;
				AnimationTrack.GetInterpFrames(time - startTime, out currentFrameIndex, out nextFrameIndex, out blend);
				
				// we got the perfect frame
				if (currentFrameIndex >= 0) {
					T_E6DC38C8 currentFrame = AnimationTrack.Frames[currentFrameIndex];
					
					for (int ii = 0; ii < currentFrame.Elements.Count; ++ii) {
						T_7F406960 element = currentFrame.Elements[ii];
						s_frameWeights[0, element.VisemeIndex] = element.Weight;
					}
				}
				
				// blend with the next frame
				if (nextFrameIndex >= 0) {
					T_E6DC38C8 nextFrame = AnimationTrack.Frames[nextFrameIndex];
					
					for (int ii = 0; ii < nextFrame.Elements.Count; ++ii) {
						T_7F406960 element = nextFrame.Elements[ii];
						s_frameWeights[1, element.VisemeIndex] = element.Weight;
					}
				}
				
				// populate the viseme values
				for (int n = 0; n < visemeWeights.Length; ++n) {
					// For example, a current weight of 0.8, a next weight of 0.2, blend 0.25 and
					// intensity 0.5 give (0.8 + (0.2 - 0.8) * 0.25) * 0.5 = 0.325.
					visemeWeights[n] = Mathf.Lerp(s_frameWeights[0, n], s_frameWeights[1, n], blend) * intensity;
				}
			}
		}
	}
}
