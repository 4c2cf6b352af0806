/*
 * A tutorial window that takes the player through walking, camera, interaction and running
 * lessons, or through an objective reminder alone. When a lesson's delay passes and the player
 * still hasn't done that lesson, the window shows a hint for it. SetTutorial picks the path, and
 * SetLesson starts a coroutine timer for each lesson. Update moves to the next lesson when the
 * matching input is held in free roam, and game mode changes hide or show the content and carry
 * progress across story interruptions. The window closes once the hint label has faded to zero
 * alpha after the last lesson, or when the current graph node has a particular type.
 */
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// An empty menu path keeps this component out of Unity's Add Component menu.
/// </summary>
[AddComponentMenu("")]
public class T_64B68373 : T_A67E7A0
{
    /// <summary>
    /// Lessons on the full path run walk, then camera, then interact or run (depending on
    /// m_interactDone), then close. kObjective is reached only through SetTutorial(true).
    /// </summary>
    public enum eCurrentLesson
    {
        kWalk,
        kCamera,
        kRun,
        kInteract,
        kObjective,
        kCloseWindow
    };

    public eCurrentLesson m_currentLesson;
    public T_C811E0CD m_tutorialUI;
    public T_2C4BC087 m_tweenReseter;
    /// <summary>
    /// These are the seconds each lesson must count in free roam before its hint appears. The
    /// objective reminder is tiny, so its hint shows after about one free-roam frame: curTime goes
    /// from 0 to roughly 0.016 at 60 fps, which is at least 0.01.
    /// </summary>
    public float m_walkTimer = 10.0f,
        m_cameraTimer = 5.0f,
        m_runTimer = 2.0f,
        m_interactTimer = 5.0f,
        m_objectiveReminderTimer = 0.01f;

    /// <summary>
    /// Each flag is set once the player performs that lesson's input. All of them, plus
    /// m_interactDone, feed the catch-all close at the end of Update.
    /// </summary>
    public bool m_walkInputPressed,
        m_cameraInputPressed,
        m_runInputPressed,
        m_interactInputPressed;

    /// <summary>
    /// This class only resets and reads these flags. m_interactTriggerHit gates the interact timer
    /// and the progress handling in OnGameModeChanged.
    /// </summary>
    public bool m_runTriggerHit,
        m_interactTriggerHit;

    /// <summary>
    /// m_messageShown is true from ShowLessonMessage until ResetAlpha. m_leftAtStoryPoint records a
    /// departure from free roam at one named node, and it is cleared on the next return to free
    /// roam.
    /// </summary>
    bool m_messageShown,
        m_leftAtStoryPoint,
        m_interactDone,
        m_objectiveOnly;

    /// <summary>
    /// SetLesson fills this from the matching timer, and LessonTimerRoutine reads it.
    /// </summary>
    float m_lessonDelay;

    /// <summary>
    /// Kept so SetLesson can stop the previous lesson's timer before starting a new one.
    /// </summary>
    Coroutine m_lessonCoroutine;

    /// <summary>
    /// Filled lazily from the main character, but only on the objective-only path.
    /// </summary>
    T_C3DD66D9 m_character;

    T_B6500484 m_consequenceWindow;

    public override void OnOpen()
    {
        base.OnOpen();

        // Looked up by name so Update can hide the panel while that window sits in its top-left
        // mode.
        m_consequenceWindow = T_E7B3064D.Singleton.GetWindow<T_B6500484>("ConsequenceWindow");

        // ResetAlpha runs whenever the fade tween finishes. It is also called now, so the hint
        // label starts invisible.
        m_tweenReseter.m_tween.AddOnFinished(ResetAlpha);
        ResetAlpha();

        // Progress is cleared on every open. m_currentLesson and m_objectiveOnly are left alone
        // because SetTutorial sets them.
        m_walkInputPressed = false;
        m_cameraInputPressed = false;
        m_runInputPressed = false;
        m_interactInputPressed = false;

        m_interactDone = false;

        m_runTriggerHit = false;
        m_interactTriggerHit = false;
        m_messageShown = false;
        m_leftAtStoryPoint = false;
    }

    /// <summary>
    /// The full path starts at kWalk. The objective-only path first restores the reminder delay to
    /// 0.01 and then starts kObjective.
    /// </summary>
    public void SetTutorial(bool objectiveOnly)
    {
        m_objectiveOnly = objectiveOnly;
        if (!m_objectiveOnly)
            SetLesson(eCurrentLesson.kWalk);
        else
        {
            m_objectiveReminderTimer = 0.01f;
            SetLesson(eCurrentLesson.kObjective);
        }
    }

    /// <summary>
    /// Every frame this sets panel visibility and advances lessons, but only in free roam while
    /// input is accepted. The two close checks at the end run in any mode.
    /// </summary>
    void Update()
    {
        // Hide the "Press X to close tutorial" while the Consequence Window is
        // in Top-Left mode. This is done to prevent confusion as to what the button represents right now.
        if (m_consequenceWindow != null && T_E7B3064D.Singleton.IsWindowOpen(m_consequenceWindow) && m_consequenceWindow.TopLeftActive)
            m_panel.alpha = 0;
        else
            m_panel.alpha = 1;

        if (T_A6E913D1.Instance.m_gameModeManager.CurrentMode == eGameMode.kFreeRoam && AcceptingInput)
        {
            if (!m_objectiveOnly)
            {
                if (m_currentLesson == eCurrentLesson.kWalk)
                {
                    // Holding any one of the four movement directions counts as walking.
                    if (T_A6E913D1.Instance.m_inputManager.GetAxisAndKeyState(eGameInput.kMovementXPositive) == eInputState.kHeld ||
                        T_A6E913D1.Instance.m_inputManager.GetAxisAndKeyState(eGameInput.kMovementXNegative) == eInputState.kHeld ||
                        T_A6E913D1.Instance.m_inputManager.GetAxisAndKeyState(eGameInput.kMovementYPositive) == eInputState.kHeld ||
                        T_A6E913D1.Instance.m_inputManager.GetAxisAndKeyState(eGameInput.kMovementYNegative) == eInputState.kHeld)
                    {
                        // SetLesson stops the walk timer, so a walk hint that hasn't appeared yet
                        // never will.
                        SetLesson(eCurrentLesson.kCamera);
                        m_walkInputPressed = true;
                    }
                }
                else if (m_currentLesson == eCurrentLesson.kCamera)
                {
                    // Camera input counts when a joystick camera axis is held or a mouse camera
                    // axis goes above 0.1.
                    if (T_A6E913D1.Instance.m_inputManager.GetAxisAndKeyState(eGameInput.kCameraXJoy) == eInputState.kHeld ||
                        T_A6E913D1.Instance.m_inputManager.GetAxisAndKeyState(eGameInput.kCameraYJoy) == eInputState.kHeld ||
                        T_A6E913D1.Instance.m_inputManager.GetAxis(eGameInput.kCameraXMouse) > 0.1f ||
                        T_A6E913D1.Instance.m_inputManager.GetAxis(eGameInput.kCameraYMouse) > 0.1f)
                    {
                        if (T_A6E913D1.Instance.m_gameModeManager.CurrentMode == eGameMode.kFreeRoam)
                        {
                            // If interaction was already credited in OnGameModeChanged, the
                            // interact lesson is skipped and the run lesson starts.
                            if (!m_interactDone)
                                SetLesson(eCurrentLesson.kInteract);
                            else
                                SetLesson(eCurrentLesson.kRun);

                            m_cameraInputPressed = true;
                        }
                    }
                }
                else if (m_currentLesson == eCurrentLesson.kInteract)
                {
                    if (m_interactTriggerHit)
                    {
                    }
                }
                else if (m_currentLesson == eCurrentLesson.kRun)
                {
                    // m_runInputPressed also passes this test. It may already have been set by the
                    // held-dash check below during an earlier lesson.
                    if (T_A6E913D1.Instance.m_inputManager.GetAxisAndKeyState(eGameInput.kJog) == eInputState.kHeld
                        || T_A6E913D1.Instance.m_inputManager.GetAxis(eGameInput.kJog) > 0
                        || m_runInputPressed)
                    {
                        SetLesson(eCurrentLesson.kCloseWindow);

                        m_runInputPressed = true;

                        if (m_character != null)
                        {
                            // This needs the objective-look-enter animation to be past 65% of its
                            // length. For example, time 1.4 over length 2.0 gives 0.7, which
                            // passes, while 1.3 gives 0.65, which does not.
                            if (m_character.IsAnimValid(T_7C97EEE2.eCharMoveAnim.kObjectiveLookEnter)
                                && m_character.m_animStates[(int)T_7C97EEE2.eCharMoveAnim.kObjectiveLookEnter].time /
                                    m_character.m_animStates[(int)T_7C97EEE2.eCharMoveAnim.kObjectiveLookEnter].length > 0.65f)
                            {
                                SetLesson(eCurrentLesson.kCloseWindow);
                            }
                        }
                    }
                }
                else if (m_currentLesson == eCurrentLesson.kCloseWindow)
                {
                    // Closing waits until the label is fully transparent. ResetAlpha sets alpha to
                    // 0, and ShowLessonMessage sets it to 1.
                    if (m_tutorialUI.m_uiButtonLabel.alpha == 0)
                        CloseWindow();
                }

                // If the player is still holding the Dash Button, count the run input as done
                if (T_A6E913D1.Instance.m_inputManager.GetAxisAndKeyState(eGameInput.kJog) == eInputState.kHeld ||
                        T_A6E913D1.Instance.m_inputManager.GetAxis(eGameInput.kJog) > 0)
                {
                    // This runs after the lesson chain, so a dash held during any earlier lesson
                    // counts later in kRun.
                    m_runInputPressed = true;
                }
            }
            else
            {
                if (m_currentLesson == eCurrentLesson.kObjective)
                {
                    if (m_character == null)
                        m_character = T_A6E913D1.Instance.m_mainCharacter;

                    // The objective lesson ends as soon as a character exists and the camera is
                    // locked.
                    if (m_character != null && T_1928221C.IsCameraLocked())
                        SetLesson(eCurrentLesson.kCloseWindow);
                }
                else if (m_currentLesson == eCurrentLesson.kCloseWindow)
                {
                    if (m_tutorialUI.m_uiButtonLabel.alpha == 0)
                        CloseWindow();
                }
            }
        }

        // Failsafe close window when this Lesson's associated Story Point is visited
        if (T_A6E913D1.Instance != null && T_A6E913D1.Instance.m_graphManager != null && 
            T_A6E913D1.Instance.m_graphManager.CurrentGraphNode != null && T_A6E913D1.Instance.m_graphManager.CurrentGraphNode is ALRALIA._14FDF87F1.T_2EBFC594)
        {
            CloseWindow();
        }

		// This catch-all close needs every lesson credited and the hint faded out, whatever the
		// current lesson or mode.
		if (m_walkInputPressed && m_cameraInputPressed && m_runInputPressed && m_interactDone && m_tutorialUI.m_uiButtonLabel.alpha == 0)
			CloseWindow();
    }

    /// <summary>
    /// The old timer is stopped first so its coroutine can't outlive the change, and a visible hint
    /// is reset through the tween. kCloseWindow returns before any timer starts, so it never gets a
    /// hint.
    /// </summary>
    void SetLesson(eCurrentLesson lesson)
    {
        StopLessonTimer();

        if (m_messageShown)
            ResetTween();

        m_currentLesson = lesson;

        if (m_currentLesson == eCurrentLesson.kCloseWindow)
            return;

        if (m_currentLesson == eCurrentLesson.kWalk)
            m_lessonDelay = m_walkTimer;
        else if (m_currentLesson == eCurrentLesson.kCamera)
            m_lessonDelay = m_cameraTimer;
        else if (m_currentLesson == eCurrentLesson.kInteract)
            m_lessonDelay = m_interactTimer;
        else if (m_currentLesson == eCurrentLesson.kRun)
            m_lessonDelay = m_runTimer;
        else if (m_currentLesson == eCurrentLesson.kObjective)
            m_lessonDelay = m_objectiveReminderTimer;

        StartLessonTimer();
    }

    /// <summary>
    /// Alpha is set to 1 and the UI object is activated before SetMessage fills in the text for the
    /// current lesson.
    /// </summary>
    void ShowLessonMessage()
    {
		m_tutorialUI.m_uiButtonLabel.alpha = 1;
		m_tutorialUI.gameObject.SetActive(true);
        m_messageShown = true;
        m_tutorialUI.SetMessage(m_currentLesson);
    }

    void ResetTween()
    {
        if (m_tweenReseter != null)
            m_tweenReseter.ResetTweenIfChangingEnabled(true);
    }

    void StartLessonTimer()
    {
        // The handle is stored so StopLessonTimer can cancel exactly this run.
        m_lessonCoroutine = StartCoroutine(LessonTimerRoutine());
    }

    void StopLessonTimer()
    {
        if (m_lessonCoroutine != null)
            StopCoroutine(m_lessonCoroutine);
    }

    /// <summary>
    /// Adds Time.deltaTime once per frame until the total reaches m_lessonDelay, counting only in
    /// free roam. The run timer counts only after movement and while no hint is shown. The interact
    /// timer counts only once m_interactTriggerHit is set. For example, a 2 s run delay at 60 fps
    /// takes about 120 counted frames.
    /// </summary>
    IEnumerator LessonTimerRoutine()
    {
        float curTime = 0;

        // The lesson is captured at the start so the hint is skipped if SetLesson has moved on in
        // the meantime.
        eCurrentLesson internalCurrentLesson = m_currentLesson;
        if (m_currentLesson == eCurrentLesson.kRun)
        {
            bool hasWalked = false;
            while (curTime < m_lessonDelay)
            {
                if (T_A6E913D1.Instance.m_gameModeManager.CurrentMode == eGameMode.kFreeRoam && !m_messageShown)
                {
                    if (T_A6E913D1.Instance.m_inputManager.GetAxisAndKeyState(eGameInput.kMovementXPositive) == eInputState.kHeld ||
                        T_A6E913D1.Instance.m_inputManager.GetAxisAndKeyState(eGameInput.kMovementXNegative) == eInputState.kHeld ||
                        T_A6E913D1.Instance.m_inputManager.GetAxisAndKeyState(eGameInput.kMovementYPositive) == eInputState.kHeld ||
                        T_A6E913D1.Instance.m_inputManager.GetAxisAndKeyState(eGameInput.kMovementYNegative) == eInputState.kHeld && !hasWalked)
                        hasWalked = true;

                    if (hasWalked)
                        curTime += Time.deltaTime;
                }

                yield return new WaitForEndOfFrame();
            }
        }
        else if (m_currentLesson == eCurrentLesson.kInteract)
        {
            while (curTime < m_lessonDelay)
            {
                if (m_interactTriggerHit && T_A6E913D1.Instance.m_gameModeManager.CurrentMode == eGameMode.kFreeRoam)
                    curTime += Time.deltaTime;

                yield return new WaitForEndOfFrame();
            }
        }
        else
        {
            while (curTime < m_lessonDelay)
            {
                if (T_A6E913D1.Instance.m_gameModeManager.CurrentMode == eGameMode.kFreeRoam)
                    curTime += Time.deltaTime;

                yield return new WaitForEndOfFrame();
            }
        }

        // A hint is shown only for the lesson this timer was started for.
        if (curTime >= m_lessonDelay && internalCurrentLesson == m_currentLesson)
        {
            ShowLessonMessage();
        }

        // Reseting ":Curtime"
        curTime = 0;
        yield return null;
    }

    /// <summary>
    /// Hiding and showing act on the first child, which leaves this component's own Update running.
    /// </summary>
    void HideContent()
    {
        transform.GetChild(0).gameObject.SetActive(false);
    }

    void ShowContent()
    {
        transform.GetChild(0).gameObject.SetActive(true);
    }

    /// <summary>
    /// Returning to the main menu closes the window. Entering free roam shows the content and
    /// resumes the lesson. Any other mode hides the content and may mark the story-point departure.
    /// </summary>
    void OnGameModeChanged(eGameMode newMode, eGameMode previousMode)
    {
        // This reads the manager's current mode rather than newMode.
        if (T_A6E913D1.Instance.m_gameModeManager.CurrentMode == eGameMode.kMainMenu)
        {
            CloseWindow();
        }
        
        if (newMode == eGameMode.kFreeRoam)
        {
            ShowContent();

			// Restarts the walk timer and clears the label when free roam first begins.
			if (m_currentLesson == eCurrentLesson.kWalk)
			{
				// We're going from the end of introduction, to free roam
				SetLesson(eCurrentLesson.kWalk);
				ResetAlpha();
			}
			else if (m_currentLesson == eCurrentLesson.kCamera)
			{
				// The interaction trigger was hit before this mode change, so interaction is
				// credited unless the player left from the marked story point.
				if (m_interactTriggerHit)
				{
					if (!m_leftAtStoryPoint)
					{
						m_interactDone = true;
					}

					m_tweenReseter.ResetTweenIfChangingEnabled();
				}
			}
			else if (m_currentLesson == eCurrentLesson.kInteract)
			{
				// After a normal interaction, the player moves on to run, or straight to close if
				// dash was already pressed.
				if (m_interactTriggerHit)
				{
					if (!m_leftAtStoryPoint)
					{
						ResetAlpha();
						// Just For Dash (HUDBLOCK-355)
						m_interactDone = true;
						if (m_runInputPressed)
						{
							SetLesson(eCurrentLesson.kCloseWindow);
						}
						else
						{
							SetLesson(eCurrentLesson.kRun);
						}
					}
					else
					{
						// After leaving from the story point, the label is cleared if no hint was
						// up; otherwise the tween is restarted.
						if (!m_messageShown)
						{
							ResetAlpha();
						}
						else
						{
							m_tweenReseter.ResetTweenIfChangingEnabled();
						}
					}
				}
			}
			else if (m_currentLesson == eCurrentLesson.kRun)
			{
				if (m_interactTriggerHit)
				{
					if (!m_leftAtStoryPoint)
					{
						// ResetAlpha hides any hint before close is chosen for an already pressed
						// dash.
						ResetAlpha();
						if (m_runInputPressed)
						{
							SetLesson(eCurrentLesson.kCloseWindow);
						}
					}
					else
					{
						if (!m_messageShown)
						{
							ResetAlpha();
						}
						else
						{
							m_tweenReseter.ResetTweenIfChangingEnabled();
						}
					}
				}
			}
			else if (m_currentLesson == eCurrentLesson.kObjective)
			{
				m_tweenReseter.ResetTweenIfChangingEnabled();
			}

            // Cleared on every entry to free roam, so it only covers the most recent departure.
            m_leftAtStoryPoint = false;
        }
        else
        {
            HideContent();

            // Only departures from a node whose name contains this id set the flag.
            if (T_A6E913D1.Instance.m_graphManager.CurrentGraphNode.nodeName.Contains("S01-004"))
                m_leftAtStoryPoint = true;
        }
    }

    /// <summary>
    /// Sets the tween to play forward and disables it, hides the label and clears m_messageShown,
    /// then lets the tween reseter reapply its state.
    /// </summary>
    public void ResetAlpha()
    {
        m_tweenReseter.m_playForward = true;
        m_tweenReseter.m_tween.enabled = false;

        m_tutorialUI.m_uiButtonLabel.alpha = 0;
        m_messageShown = false;
        m_tweenReseter.ResetTweenIfChangingEnabled();
    }

    public override void _Close ()
    {
        // The close message is set before the base close runs.
        m_tutorialUI.SetMessage(eCurrentLesson.kCloseWindow);
        base._Close();
    }

    public override void CloseWindow()
    {
        base.CloseWindow();
    }

    public override void OnDisable()
    {
        // This unregister matches the register in OnEnable. The tutorial UI is hidden on both
        // calls and reappears only through ShowLessonMessage.
        T_A6E913D1.Instance.m_gameModeManager.UnregisterOnModeChanged(OnGameModeChanged);
        m_tutorialUI.gameObject.SetActive(false);
        base.OnDisable();
    }

    public override void OnEnable()
    {
        T_A6E913D1.Instance.m_gameModeManager.RegisterOnModeChanged(OnGameModeChanged);
        m_tutorialUI.gameObject.SetActive(false);
        base.OnEnable();
    }
}
