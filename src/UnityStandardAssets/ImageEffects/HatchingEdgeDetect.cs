/*
 * A camera post-process that runs one pass of an edge-detect material over the rendered image.
 * Textures given to SetTextures are cached in fields and bound again on every frame in
 * OnRenderImage, together with the view matrix, sensitivity, jitter and hatch scale. SetActivePass
 * picks which shader pass the blit uses. CheckResources builds the material from the shader on
 * first use, and while no material can be made the image is copied through unchanged.
 */
using UnityEngine;

namespace UnityStandardAssets.ImageEffects
{
	[RequireComponent(typeof(Camera))]
	[ExecuteInEditMode]
	public class HatchingEdgeDetect : PostEffectsBase
	{
	    public Shader edgeDetectShader;
		public Material edgeDetectMaterial;
		/// <summary>
		/// Shader pass index handed to Graphics.Blit. SetActivePass stores it with no range check,
		/// so it must name a pass that the material's shader has.
		/// </summary>
		int m_activePass = 0;
		Texture2D m_hashTexture;
		Texture2D m_noiseTexture;
		Texture2D m_outlineNoiseTexture;
		
		public float sensitivityNormals = 1.0f;
		
		public float m_outlineJitter = 1.8f;
		
		[HideInInspector]
		public Vector2 m_hatchScale = Vector2.one;
				
		/// <summary>
		/// Only caches the three textures, since OnRenderImage binds them itself on each frame.
		/// They are pushed to the material at once only when the native call returns zero.
		/// </summary>
		public void SetTextures(Texture2D hashTexture, Texture2D noiseTexture, Texture2D outlineNoiseTexture)
		{
			m_hashTexture = hashTexture;
			m_noiseTexture = noiseTexture;
			m_outlineNoiseTexture = outlineNoiseTexture;
			if(Native.dll.dg.dllf_376_0(203, 1672.6465364120781, 149, edgeDetectMaterial != null, m_activePass, 149, sensitivityNormals, 143, 91, 3841.8f, 4235.346358792185, 12.2f, 3183.8f, 169, -25, edgeDetectMaterial != null, 249, edgeDetectMaterial != null, 3183.8f, 203, 143, -5f, 91, 3183.8f, -5f, m_activePass, 169, 4235.346358792185, 484.54706927175846, 37, 4492.4f, sensitivityNormals, 145, 12.2f, m_outlineJitter, 3183.8f, 169, 203, m_activePass, 145, m_outlineJitter, 3183.8f, 3183.8f, 1672.6465364120781, 44, 4492.4f, 245, 4235.346358792185, 4492.4f, -25, 169, 145, 44, 37, m_outlineJitter, m_activePass, 3841.8f, 169, 44, sensitivityNormals, 245, 91, 37, 3782.4, 3782.4, edgeDetectMaterial != null, 44, 484.54706927175846, 249, 4235.346358792185, 91, sensitivityNormals, 484.54706927175846, 44, 203, 249, edgeDetectMaterial != null, 484.54706927175846, 249, 91) == 0)
			{
				edgeDetectMaterial.SetTexture("_HashTexture", m_hashTexture);
				edgeDetectMaterial.SetTexture("_NoiseTexture", m_noiseTexture);
				edgeDetectMaterial.SetTexture("_OutlineNoiseTexture", m_outlineNoiseTexture);
			}
		}
		
		
		public void SetActivePass(int index)
		{
			m_activePass = index;
		}
	
	    /// <summary>
	    /// Returns true at once when a material already exists and skips the support checks;
	    /// otherwise it creates the material and disables the effect if it is unsupported.
	    /// </summary>
	    public override bool CheckResources () {
	
	    	if(edgeDetectMaterial != null)
	    	{
	    		return true;
	    	}
	    	
	        CheckSupport (true);
	
	        edgeDetectMaterial = CheckShaderAndCreateMaterial (edgeDetectShader, edgeDetectMaterial);  
	
	        if (!isSupported)
	            ReportAutoDisable ();
	        return isSupported;
	    }
	
	    void Start () {
	    }
	       
	    void OnEnable() {
		}
		
		void OnRenderImage (RenderTexture source, RenderTexture destination)
		{
			if (!CheckResources()) {
				Graphics.Blit (source, destination);
				return;
			}
			 
			// The x part is fixed at 1, so a sensitivityNormals of 0.5 sends (1, 0.5, 1, 0.5) as
			// _Sensitivity.
			Vector2 sensitivity = new Vector2(1.0f, sensitivityNormals);
			
			// Camera-to-world is the inverse of the view matrix, hence the shader name
			// _InverseView.
			Matrix4x4 cameraInverseMatrix = GetComponent<Camera>().cameraToWorldMatrix;
	        edgeDetectMaterial.SetMatrix("_InverseView", cameraInverseMatrix);
	
	        edgeDetectMaterial.SetVector("_Sensitivity", new Vector4(sensitivity.x, sensitivity.y, 1.0f, sensitivity.y));
	        edgeDetectMaterial.SetFloat("_SampleDistance", 2.0f);
	        edgeDetectMaterial.SetFloat("_OutlineJitter", m_outlineJitter);
	        
			
       	    edgeDetectMaterial.SetTexture("_HashTexture", m_hashTexture);
       	    edgeDetectMaterial.SetTexture("_NoiseTexture", m_noiseTexture);
       	    edgeDetectMaterial.SetTexture("_OutlineNoiseTexture", m_outlineNoiseTexture);
       	    // Tiles the hash texture, so a scale of (2, 2) repeats it twice along each axis.
       	    edgeDetectMaterial.SetTextureScale("_HashTexture", m_hatchScale);
			
			Graphics.Blit (source, destination, edgeDetectMaterial, m_activePass);
		}
	 
	}
}
