using UnityEngine;
using BRAROTOR;
using ALDELIX;

namespace ALRALIA
{
	/// <summary>
	/// This status set declares that there will be a speaking track for this character.  Character speaks and lip syncs
	/// using visemes in cooperation with a feathered voice set.
	/// </summary>
	public class T_A12C79C4 : T_E1C2C083
	{
		public T_A12C79C4()
		{
		}

		/// <summary>
		/// The set of explicit visemes (typically in a ring around the characters head) and the associated voice sample recordings
		/// as well as any method of handling dynamic speech.
		/// </summary>
		public T_29D6BE04[] Visemes { get; set; }
		
		/// <summary>
		/// Runs the base step first, then gives each viseme this set's owning project. A null or
		/// empty array is skipped.
		/// </summary>
		public override void PostLoadLate()
		{
			base.PostLoadLate();
			
			if (Visemes != null && Visemes.Length > 0) {
				for (int ii = 0; ii < Visemes.Length; ++ii) {
					Visemes[ii].m_owningProject = this.m_owningProject;
				}
			}
		}
	}
	
	public class T_29D6BE04 : T_78CE2E9C
	{
		public T_29D6BE04()
		{
		}

		/// <summary>
		/// Defaults to 1, so the existing facial feather applies at full effect unless a viseme
		/// lowers it.
		/// </summary>
		private float m_featherSetModifier = 1;
		
		/// <summary>
		/// The animation to do on the face when the viseme is being spoken.
		/// </summary>
		/// <value>The animation.</value>
		[T_F7663028]
		public T_8F32748D Animation { get; set; }
		
		/// <summary>
		/// How much effect should the existing facial feather have on this viseme?
		/// </summary>
		public float featherSetModifier {
			get { return m_featherSetModifier; } set { m_featherSetModifier = value; }
		}
	}
}
