/*
 * Anti-aliasing contract driven by camera hooks, enabled with settings and rendering source into
 * destination.
 */
namespace UnityStandardAssets._12F4575F2
{
	public interface IAntiAliasing
	{
		void OnEnable(T_ED719371 settings);
		void OnDisable();
		void OnPreCull(UnityEngine.Camera camera);
		void OnPostRender(UnityEngine.Camera camera);
		void OnRenderImage(UnityEngine.Camera camera, UnityEngine.RenderTexture source, UnityEngine.RenderTexture destination);
	}
}
