/*
 * Pins this GameObject to a screen position, given as a pixel offset from a chosen anchor, by
 * converting it to a world point through a camera each time UpdateDisplay runs.
 */
using UnityEngine;

public class CameraBinding2D : CameraBinding
{
	public Camera m_camera;
	
	/// <summary>
	/// Defaults to kCenter, the first enum value.
	/// </summary>
	public ScreenAnchor m_screenAnchor;
	
	public enum ScreenAnchor
	{
		kCenter,
		kTop,
		kTopRight,
		kTopLeft
	}
	
	/// <summary>
	/// x and y are pixel offsets from the anchor; z is passed unchanged to ScreenToWorldPoint as
	/// the distance in front of the camera.
	/// </summary>
	public Vector3 m_screenPos = Vector3.zero;
	
	/// <summary>
	/// Falls back to the main camera only when none was assigned in the inspector.
	/// </summary>
	public override void Start()
	{
        if (m_camera == null)
            m_camera = Camera.main;
	}

	public override void UpdateDisplay()
	{
		base.UpdateDisplay();

		float width = Screen.width;
		float height = Screen.height;
		
		Vector3 newPoint = m_screenPos;
		
		// Offsets are turned into screen pixels from the bottom-left corner. Example at 1920×1080
		// with m_screenPos (100,50,10): kCenter gives (1060,590), kTop gives (1060,1030),
		// kTopRight gives (1820,1030) and kTopLeft gives (100,1030).
		switch(m_screenAnchor)
		{
		case ScreenAnchor.kCenter:
			newPoint.x += width * 0.5f;
			newPoint.y += height * 0.5f;
			break;
		case ScreenAnchor.kTop:
			newPoint.y = height - newPoint.y;
			newPoint.x += width * 0.5f;
			break;
		case ScreenAnchor.kTopRight:
			newPoint.y = height - newPoint.y;
			newPoint.x = width - newPoint.x;
			break;
		case ScreenAnchor.kTopLeft:
			newPoint.y = height - newPoint.y;
			break;
		}
		
		transform.position = m_camera.ScreenToWorldPoint(newPoint);
	}
}
