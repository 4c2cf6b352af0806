using UnityEngine;

/// <summary>
/// Keeps this object facing the same way as the UI 3D camera.
/// </summary>
public class UI_Rotate_To_Camera : MonoBehaviour
{
	/// <summary>
	/// Needs UI_Anchor_Helper.s_ui3DCamera to be set before the first frame.
	/// </summary>
	public void Update ()
	{
    //Copy the camera's rotation so always facing it.
		transform.rotation = UI_Anchor_Helper.s_ui3DCamera.transform.rotation;
	}
}
