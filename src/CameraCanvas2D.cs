/*
 * Places the object like CameraBinding2D and also turns it to match the main camera's rotation.
 */
using UnityEngine;

public class CameraCanvas2D : CameraBinding2D
{
	public CameraCanvas2D()
	{
	}
	
	public override void Start()
    {
		base.Start();
	}
	
	public override void UpdateDisplay()
	{
		base.UpdateDisplay();

		// Uses Camera.main rather than m_camera, so the rotation always follows the main camera.
		transform.rotation = Camera.main.transform.rotation;
	}
}
