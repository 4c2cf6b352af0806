/*
 * Runs the camera's rendered image through m_material as a full-screen pass every frame.
 */
using UnityEngine;


[RequireComponent (typeof(Camera))]
public class T_8685BA8F : MonoBehaviour
{
    public Material m_material;


	void OnRenderImage ( RenderTexture source, RenderTexture destination) {
		Graphics.Blit ( source, destination, m_material);
	}
}
