/*
 * Base for camera image effects: Start disables the component when image effects or the shader are
 * unsupported, material is built from the shader on first access, and OnDisable destroys it.
 */
using UnityEngine;

namespace UnityStandardAssets.ImageEffects{
	[UnityEngine.AddComponentMenu("")]
	[UnityEngine.RequireComponent(typeof(UnityEngine.Camera))]
	public class ImageEffectBase:UnityEngine.MonoBehaviour {
		public UnityEngine.Shader shader;
		private UnityEngine.Material m_Material;

		protected virtual void Start () {
			if (!UnityEngine.SystemInfo.supportsImageEffects){
				base.enabled = false;
				return;
			}
			if (!shader || !shader.isSupported) base.enabled = false;
		}
		
		protected UnityEngine.Material material {
			get {
				if (m_Material == null) {
					m_Material = new UnityEngine.Material(shader);
					// Hidden and never saved with the scene.
					m_Material.hideFlags = UnityEngine.HideFlags.HideAndDontSave;
				}
				return m_Material;
			}
		}

		protected virtual void OnDisable() {
			if(m_Material) {
				UnityEngine.Object.DestroyImmediate( m_Material );
			}
		}
	}
}
