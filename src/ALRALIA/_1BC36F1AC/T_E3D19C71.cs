/*
 * After base initialisation runs, sets a default focal length of 24.
 */
using UnityEngine;

namespace ALRALIA._1BC36F1AC
{
	public class T_E3D19C71 : T_35BF8C49
	{
		private static float s_defaultFocalLength = 24.0f;
		
		// called once on init
		public override void InitValues()
		{
			base.InitValues();
			focalLength = s_defaultFocalLength;
		}
	}
}
