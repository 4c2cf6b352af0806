/*
 * Every frame, in edit mode as well as play mode, copies a light-ramp texture, three colors and
 * two eye-spec vectors into global shader properties. Start replaces the inspector colors and
 * vectors with fixed values. Update also resets both eye-spec vectors before sending them, so
 * inspector values for those two never reach shaders.
 */
using UnityEngine;

[ExecuteInEditMode]
public class GlobalShaderSettings : MonoBehaviour {
	public Texture2D m_globalLightRamp;

	public Color m_skinSSS = new Color (110.0f/255.0f, 59.0f/255.0f, 54.0f/255.0f);
	public Color m_skinSpec = new Color (96.0f/255.0f, 96.0f/255.0f, 96.0f/255.0f);
	public Color m_hairSpec = new Color (96.0f/255.0f, 96.0f/255.0f, 96.0f/255.0f);

	public Vector3 m_eyeSpecPositionWorld = new Vector3(0, 4, 0);
	public Vector3 m_eyeSpecPositionLocal = new Vector3(8, 0, 3);

	void Start () {
		m_skinSSS    = new Color(1f, 0.454902f, 0.454902f, 18f/255f);
		m_skinSpec   = new Color(7 / 255f, 7 / 255f, 7 / 255f);
		m_hairSpec   = new Color(0f, 0f, 0f);	
		m_eyeSpecPositionWorld = new Vector3(0, 0, 0);
		m_eyeSpecPositionLocal = new Vector3(2, 1, 4);

	}
	
	// Update is called once per frame
	void Update () {
		// With no ramp assigned the global texture is left as it was.
		if (m_globalLightRamp != null)
			Shader.SetGlobalTexture("_OBTELIOGlobalLightRamp", m_globalLightRamp);

		Shader.SetGlobalColor("_OBTELIOSkinSSS", m_skinSSS);
		Shader.SetGlobalColor("_OBTELIOSkinSpec", m_skinSpec);
		Shader.SetGlobalColor("_OBTELIOHairSpec", m_hairSpec);

		m_eyeSpecPositionWorld = new Vector3(0, 0, 0);
		m_eyeSpecPositionLocal = new Vector3(2, 1, 4);
		Shader.SetGlobalVector("_OBTELIOEyeSpecPositionWorld", m_eyeSpecPositionWorld);
		Shader.SetGlobalVector("_OBTELIOEyeSpecPositionLocal", m_eyeSpecPositionLocal);
	
	}
}
