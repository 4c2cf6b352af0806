/*
 * After the base defaults, this camera turns orthographic, locks to top-down and moves to a shared
 * static position.
 */
using UnityEngine;

namespace ALRALIA._1BC36F1AC
{
	public class T_524DBAE5 : T_E3D19C71
	{
		#region top-down block camera
		
		public static Vector3 s_blockPosition = new Vector3(0.0f, 30.0f, 0.0f);
		
		public float cullplaneY { get; set; }
		
		public override void InitValues()
		{
			base.InitValues();

			orthographic = true;
			lockedToTopDown = true;
			
			localPosition = s_blockPosition;
			// It looks straight down, with +Z as screen up.
			localRotation = Quaternion.LookRotation( -Vector3.up, Vector3.forward );
		}
		
		public override void PropertyChanged( string property )
		{
			base.PropertyChanged( property );
		}
		#endregion
	}
}
