/*
 * Drives an objective-reminder view for the player character. Holding the check-objective input
 * plays an objective-look animation, blocks other input, and zooms the camera over the shoulder.
 * Meanwhile a reminder display shows the current objective, rendered into a texture. Update polls
 * the input every frame and passes it to HandleCameraZoom, which either starts the zoom-in
 * coroutine, starts the fade-out coroutine, or releases a locked camera. Update also tracks the
 * enter animation's progress, which the zoom-in coroutine waits on before locking the camera.
 */
using UnityEngine;
using System.Collections;

public partial class T_1928221C : MonoBehaviour
{
	public T_C3DD66D9 charController;
	public T_81803C2C m_reminderDisplay;
	private const float ObjectiveReminderDisplayAlpha = 0.5f;
	private const float ObjectiveReminderDisplayDefaultFadeTime = 1f;
	private const string ObjectiveKey = "GLOBAL_ZEN_MIXTAPE_OBJECTIVE";
	private RenderTexture m_textToTexture;
	public Transform mainCamTrans;
	public Transform shoulderCamTrans;
	private Vector3 m_originalCamForward;
	private Camera m_mainCamera;
	private float m_defaultCamFOV;
	private int m_objTextFrames;
	/// <summary>
	/// Normalized playback time (0 to 1) of the objective-look enter animation, written by Update;
	/// it is zero whenever that animation is not playing.
	/// </summary>
	private float m_followCamAnimState;
	/// <summary>
	/// Static, so all instances share one lock state; it is set from the follow camera's point-lock
	/// flag in LockCamera and reset in Start.
	/// </summary>
	private static bool s_isCameraLocked;
	private UnityEngine.PostProcessing.PostProcessingBehaviour m_postProfileEffects;

    public static bool IsCameraLocked()
    {
        return s_isCameraLocked;
    }

    /// <summary>
    /// Handle of the running zoom coroutine, so that starting a new one can stop the old one first.
    /// </summary>
    private Coroutine m_zoomCoroutine;
	private float m_objectiveReminderDisplayFadeTime = 1f;

	const float FocalLength = 120f;
	const float Aperture = 3.696f;
	const float FocalDistance = 1f;

	private string m_prevObjText = string.Empty;

	void Start()
	{
		if (T_A6E913D1.Instance != null)
		{
			// Keeps the reminder texture current whenever the objective changes; the handler is
			// removed again in OnDestroy.
			T_A6E913D1.Instance.m_gameStateManager.OnObjectiveChange += SetObjectiveText;
		}
		if (mainCamTrans == null)
		{
			mainCamTrans = T_34182F31.main.transform;
		}
		if (charController == null)
		{
			charController = GetComponent<T_C3DD66D9>();
		}
		if (mainCamTrans != null)
		{
			m_mainCamera = mainCamTrans.GetComponent<Camera>();
		}
		if (m_mainCamera != null)
		{
			m_defaultCamFOV = m_mainCamera.fieldOfView;
		}
		if (m_reminderDisplay == null)
		{
			m_reminderDisplay = GetComponent<T_81803C2C>();
		}
		if (shoulderCamTrans == null)
		{
			shoulderCamTrans = base.transform.Find("ShoulderCam");
		}
		// Fallback when no ShoulderCam child exists: an empty child at a fixed local pose serves
		// as the over-the-shoulder camera point.
		if (shoulderCamTrans == null)
		{
			GameObject emptyGO = new GameObject();
			shoulderCamTrans = emptyGO.transform;
			shoulderCamTrans.SetParent(base.transform);
			shoulderCamTrans.localPosition = new Vector3(0.5379982f, 1.645f, -0.2383408f);
			shoulderCamTrans.localRotation = Quaternion.Euler(new Vector3(11.09181f, -56.78552f, -0.2087097f));
			shoulderCamTrans.localScale = Vector3.one;
		}
		m_postProfileEffects = mainCamTrans.GetComponent<UnityEngine.PostProcessing.PostProcessingBehaviour>();
		if (m_reminderDisplay != null)
		{
			m_reminderDisplay.SetAlpha(ObjectiveReminderDisplayAlpha);
		}
		// The reminder starts half transparent with the camera unlocked, and the first text
		// capture happens here rather than waiting for an objective change.
		m_objTextFrames = 0;
		s_isCameraLocked = false;
		SetObjectiveText();
	}

	void Update()
	{
		// Any positive input state, once cast to int, counts as held; anything else counts as
		// released.
		if (T_A6E913D1.Instance != null && (int)T_A6E913D1.Instance.m_inputManager.GetAxisAndKeyState(eGameInput.kCheckObjective) > 0)
		{
			HandleCameraZoom(true);
		}
		else
		{
			HandleCameraZoom(false);
		}
		if (charController.m_charAnimState == T_7C97EEE2.eCharMoveAnim.kObjectiveLookEnter
			&& charController.IsAnimValid(T_7C97EEE2.eCharMoveAnim.kObjectiveLookEnter))
		{
			// Slot 6 is read as the enter animation; time / length gives its progress, so 0.66s
			// into a 1.2s clip gives 0.55, the point where ReturnCameraZoom locks the camera.
			AnimationState animState = charController.m_animStates[6];
			m_followCamAnimState = animState.time / animState.length;
		}
		else if (m_followCamAnimState != 0f)
		{
			m_followCamAnimState = 0f;
		}

	}

	public void SetObjectiveText()
	{
		if (m_textToTexture == null)
		{
			// Created once and reused, so each capture overwrites the same texture.
			m_textToTexture = new RenderTexture(256, 256, 0);
		}
		if (T_A6E913D1.Instance != null && T_A6E913D1.Instance.m_gameStateManager != null && Singleton<TextOverlay>.Instance != null)
		{
			string content = string.Empty;
			// In zen jukebox mode nothing is captured and SetReminder is not called, so the
			// display keeps whatever texture it had.
			if (T_A6E913D1.Instance.m_gameModeManager.zenJukeboxMode)
			{
				return;
			}
			content = T_A7F32A9D.Get(T_A6E913D1.Instance.m_gameStateManager.GetCurrentModel().GetCurrentObjective());
			Singleton<TextOverlay>.Instance.CaptureText(content, m_textToTexture);
			this.m_prevObjText = content;
		}

		if (m_reminderDisplay != null)
		{
			// Also reached when the managers are missing, in which case the texture is handed over
			// without a fresh capture.
			m_reminderDisplay.SetReminder(m_textToTexture);
		}
	}

	public void HandleCameraZoom(bool buttonPressed)
	{
		// Acts only in free-roam mode with a normal follow camera; in freelook, customization
		// freelook or the free-roam start, input is ignored and no state is reset.
		if (T_A6E913D1.Instance != null && T_A6E913D1.Instance.m_followCamera != null && T_A6E913D1.Instance.m_mainCharacter != null
			&& !T_A6E913D1.Instance.m_followCamera.m_isFreelook && charController != null && !T_A6E913D1.Instance.m_followCamera.m_isCustomizationFreeLook
			&& !T_A6E913D1.Instance.m_followCamera.isFreeroamStart && T_A6E913D1.Instance.m_gameModeManager.CurrentMode == eGameMode.kFreeRoam)
		{
			// An open journal window, a running camera tween or a push animation makes the press
			// count as released, which ends an active reminder.
			bool isBlocked = T_E7B3064D.Singleton.IsWindowOpen(T_E7B3064D.Singleton.GetWindow<T_7F8868E>("JournalWindow")) ||
				T_A6E913D1.Instance.m_followCamera.specificTween != T_3CDA420B.eCameraTweenType.kNone || T_A6E913D1.Instance.m_mainCharacter.m_pushAnim;
			if (isBlocked)
			{
				buttonPressed = false;
			}

			// if pressing the hold button and the reminder feature isn't already active, starting the zoom process.
			if (buttonPressed && charController.m_charAnimState != T_7C97EEE2.eCharMoveAnim.kObjectiveLookEnter
				&& charController.m_charAnimState != T_7C97EEE2.eCharMoveAnim.kObjectiveLookHold
				&& charController.m_charAnimState != T_7C97EEE2.eCharMoveAnim.kObjectiveLookExit
				&& charController.m_charAnimState != T_7C97EEE2.eCharMoveAnim.kBoundary)
			{
				// The enter animation must start first because Update measures its progress, and
				// the zoom-in coroutine waits on that value.
				LaunchAnimation(T_7C97EEE2.eCharMoveAnim.kObjectiveLookEnter, false);
				T_A6E913D1.Instance.m_gameModeManager.blockInput = true;
				SetObjectiveText();

				StartCameraZoomInCoroutine();
			}
			else
			{
				// if not actively pressing the button and the reminder feature is active, stopping the reminder feature.
				if (!buttonPressed && (charController.m_charAnimState == T_7C97EEE2.eCharMoveAnim.kObjectiveLookEnter
					|| charController.m_charAnimState == T_7C97EEE2.eCharMoveAnim.kObjectiveLookHold))
				{
					// The animation receives the inverse of the current lock flag.
					LaunchAnimation(T_7C97EEE2.eCharMoveAnim.kObjectiveLookExit, !s_isCameraLocked);
					T_A6E913D1.Instance.m_gameModeManager.blockInput = false;

					StartCameraZoomOutCoroutine();
				}
				else if (charController.m_charAnimState != T_7C97EEE2.eCharMoveAnim.kObjectiveLookExit
					&& charController.m_charAnimState != T_7C97EEE2.eCharMoveAnim.kObjectiveLookEnter
					&& charController.m_charAnimState != T_7C97EEE2.eCharMoveAnim.kObjectiveLookHold
					&& s_isCameraLocked)
				{
					// The exit animation has finished with the camera still locked, so this
					// restores the half-transparent reminder and releases the camera.
					if (m_reminderDisplay != null)
					{
						m_reminderDisplay.SetAlpha(ObjectiveReminderDisplayAlpha);
					}
					T_A6E913D1.Instance.m_gameModeManager.blockInput = false;
					StopCameraZoom();
				}
				else if (!s_isCameraLocked && T_A6E913D1.Instance.m_gameModeManager.blockInput)
				{
					// Clears input blocking left behind when the reminder ended without the camera
					// ever locking.
					T_A6E913D1.Instance.m_gameModeManager.blockInput = false;
				}
			}
		}
	}

	public void OnDestroy()
	{
		if (T_A6E913D1.Instance != null)
		{
			T_A6E913D1.Instance.m_gameStateManager.OnObjectiveChange -= SetObjectiveText;
		}
	}

	private void LaunchAnimation(T_7C97EEE2.eCharMoveAnim _objectiveReminderState, bool _cameraLocked)
	{
		if (charController != null)
		{
			charController.LaunchObjectiveReminderMotion(_objectiveReminderState, _cameraLocked);
		}
	}

	private void StartCameraZoomOutCoroutine()
	{
		if (m_zoomCoroutine != null)
		{
			StopCoroutine(m_zoomCoroutine);
		}

		// The fade runs on while the field of view snaps straight back to the value saved at
		// zoom-in.
		m_zoomCoroutine = StartCoroutine(InstaBlackMacheen());
		m_mainCamera.fieldOfView = m_defaultCamFOV;
		if (T_A6E913D1.Instance != null)
		{
			StopCameraZoom();
		}
	}

	private void StartCameraZoomInCoroutine()
	{
		if (m_zoomCoroutine != null)
		{
			StopCoroutine(m_zoomCoroutine);
		}
		// Saves the current field of view so that zoom-out can restore it exactly.
		m_defaultCamFOV = m_mainCamera.fieldOfView;
		m_zoomCoroutine = StartCoroutine(ReturnCameraZoom());
	}

	IEnumerator InstaBlackMacheen()
	{
		// Holds full opacity for one second before fading.
		yield return T_DAEEFD72.Seconds(ObjectiveReminderDisplayDefaultFadeTime);
		float fadeTime = m_objectiveReminderDisplayFadeTime;
		while (fadeTime > 0f)
		{
			fadeTime -= Time.deltaTime;
			if (m_reminderDisplay != null)
			{
				// As fadeTime drops, t runs from 1 to 0, so alpha falls from 1 to 0.5; at fadeTime
				// 0.6 the alpha is 0.8. The constant named as a fade time also serves as the full
				// alpha value here.
				m_reminderDisplay.SetAlpha(Mathf.Lerp(ObjectiveReminderDisplayAlpha, ObjectiveReminderDisplayDefaultFadeTime, fadeTime / m_objectiveReminderDisplayFadeTime));
			}
			yield return null;
		}
		if (m_reminderDisplay != null)
		{
			// Sets the final 0.5 explicitly, since the loop's last step depends on frame timing.
			m_reminderDisplay.SetAlpha(ObjectiveReminderDisplayAlpha);
		}
		// Clearing the handle tells the start methods there is nothing left to stop.
		m_zoomCoroutine = null;
	}

	private void LockCamera()
	{
		if (shoulderCamTrans != null)
		{
			m_originalCamForward = T_A6E913D1.Instance.m_followCamera.transform.forward;
			T_A6E913D1.Instance.m_followCamera.LockCameraToPoint(shoulderCamTrans.position);
			T_A6E913D1.Instance.m_followCamera.AimCamera(shoulderCamTrans.forward);
			T_A6E913D1.Instance.m_followCamera.m_isInteractionBlocked = true;
			// The lock flag follows what the follow camera reports rather than being forced to
			// true.
			s_isCameraLocked = T_A6E913D1.Instance.m_followCamera.m_isPointLocked;
			T_F8FE3E1C.s_hideUI = true;
		}
	}

	IEnumerator ReturnCameraZoom()
	{
		if (m_reminderDisplay != null)
		{
			m_reminderDisplay.SetAlpha(ObjectiveReminderDisplayDefaultFadeTime);
		}

		// Polls once per frame until the enter animation is 55% done; if it never gets there, the
		// coroutine waits until a zoom-out replaces it.
		while (m_followCamAnimState < 0.55f)
		{
			yield return new WaitForEndOfFrame();
		}

		LockCamera();

		ActivateVisualEffects();

		// Jumps to 10, then narrows by 0.0075 per frame, so it takes about 134 frames to pass
		// below 9. The loop also stops early if anything moves the view outside 9 to 10.
		m_mainCamera.fieldOfView = 10f;
		float fovZoomVal = 0.0075f;
		while (m_mainCamera.fieldOfView > 9f && m_mainCamera.fieldOfView <= 10f)
		{
			m_mainCamera.fieldOfView -= fovZoomVal;
			yield return new WaitForEndOfFrame();
		}

		yield return null;
	}

	private void ActivateVisualEffects()
	{
		if (m_postProfileEffects != null)
		{
			// Depth of field follows the lock flag, so a lock that did not take leaves it off.
			bool activeState = (s_isCameraLocked);
			m_postProfileEffects.profile.depthOfField.enabled = activeState;
			if (activeState)
			{
				// The settings come back as a struct copy, so they must be assigned back for the
				// change to apply.
				UnityEngine.PostProcessing.DepthOfFieldModel.Settings settings = m_postProfileEffects.profile.depthOfField.settings;
				settings.focalLength = FocalLength;
				settings.aperture = Aperture;
				settings.focusDistance = FocalDistance;
				m_postProfileEffects.profile.depthOfField.settings = settings;
			}
		}
	}
}
