using BRAROTOR;
using ALDELIX;
using UnityEngine;

namespace ALRALIA
{
	/// <summary>
	/// Animation for the character.  Can specify animation clip inline but should probably never do this if selected
	/// as a part of an Animation Set since a single instance will be created.  Reasons for inline animations would be
	/// for a single instance effect used before the Animation Set is loaded (something needs to play to start to entice
	/// the user but the project hasn't loaded yet).
	/// </summary>
	public class T_8F32748D : T_DF4651CC
	{
		public enum RootMotionType
		{
			kNone,
			kZ, // forwards backwards only
			kXZ, // strife/diagonal
			kXYZ, // full 3d
			kZFacing,
			kXZFacing,
			kXYZFacing,
		}
		
		// caches the animation clip loaded/looked up
		private AnimationClip m_clip;
		
		/// <summary>
		/// Defaults to 1.0, so clips play at their own speed until changed.
		/// </summary>
		private float m_animSpeed = 1.0f;
		
		/// <summary>
		/// Name of the animation within the context of the owning asset.  Typically this is a part of an
		/// exported bundle's mecanim set or could be the animation name for an animation stored in the object itself.
		/// </summary>
		/// <value>The name of the clip.</value>
		public string clipName { get; set; }
		
		/// <summary>
		/// Allow us to set a modified percent of the actual animation speed used to timescale the input clip. (1.0 means 
		/// no scaling).
		/// </summary>
		public float AnimSpeed {
			get { return m_animSpeed; }
			set { m_animSpeed = value; }
		}
		
		/// <summary>
		/// Accessor to the specified animation.  Loads from the animAsset if applicable with the intended
		/// use being to set the animation if none is there or to get the clip specified in the animAsset.
		/// </summary>
		/// <value>The animation clip.</value>
		public AnimationClip clip {
			// A clip asset is returned directly and never cached. Otherwise the clip is looked up
			// on the GameObject's Animation component by clipName, then by clipName plus
			// ".stripped", and the result is cached. Once a clip is cached, the asset is not
			// consulted again.
			get {
				if (m_clip == null && animAsset != null && animAsset.m_asset != null) {
					// it could have been set externally
					AnimationClip assetClip = animAsset.m_asset as AnimationClip;
					
					if (assetClip != null)
						return assetClip;
					else {
						// default it if possible
						GameObject assetObject = animAsset.m_asset as GameObject;
						if (assetObject != null && assetObject.GetComponent<Animation>() != null) {
							m_clip = assetObject.GetComponent<Animation>().GetClip(clipName);
							if (m_clip == null)
								m_clip = assetObject.GetComponent<Animation>().GetClip(clipName + ".stripped");
						}
					}
				}
				
				return m_clip;
			}
		}
		
		/// <summary>
		/// Should the entity move?
		/// </summary>
		public RootMotionType rootMotion { get; set; }
		public T_EA18063B rootMotionData { get; set; }
		
		public T_1FCDEA54 animAsset { get; set; }
	}
}
