using UnityEngine;

public partial class T_1928221C
{
	/// <summary>
	/// Ends the objective look's camera: a camera LockCamera locked leaves the shoulder point, looks along the view
	/// it had before and takes input again, and the HUD shows again; depth of field goes off and the field of view
	/// is restored.
	/// </summary>
	private void StopCameraZoom()
	{
		FollowCamera followCamera = T_A6E913D1.Instance.m_followCamera;
		if (s_isCameraLocked && followCamera != null)
		{
			followCamera.UnlockCamera();
			followCamera.AimCamera(m_originalCamForward);
			followCamera.m_isInteractionBlocked = false;
			T_F8FE3E1C.s_hideUI = false;
		}
		s_isCameraLocked = false;
		if (m_postProfileEffects != null)
		{
			m_postProfileEffects.profile.depthOfField.enabled = false;
		}
		if (m_mainCamera != null)
		{
			m_mainCamera.fieldOfView = m_defaultCamFOV;
		}
	}
}
