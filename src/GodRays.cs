/*
 * Runs as a camera image effect that passes the rendered frame through a material built from
 * m_shader. On each render, CheckResources creates that material if needed and SetUniforms gives
 * it the camera's world-space far-plane corner directions, the camera position, a sun position, a
 * light color and a depth. If the material cannot be made, the frame is copied through unchanged.
 * OnDisable destroys the material, so the next render after re-enabling builds a new one.
 */
using System;
using UnityEngine;
using UnityStandardAssets.ImageEffects;

[ExecuteInEditMode]
[RequireComponent(typeof(Camera))]
public class GodRays : PostEffectsBase
{
    public Shader m_shader = null;
    public Transform m_sunPosition = null;
    Camera m_auxCamera;

    public Material m_material;

    public Color m_lightColor = new Color(0.9f, 0.0f, 0.0f, 0.0f);
    [Range(0, 1)]
    public float m_lightDepth = 0.1f;

    public override bool CheckResources()
    {
        m_material = CheckShaderAndCreateMaterial(m_shader, m_material);

        if (m_material == null)
        {
            return false;
        }

        if (m_auxCamera == null)
        {
            m_auxCamera = GetComponent<Camera>();
        }

        // The return value depends only on isSupported; missing 3D texture support only triggers
        // the report.
        if (!isSupported || !SystemInfo.supports3DTextures)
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

    void SetUniforms(Material materialToSetUniforms)
    {
        Camera cam = this.GetComponent<Camera>();
        Transform camtr = cam.transform;

        Vector3[] frustumCorners = new Vector3[4];

        // The corners are for the full viewport at the far clip plane, in camera space.
        // TransformVector turns them into world-space directions without adding the camera
        // position, which is sent separately as _CameraWS.
        cam.CalculateFrustumCorners(new Rect(0.0f, 0.0f, 1.0f, 1.0f), cam.farClipPlane, cam.stereoActiveEye, frustumCorners);
        Vector3 bottomLeft = camtr.TransformVector(frustumCorners[0]);
        Vector3 topLeft = camtr.TransformVector(frustumCorners[1]);
        Vector3 bottomRight = camtr.TransformVector(frustumCorners[2]);
        Vector3 topRight = camtr.TransformVector(frustumCorners[3]);

        Matrix4x4 FrustumCornersWS = Matrix4x4.identity;
        // Rows 0 to 3 hold frustumCorners[0], [3], [1] and [2] in that order, and the shader reads
        // the matrix by that row order.
        FrustumCornersWS.SetRow(0, bottomLeft);
        FrustumCornersWS.SetRow(1, topRight);
        FrustumCornersWS.SetRow(2, topLeft);
        FrustumCornersWS.SetRow(3, bottomRight);

        Vector3 cameraWS = camtr.position;

        materialToSetUniforms.SetMatrix("_FrustumCornersWS", FrustumCornersWS);
        materialToSetUniforms.SetVector("_CameraWS", cameraWS);

        // Without a sun transform the sun is placed at the world origin.
        if (m_sunPosition != null)
        {
            materialToSetUniforms.SetVector("_SunWS", m_sunPosition.transform.position);
        }
        else
        {
            materialToSetUniforms.SetVector("_SunWS", Vector3.zero);
        }

        materialToSetUniforms.SetColor("_LightColor", m_lightColor);
        materialToSetUniforms.SetFloat("_LightDepth", m_lightDepth);
    }

    void OnRenderImage(RenderTexture source, RenderTexture destination)
    {
        if (CheckResources() == false)
        {
            Graphics.Blit(source, destination);
            return;
        }

        SetUniforms(m_material);

        Graphics.Blit(source, destination, m_material);
    }
}
