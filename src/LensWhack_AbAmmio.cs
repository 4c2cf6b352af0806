/*
 * Runs as a camera image effect that, on each render, builds its material from m_shader and blits
 * the frame through it. Before the blit the material receives the camera's view and inverse
 * view-projection matrices, the camera forward direction, a tint, two cubemaps, packed lens
 * parameters and two sets of light-source stroke values. SetUniforms and KaijuLensRampAddSettings
 * both write into m_material, so they run only after CheckResources has returned true. Two
 * inspector colors are reshaped before upload rather than sent as entered. The material is
 * destroyed on disable and rebuilt on the next render.
 */
using UnityEngine;
using UnityStandardAssets.ImageEffects;

[ExecuteInEditMode]
[RequireComponent(typeof(Camera))]
public class LensWhack_AbAmmio : PostEffectsBase
{
    public Shader m_shader = null;

    public Cubemap m_lensWhackCubemap;
    public Cubemap m_lwEnvCubemap;

    Camera m_auxCamera;
    public Material m_material;

    public Color m_lwTintColor = new Color(0.9f, 0.0f, 0.0f, 0.57f);

    public Vector3 m_lwRaotateEnv = Vector3.zero;
    public float m_lwEnvBlur = 8.0f;
    public float m_lwMaskBlur = 0.2f;
    public float m_lwEnvMultiply = 0.1f;
    public float m_lwMaskAdd = 0.4f;

    public Vector4 m_DNEColorStrokesLightSrcPos0 = new Vector4(0.0f, 1.6f, 0.8f);
    public Vector4 m_DNEColorStrokesLightSrcSize0 = new Vector4(3.0f, 3.0f);
    public Color m_DNEColorStrokesLightSrcColor0 = (Vector4)new Vector4(1.0f, 0.6f, 0.45f, 0.01f);
    
    public Vector4 m_DNEColorStrokesLightSrcPos1 = new Vector4(0.0f, -1.0f, 0.4f);
    public Vector4 m_DNEColorStrokesLightSrcSize1 = new Vector4(3.0f, 1.5f, 0f, 0f);
    public Color m_DNEColorStrokesLightSrcColor1 = (Vector4)new Vector4(0.02f, 0.02f, 0.09f, -0.005f);
    public Vector4 m_DNEColorStrokesBackBlendDistances = new Vector4(0.01f, 0.04f, 0f, 0f);


    public override bool CheckResources()
    {
        m_material = CheckShaderAndCreateMaterial(m_shader, m_material);

        if (m_material == null)
        {
            return false;
        }

        // SetUniforms reads m_auxCamera, and every path that returns true passes through this
        // assignment first.
        if (m_auxCamera == null)
        {
            m_auxCamera = GetComponent<Camera>();
        }

        // As in the other effects, the result depends only on isSupported; missing 3D texture
        // support only reports.
        if ( !isSupported || !SystemInfo.supports3DTextures)
        {
            ReportAutoDisable();
        }

        return isSupported;
    }

    void OnDisable()
    {
        if (m_material)
        {
            DestroyImmediate(m_material);

            m_material = null;
        }
    }
    void OnDestroy()
    {
    }

    /// <summary>
    /// Sends the light-source strokes with reshaped colors: color 0 has RGB multiplied by 16, so
    /// the default (1, 0.6, 0.45, 0.01) becomes (16, 9.6, 7.2, 0.01). Color 1 has 1 subtracted from
    /// RGB, so (0.02, 0.02, 0.09, -0.005) becomes (-0.98, -0.98, -0.91, -0.005). Alpha passes
    /// through unchanged in both.
    /// </summary>
    void KaijuLensRampAddSettings()
    {
        float multiplier = 16;
        Vector4 DNEColorStrokesLightSrcColor0 = new Vector4(m_DNEColorStrokesLightSrcColor0.r * multiplier, m_DNEColorStrokesLightSrcColor0.g * multiplier, m_DNEColorStrokesLightSrcColor0.b * multiplier, m_DNEColorStrokesLightSrcColor0.a);
        Vector4 DNEColorStrokesLightSrcColor1 = new Vector4(m_DNEColorStrokesLightSrcColor1.r-1.0f, m_DNEColorStrokesLightSrcColor1.g - 1.0f, m_DNEColorStrokesLightSrcColor1.b - 1.0f, m_DNEColorStrokesLightSrcColor1.a);

        // The scale is fixed at (1, 1) and the bias at zero.
        m_material.SetVector("UVScaleBias", new Vector4(1.0f, 1.0f , 0.0f, 0.0f));
        m_material.SetVector("DNEColorStrokesLightSrcPos0", m_DNEColorStrokesLightSrcPos0);
        m_material.SetVector("DNEColorStrokesLightSrcSize0", m_DNEColorStrokesLightSrcSize0);
        m_material.SetVector("DNEColorStrokesLightSrcColor0", DNEColorStrokesLightSrcColor0);

        m_material.SetVector("DNEColorStrokesLightSrcPos1", m_DNEColorStrokesLightSrcPos1);
        m_material.SetVector("DNEColorStrokesLightSrcSize1", m_DNEColorStrokesLightSrcSize1);
        m_material.SetVector("DNEColorStrokesLightSrcColor1", DNEColorStrokesLightSrcColor1);
        m_material.SetVector("DNEColorStrokesBackBlendDistances", m_DNEColorStrokesBackBlendDistances);
    }

    void SetUniforms()
    {
        
        Quaternion q = Quaternion.Euler(m_lwRaotateEnv.x, m_lwRaotateEnv.y , m_lwRaotateEnv.z);
        Matrix4x4 rotateMat = Matrix4x4.TRS(Vector3.zero, q, Vector3.one);

        rotateMat = m_auxCamera.worldToCameraMatrix;
        rotateMat.SetRow(3, new Vector4(0, 0, 0, 1));
        m_material.SetMatrix("_RotateEnvMatrix", rotateMat);


        // Inverting projection times view gives a matrix that takes this camera's clip-space
        // positions back to world space.
        Matrix4x4 RotateDiskMatrix = m_auxCamera.projectionMatrix * m_auxCamera.worldToCameraMatrix;
        RotateDiskMatrix = RotateDiskMatrix.inverse;

        m_material.SetMatrix("_InvViewProjectionMatrix", RotateDiskMatrix);


        // The vector is the camera forward with y and z swapped, and w is 0 from the Vector3
        // conversion; a forward of (0, 0, 1) is sent as (0, 1, 0, 0).
        Vector4 RadialCenter = GetComponent<Camera>().transform.forward;
        RadialCenter.y = GetComponent<Camera>().transform.forward.z;
        RadialCenter.z = GetComponent<Camera>().transform.forward.y;
  
        m_material.SetVector("_CenterDir", RadialCenter);

        m_material.SetColor("_LensTintColor", m_lwTintColor);

        m_material.SetTexture("_whackCube", m_lensWhackCubemap);
        m_material.SetTexture("_envCube", m_lwEnvCubemap);

        // With the defaults this packs (8, 0.2, 0.1, 0.4): environment blur, mask blur,
        // environment multiply, mask add.
        Vector4 tempVar = new Vector4(m_lwEnvBlur, m_lwMaskBlur, m_lwEnvMultiply, m_lwMaskAdd);
        m_material.SetVector("_LensParams", tempVar);
    }

    void OnRenderImage(RenderTexture source, RenderTexture destination)
    {
        if (CheckResources() == false )
        {
            Graphics.Blit(source, destination);
            return;
        }

        // Both setters run every frame, so inspector changes show up on the next render.
        SetUniforms();
        KaijuLensRampAddSettings();

        Graphics.Blit(source, destination, m_material);
        
    }
}
