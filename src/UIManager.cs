/*
 * Drives the game's UI layer from game-mode changes and per-frame input. Start opens the first
 * window, hooks screen-resize, mode and user-change events, and builds the static menu sound
 * tables. Update then polls pause, journal and skip hotkeys according to the current mode, and
 * ModeChanged closes the previous mode's windows before opening the new mode's. The class also
 * maps input bindings to icon sprite names and inline text tags for the active control scheme, and
 * runs the controller-disconnect pause flow. Every window is looked up by string name through
 * WindowManager.Singleton. The auto-pause timer is shared between input polling and mode changes.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plain class rather than a MonoBehaviour, so its owner must call Start once and Update every
/// frame. Coroutines are run through GameManager.Instance because this class cannot start them
/// itself.
/// </summary>
public class UIManager
{
    /// <summary>
    /// One-shot request flag: the next Update resets the popup 3D camera and clears the flag, so
    /// any number of requests within one frame cause a single reset.
    /// </summary>
    public bool m_reset3DCam = false;
    /// <summary>
    /// Raised by the currentViewCookie setter on every assignment, including one that stores the
    /// value already held.
    /// </summary>
    public Action CookieChanged;

    // Timer used to auto-pause the game when left idle
    public Timer m_autoPauseTimer = new Timer();

    ////////////////////////////////////////////
    ////////////////  CACHED  //////////////////
    ////////////////////////////////////////////
    ViewCookie.eCookieChoices m_currentViewCookie;
    /// <summary>
    /// No equality check is made, so assigning the same choice twice notifies subscribers twice.
    /// </summary>
    public ViewCookie.eCookieChoices currentViewCookie
    {
        get
        {
            return m_currentViewCookie;
        }

        set
        {
            m_currentViewCookie = value;
            // The delegate is null while nobody is subscribed, and invoking it would then throw a
            // NullReferenceException.
            if (null != CookieChanged)
                CookieChanged();
        }
    }

    /// <summary>
    /// True only when the free-roam window exists, its GameObject is active and its interact UI
    /// object is also active. If the window lookup returns null, the answer is false rather than an
    /// exception.
    /// </summary>
    public bool InteractActive
    {
        get
        {
            var fr = WindowManager.Singleton.GetWindow<FreeRoamWindow>("FreeRoamWindow");
            return null != fr && fr.gameObject.activeSelf && fr.m_interactUI.gameObject.activeSelf;
        }
    }
    /// <summary>
    /// Guards the OverlayCookie window so that EnableViewCookie and DisableViewCookie open or close
    /// it at most once. Repeated calls in the same state do nothing.
    /// </summary>
    bool m_cookieEnabled = false;

    /// <summary>
    /// Length given to the auto-pause timer. CheckForPause advances that timer by Time.deltaTime,
    /// so the value is in seconds. At 60 fps that is about 18000 consecutive idle frames before the
    /// pause window opens by itself.
    /// </summary>
    const float m_kHintHoldTime = 300f;

    ////////////////////////////////////////////
    //////////////  END  CACHED  ///////////////
    ////////////////////////////////////////////

    #region Sounds
    public enum eMenuAmbience
    {
        /// <summary>
        /// Used as an index into s_menuAmbienceList. That list is built with two entries, so kMenu3
        /// (2) is clamped to 1 by SetCurrentAmbientSound.
        /// </summary>
        kMenu1,
        kMenu2,
        kMenu3,
    }

    /// <summary>
    /// One index shared by the hover, select and back lists. Each list is built with the normal
    /// menu cue at 0 and the SMS cue at 1.
    /// </summary>
    public enum eMenuSounds
    {
        kMenu,
        kSMS,
    }

    /// <summary>
    /// Null until InitMenuSounds runs. ActivateMainMenu reads it to start the menu music.
    /// </summary>
    public static CriAudioManager.CriPlayParams s_menuMusicPerams;
    /// <summary>
    /// Passed by ref into PlaySound together with s_menuAmbienceTokenID. The ID that PlaySound
    /// returns is stored back, so the next ambience request works on the same playback slot.
    /// </summary>
    public static CriAudioManager.PlayBackToken s_menuAmbienceToken;
    public static uint s_menuAmbienceTokenID = 0;

    /// <summary>
    /// Static, so the chosen ambience and cue set are shared by every UIManager and survive scene
    /// changes. Both start at index 0.
    /// </summary>
    static eMenuAmbience m_currentMenuAmbience = eMenuAmbience.kMenu1;
    static eMenuSounds m_currentMenuSounds = eMenuSounds.kMenu;

    /// <summary>
    /// All four lists stay null until InitMenuSounds runs. The GetCurrent*Sound accessors index
    /// them with no checks, so calling an accessor before Start throws.
    /// </summary>
    public static List<CriAudioManager.CriPlayParams> s_menuAmbienceList;
    public static List<CriAudioManager.CriPlayParams> s_menuHoverOptionList;
    public static List<CriAudioManager.CriPlayParams> s_menuSelectOptionList;
    public static List<CriAudioManager.CriPlayParams> s_menuBackOptionList;
    #endregion

    #region Network Labels
    public const string s_psNetwork = "PlayStation™Network";
    public const string s_xboxNetwork = "Xbox Live";
    public const string s_pcNetwork = "Steam";
    #endregion

    public static bool s_inHotspotRange;

    /// <summary>
    /// Chooses between the keyboard/mouse branch and the controller branch in the sprite and
    /// inline-string lookups below.
    /// </summary>
    public static InputUtils.ControlScheme CurrentScheme
    {
        get { return GameManager.Instance.m_inputManager.CurrentScheme; }
    }

    public void Start()
    {
        Initialize();
    }

    void Initialize()
    {
        // Opens the first window before the event hooks below are added, so no mode-change
        // callback can run before a start window has been chosen.
        OpenStartWindow();

        // These subscriptions are never removed in this class, and each call to Start adds them
        // again. Start must therefore run only once per instance.
        InputUtils.onScreenResize += OnScreenResize;
        // Registered before the walk-test branch below, so a mode notification raised by SetMode
        // reaches ModeChanged.
        GameManager.Instance.m_gameModeManager.RegisterOnModeChanged(ModeChanged);
        GameManager.Instance.m_gameModeManager.RegisterOnModeReEnter(ModeReEnter);
        // Must run before ActivateMainMenu or any GetCurrent*Sound call, because those read the
        // static lists it fills.
        InitMenuSounds();

        // Re-draws the profile labels on the main menu each time the platform user changes.
        PlatformUserManager.onUserChanged += SetupPlayerProfileDisplay;
        // The walk-test world skips the menus and forces free-roam mode straight away.
        if (GameManager.Instance.IsUnityWalkTestWorld())
        {
            GameManager.Instance.m_gameModeManager.SetMode(eGameMode.kFreeRoam);
        }

        // Arms the idle timer with the hold time. CheckForPause restarts it whenever there is
        // input.
        m_autoPauseTimer.Init(m_kHintHoldTime);
    }

    void OpenStartWindow()
    {
		// The game opens on the splash screen, which needs a signed-in user, or user functions
		// must be blocked. The prototype opens straight into the free-roam window.
		if (GameManager.Instance.m_buildTarget != GameManager.eBuildTarget.kPrototype)
		{
			// A user is already present, or user features are blocked so none will ever arrive. In
			// either case the splash can open at once.
			if (PlatformUserManager.UserFunctionsBlocked() || PlatformUserManager.HasValidUser())
			{
				WindowManager.Singleton.OpenWindow("SplashScreenWindow", false);
			}
			else
			{
				// Wait for the user to be valid to open the splash screen
				PlatformUserManager.onUserChanged += OpenSplashOnGameReady;
				// The splash will open from OpenSplashOnGameReady once this sign-in request
				// produces a user change.
				PlatformUserManager.RequestSignIn(false, false);
			}
		}
		else
		{
			WindowManager.Singleton.OpenWindow("FreeRoamWindow", false);
		}
    }

    /// <summary>
    /// Removes itself from onUserChanged before opening the splash, so only the first user change
    /// after the sign-in request opens it. Later user changes will not reopen it.
    /// </summary>
    public void OpenSplashOnGameReady()
    {
        PlatformUserManager.onUserChanged -= OpenSplashOnGameReady;
        WindowManager.Singleton.OpenWindow("SplashScreenWindow", false);
    }

    /// <summary>
    /// Builds each cue list in the same order, normal menu cue first and SMS cue second, so one
    /// eMenuSounds index picks a matching hover, select and back sound. Music and ambience are
    /// queued at High priority and the short UI cues at Low.
    /// </summary>
    void InitMenuSounds()
    {
        s_menuMusicPerams = new CriAudioManager.CriPlayParams("Ep1MenuMusic", "Global", null, CriAudioManager.ePriorityLevel.High, 1f, 0, 1f, false);

        s_menuHoverOptionList = new List<CriAudioManager.CriPlayParams>();
        s_menuHoverOptionList.Add(new CriAudioManager.CriPlayParams("PC_Switch", "Global", null, CriAudioManager.ePriorityLevel.Low, 1f, 0, 1f, false));
        s_menuHoverOptionList.Add(new CriAudioManager.CriPlayParams("SMS_Switch", "Global", null, CriAudioManager.ePriorityLevel.Low, 1f, 0, 1f, false));

        s_menuAmbienceList = new List<CriAudioManager.CriPlayParams>();
        s_menuAmbienceList.Add(new CriAudioManager.CriPlayParams("MenuAmb", "Global", null, CriAudioManager.ePriorityLevel.High, 1f, 0, 1f, false));
        s_menuAmbienceList.Add(new CriAudioManager.CriPlayParams("E2MenuAmb", "Global", null, CriAudioManager.ePriorityLevel.High, 1f, 0, 1f, false));

        s_menuSelectOptionList = new List<CriAudioManager.CriPlayParams>();
        s_menuSelectOptionList.Add(new CriAudioManager.CriPlayParams("Select", "Global", null, CriAudioManager.ePriorityLevel.Low, 1f, 0, 1f, false));
        s_menuSelectOptionList.Add(new CriAudioManager.CriPlayParams("SMS_Select", "Global", null, CriAudioManager.ePriorityLevel.Low, 1f, 0, 1f, false));

        s_menuBackOptionList = new List<CriAudioManager.CriPlayParams>();
        s_menuBackOptionList.Add(new CriAudioManager.CriPlayParams("Back", "Global", null, CriAudioManager.ePriorityLevel.Low, 1f, 0, 1f, false));
        s_menuBackOptionList.Add(new CriAudioManager.CriPlayParams("SMS_Back", "Global", null, CriAudioManager.ePriorityLevel.Low, 1f, 0, 1f, false));
    }

    /// <summary>
    /// Replays ModeChanged with the manager's current and previous modes. This re-runs the teardown
    /// of the previous mode and the setup of the current one without a real mode switch, and it
    /// also restarts the auto-pause timer.
    /// </summary>
    public void CheckMode()
    {
        ModeChanged(GameManager.Instance.m_gameModeManager.CurrentMode,
                    GameManager.Instance.m_gameModeManager.PreviousMode);
    }

    ////////////////////////////////////////////
    /////////////////  INPUT  //////////////////
    ////////////////////////////////////////////
    public void Update()
    {
        // Consumes the one-shot reset request set through m_reset3DCam.
        if (m_reset3DCam)
        {
            PopupWindow.s_ui3DCamera.Reset();
            m_reset3DCam = false;
        }

        // window hotkeys
        switch (GameManager.Instance.m_gameModeManager.CurrentMode)
        {
            // The main menu, poster view, loading, video and none modes poll no hotkeys. Free roam
            // and customization poll pause and journal, dialog adds skip, and cutscene polls all
            // three.
            case eGameMode.kMainMenu:
                break;
            case eGameMode.kFreeRoam:
                CheckForPause();
                CheckForJournal();
                break;
            case eGameMode.kDialog:
                CheckForPause();
                CheckForJournal();
                CheckForSkip();
                break;
            case eGameMode.kCutscene:
                // Passing false keeps the pause key active but skips the idle branch entirely. The
                // timer neither advances nor restarts, so a cutscene never auto-pauses, and the
                // countdown resumes from the same value afterwards.
                CheckForPause(false);
                CheckForJournal();
                CheckForSkip();
                break;
            case eGameMode.kCustomization:
                CheckForPause();
                CheckForJournal();
                break;
            case eGameMode.kPosterView:
                break;
            case eGameMode.kLoading:
                break;
            case eGameMode.kVideo:
                break;
            case eGameMode.kNone:
                break;
            default:
                break;
        }

        // Uses Unity's object truth test. The save manager is created lazily on the first frame it
        // is found missing.
        if (GameManager.Instance)
        {
            if (GameManager.Instance.m_saveManager == null)
                GameManager.Instance.m_saveManager = new SaveManager();

            // SaveStarted is called on every frame for as long as a save is in progress, not once
            // per save. ConsequenceWindow therefore receives repeated calls.
            if (GameManager.Instance.m_saveManager.IsProcessingSaveOperation())
                SaveStarted();
        }
    }

    /// <summary>
    /// Does nothing while pausing is blocked, while a user prompt holds input, or while the journal
    /// or pause window is already open. These checks also stop the idle timer from running in those
    /// states.
    /// </summary>
    public void CheckForPause(bool rebindAutoPause = true)
    {
        if (!WindowManager.Singleton.PauseBlocked
            && !PlatformUserManager.BlockingUserForPrompt
            && !WindowManager.Singleton.IsWindowOpen("JournalWindow")
            && !WindowManager.Singleton.IsWindowOpen("PauseWindow"))
        {
            // A manual pause restarts the idle timer, so the countdown starts again from zero
            // after the game resumes.
            if (GameManager.Instance.m_inputManager.GetInputState(eGameInput.kOpenPause, true, true, true) == eInputState.kDown)
            {
                WindowManager.Singleton.OpenWindow("PauseWindow", false);

                m_autoPauseTimer.Restart();
            }
            else if (rebindAutoPause &&
                     !GameManager.Instance.m_gameModeManager.zenJukeboxMode &&
                     !GameManager.Instance.Paused)
            {
                // check for button input to restart timer
                if (UnityEngine.Input.anyKeyDown
                    || UnityEngine.Input.anyKey
                    || InputUtils.AnyAxisInput()
                    || GameManager.Instance.m_inputManager.GetAxis(eGameInput.kMovementXNegative) != 0
                    || GameManager.Instance.m_inputManager.GetAxis(eGameInput.kMovementXPositive) != 0
                    || GameManager.Instance.m_inputManager.GetAxis(eGameInput.kMovementYNegative) != 0
                    || GameManager.Instance.m_inputManager.GetAxis(eGameInput.kMovementYPositive) != 0
                    || GameManager.Instance.m_inputManager.GetAxis(eGameInput.kCameraXJoy) != 0
                    || GameManager.Instance.m_inputManager.GetAxis(eGameInput.kCameraYJoy) != 0
                    || GameManager.Instance.m_inputManager.GetAxis(eGameInput.kCameraXMouse) != 0
                    || GameManager.Instance.m_inputManager.GetAxis(eGameInput.kCameraYMouse) != 0
                   )
                {
                    m_autoPauseTimer.Restart();
                }
                else
                {
                    // Example: at 60 fps each frame adds about 0.0167 seconds. Once 300 seconds of
                    // uninterrupted idleness accumulate, IsElapsed becomes true.
                    m_autoPauseTimer.Update(Time.deltaTime);
                    if (m_autoPauseTimer.IsElapsed)
                    {
                        // Opens the same pause window as the key press, then restarts the timer so
                        // the countdown begins again after the player resumes.
                        WindowManager.Singleton.OpenWindow("PauseWindow", false);
                        m_autoPauseTimer.Restart();
                    }
                }
            }
        }
    }

    /// <summary>
    /// The key press is tested first, and the blocking conditions are checked afterwards. An
    /// already open journal is caught by OpenJournal, which returns early.
    /// </summary>
    public void CheckForJournal()
    {
        if (GameManager.Instance.m_inputManager.GetInputState(eGameInput.kOpenJournal, true, true, true) == eInputState.kDown
            && !WindowManager.Singleton.PauseBlocked
            && !PlatformUserManager.BlockingUserForPrompt
            && !WindowManager.Singleton.IsWindowOpen("PauseWindow")
            && !GameManager.Instance.m_gameModeManager.zenJukeboxMode)
        {
            OpenJournal();
        }
    }

    public void CheckForSkip()
    {
        // Forwards a skip press to the graph manager. Update only calls this in dialog and
        // cutscene modes.
        if (GameManager.Instance.m_inputManager.GetInputState(eGameInput.kSkipCutscene, true, true, true) == eInputState.kDown)
        {
            GameManager.Instance.m_graphManager.SkipPressed();
        }
    }

    /// <summary>
    /// When GameManager forces a black screen, the arguments are ignored and the transition window
    /// is set to full black, alpha 1.
    /// </summary>
    public void UpdateFade(float fadeValue, Color fadeColor)
    {
        TransitionWindow transWin = WindowManager.Singleton.GetWindow<TransitionWindow>("TransitionWindow");
        if (GameManager.Instance != null && GameManager.Instance.m_overrideBlackScreen)
        {
            transWin.UpdateFade(1f, Color.black);
        }
        else
        {
            transWin.UpdateFade(fadeValue, fadeColor);
        }
    }

    public void EpisodeStarted()
    {
        // Runs the consequence explanation as a coroutine on GameManager, because this class
        // cannot host coroutines itself.
        GameManager.Instance.StartCoroutine(ExplainConsequences());

        PlatformUserManager.SetCurrentUserPresence(PlatformUserManager.eUserPresenceEntries.PlayingLevelString);
    }

    /// <summary>
    /// Shows the consequences overlay for 10 seconds, then closes the loading window, fades the
    /// overlay out, and starts the level about 0.5 seconds later. If a user prompt is blocking when
    /// the coroutine starts, it exits at once, so neither the loading window close nor
    /// StartPlayingLevel happens here.
    /// </summary>
    public IEnumerator ExplainConsequences()
    {
        if (PlatformUserManager.BlockingUserForPrompt)
        {
            yield break;
        }
        ImageOverlayWindow infoWindow = WindowManager.Singleton.GetWindow<ImageOverlayWindow>("ImageOverlayWindow");
        infoWindow.EnableConsequences(true, 0.5f);
        yield return WaitFor.Seconds(10f);
        WindowManager.Singleton.CloseWindow("LoadingWindow");
        infoWindow.EnableConsequences(false, 0.5f);
        // Waits for the same 0.5 second fade requested above, so the level starts after the
        // overlay has gone.
        yield return WaitFor.Seconds(0.5f);
        GameManager.Instance.m_levelManager.StartPlayingLevel();
    }

    #region Windows
    /// <summary>
    /// Picks the tab in priority order: a pending SMS notification first, then a graffiti alert,
    /// otherwise the diary. The notification checks only apply while the free-roam window is open.
    /// Returns without changes if the journal is already open.
    /// </summary>
    public void OpenJournal(string entryID = null)
    {
        var freeRoamWindow = WindowManager.Singleton.GetWindow<FreeRoamWindow>("FreeRoamWindow");
        var journalWin = WindowManager.Singleton.GetWindow<JournalWindow>("JournalWindow");

        if (WindowManager.Singleton.IsWindowOpen(journalWin))
            return;

        // Set to SMS state if the user has a new message
        if (WindowManager.Singleton.IsWindowOpen("FreeRoamWindow") && freeRoamWindow.m_smsNotification.gameObject.activeSelf)
        {
            journalWin.SetCurrentTab(eJournalTab.kSMS);
            // The notification is hidden once its tab has been chosen, so the next journal open
            // falls through to the next case.
            freeRoamWindow.HideSMSNotification();
        }
        else if (WindowManager.Singleton.IsWindowOpen("FreeRoamWindow") && freeRoamWindow.m_graffitiAlertNotification.gameObject.activeSelf)
        {
            journalWin.SetCurrentTab(eJournalTab.kGraffiti);
            freeRoamWindow.HideGraffitiAlertNotification();
        }
        else
        {
			// Open the diary at the given entry when one is passed
            if (!string.IsNullOrEmpty(entryID))
            {
                // Assumes the first tab is the episode page. If it is another type, `as` yields
                // null and the requested entry is ignored, but the diary tab is still selected.
                var episodePage = journalWin.m_tabs[0] as JournalEpisodePage;
                if (episodePage != null)
                    episodePage.SetCurrentPageFromDataScriptName(entryID);
            }
            journalWin.SetCurrentTab(eJournalTab.kDiary);
        }

        // Opened after the tab has been set, so the window appears already on the chosen tab.
        WindowManager.Singleton.OpenWindow("JournalWindow", false);
    }

    /// <summary>
    /// Idempotent through m_cookieEnabled. DisableViewCookie is the matching close.
    /// </summary>
    public void EnableViewCookie()
    {
        if (!m_cookieEnabled)
        {
            WindowManager.Singleton.OpenWindow("OverlayCookie", false);
            m_cookieEnabled = true;
        }
    }

    public void DisableViewCookie()
    {
        if (m_cookieEnabled)
        {
            WindowManager.Singleton.CloseWindow("OverlayCookie");
            m_cookieEnabled = false;
        }
    }

    /// <summary>
    /// Tears down the mode being left, then sets up the mode being entered. Example, dialog to free
    /// roam: DeactivateDialogMode closes DialogWindow unless a backtalk is running, then
    /// ActivateFreeRoamMode opens FreeRoamWindow. Leaving customization, video or loading closes
    /// nothing here.
    /// </summary>
    public void ModeChanged(eGameMode newMode, eGameMode previousMode)
    {
        switch (previousMode)
        {
            case eGameMode.kNone:
                break;
            case eGameMode.kDialog:
                DeactivateDialogMode();
                break;
            case eGameMode.kCustomization:
                break;
            case eGameMode.kFreeRoam:
                DeactivateFreeRoamMode();
                break;
            case eGameMode.kCutscene:
                DeactivateSceneMode();
                break;
            case eGameMode.kPosterView:
                DeactivatePosterMode();
                break;
            case eGameMode.kMainMenu:
                DeactivateMainMenu();
                break;
            default:
                break;
        }

        switch (newMode)
        {
            case eGameMode.kNone:
                break;
            case eGameMode.kDialog:
                ActivateDialogMode();
                break;
            case eGameMode.kCustomization:
                ActivateCustomizationMode();
                break;
            case eGameMode.kFreeRoam:
                ActivateFreeRoamMode();
                break;
            case eGameMode.kCutscene:
                ActivateSceneMode();
                break;
            case eGameMode.kPosterView:
                ActivatePosterMode();
                break;
            case eGameMode.kMainMenu:
                // Coming back to the main menu from a video does not run ActivateMainMenu, so the
                // window stack is not cleared and the menu music is not restarted on that path.
                if (previousMode != eGameMode.kVideo)
                    ActivateMainMenu();
                break;
            default:
                break;
        }

        // Every mode switch restarts the idle countdown, so time spent in the previous mode does
        // not carry over.
        m_autoPauseTimer.Restart();
    }

    /// <summary>
    /// Handles a request to enter the mode that is already active. Free roam is torn down and
    /// rebuilt so that a change between normal and free-look camera takes effect. Customization and
    /// the main menu reopen their windows, and other modes are left alone.
    /// </summary>
    public void ModeReEnter(eGameMode newMode)
    {
        switch (newMode)
        {
            case eGameMode.kNone:
                break;
            case eGameMode.kDialog:
                break;
            case eGameMode.kCustomization:
                ActivateCustomizationMode();
                break;
            case eGameMode.kFreeRoam:
                DeactivateFreeRoamMode();
                ActivateFreeRoamMode();
                break;
            case eGameMode.kCutscene:
                break;
            case eGameMode.kPosterView:
                break;
            case eGameMode.kMainMenu:
                ActivateMainMenu();
                break;
            default:
                break;
        }
    }

    public void ActivateFreeRoamMode()
    {
        // If the current graph mode is of this type and is set to free look, the free-look path is
        // taken instead. The follow camera is not unlocked on that path.
        var mode = GameManager.Instance.m_graphManager.GetCurrentMode<ALRALIA.T_A0855345>();
        if (mode != null && mode.isFreeLook)
        {
            ActivateFreeLookMode(mode);
            return;
        }

        // The follow camera may not exist, for example before a level is loaded, so it is
        // null-checked before being unlocked.
        if (GameManager.Instance.m_followCamera != null)
            GameManager.Instance.m_followCamera.UnlockCamera();

        WindowManager.Singleton.OpenWindow("FreeRoamWindow", false);
    }

    public void ActivateDialogMode()
    {
        // The current graph node is cast with `as`, so a node of another type hands null to
        // SetDialogChoices.
        SetDialogChoices(GameManager.Instance.m_graphManager.CurrentGraphNode as ALRALIA._14FDF87F1.T_74A043F9);
    }

    public void ActivateCustomizationMode()
    {
        WindowManager.Singleton.OpenWindow("CustomizationWindow", false);
    }

    public void ActivateSceneMode()
    {
    }

    public void ActivatePosterMode()
    {
        WindowManager.Singleton.OpenWindow("PosterWindow", false);
    }

    /// <summary>
    /// Clears the window stack so the main menu becomes the only window, then starts the music and
    /// ambience unless they are already playing. That check keeps a re-entry from layering a second
    /// copy of either sound.
    /// </summary>
    public void ActivateMainMenu()
    {
        // Do not want the main menu to open before the splash screen
        if (!WindowManager.Singleton.IsWindowOpen("SplashScreenWindow"))
        {
            WindowManager.Singleton.ClearWindowStack();
            WindowManager.Singleton.OpenWindow("MainMenuWindow", false);

            // start bg music
            if (!CriAudioManager.Singleton.isSoundPlaying(s_menuMusicPerams))
                CriAudioManager.Singleton.Play(s_menuMusicPerams, 0, 0.3f);

            // The ambience cue is chosen through m_currentMenuAmbience, and the returned ID is
            // kept for the next PlaySound call.
            if (!CriAudioManager.Singleton.isSoundPlaying(GetCurrentAmbientSound()))
                s_menuAmbienceTokenID = CriAudioManager.Singleton.PlaySound(GetCurrentAmbientSound(),
                                                                         ref s_menuAmbienceToken,
                                                                         s_menuAmbienceTokenID,
                                                                         0,
                                                                         0.5f);
        }
    }


    /// <summary>
    /// Ignored while the list is missing or has only one entry. Otherwise the requested index is
    /// clamped to the list. Example: kMenu3 (2) with two entries gives Clamp(2, 0, 1) = 1, which is
    /// kMenu2.
    /// </summary>
    public static void SetCurrentAmbientSound(eMenuAmbience ambience)
    {
        if (s_menuAmbienceList != null && s_menuAmbienceList.Count > 1)
        {
            m_currentMenuAmbience = (eMenuAmbience)Mathf.Clamp
                (
                    (int)ambience,
                    0,
                    s_menuAmbienceList.Count - 1
                );
        }
    }

    /// <summary>
    /// Clamps against the hover list only. The select and back lists are indexed with the same
    /// value, so they need at least as many entries as the hover list, which InitMenuSounds ensures
    /// with two each.
    /// </summary>
    public static void SetCurrentMenuSounds(eMenuSounds sounds)
    {
        if (s_menuHoverOptionList != null && s_menuHoverOptionList.Count > 1)
        {
            m_currentMenuSounds = (eMenuSounds)Mathf.Clamp
                (
                    (int)sounds,
                    0,
                    s_menuHoverOptionList.Count - 1
                );
        }
    }

    /// <summary>
    /// Indexes without a null or range check. The setters above keep the index in range once the
    /// lists exist.
    /// </summary>
    public static CriAudioManager.CriPlayParams GetCurrentAmbientSound()
    {
        return s_menuAmbienceList[(int)m_currentMenuAmbience];
    }

    public static CriAudioManager.CriPlayParams GetCurrentHoverSound()
    {
        return s_menuHoverOptionList[(int)m_currentMenuSounds];
    }

    public static CriAudioManager.CriPlayParams GetCurrentSelectSound()
    {
        return s_menuSelectOptionList[(int)m_currentMenuSounds];
    }

    public static CriAudioManager.CriPlayParams GetCurrentBackSound()
    {
        return s_menuBackOptionList[(int)m_currentMenuSounds];
    }

    /// <summary>
    /// Sets the static free-look flag before opening the window. DeactivateFreeRoamMode reads that
    /// flag later to choose between a free-look teardown and a plain close.
    /// </summary>
    public void ActivateFreeLookMode(ALRALIA.T_A0855345 mode)
    {
        FreeRoamWindow.s_isFreeLook = true;
        EnableViewCookie();
        WindowManager.Singleton.OpenWindow("FreeRoamWindow", false);
    }

    /// <summary>
    /// Each SetDialog, SetMonologue and SetClipSubtitle overload only forwards its line to the
    /// subtitle window. The overloads that take a playback token pass it along with the line.
    /// </summary>
    public void SetDialog(ALRALIA.T_6C80F463 line, uint lineID)
    {
        var subWindow = WindowManager.Singleton.GetWindow<SubtitleWindow>("SubtitleWindow");
        subWindow.SetupSubtitle(line, lineID);
    }
    public void SetDialog(ALRALIA.T_3CA13950 line, CriAudioManager.PlayBackToken token, uint lineID)
    {
        var subWindow = WindowManager.Singleton.GetWindow<SubtitleWindow>("SubtitleWindow");
        subWindow.SetupSubtitle(line, token, lineID);
    }

    /// <summary>
    /// The window is opened before its choices are set up, so it exists in the open state when
    /// SetupChoices runs.
    /// </summary>
    public void SetDialogChoices(ALRALIA._14FDF87F1.T_74A043F9 choiceNode)
    {
        WindowManager.Singleton.OpenWindow("DialogWindow", false);
        var window = WindowManager.Singleton.GetWindow<DialogWindow>("DialogWindow");
        window.SetupChoices(choiceNode);
    }

    public void SetMonologue(ALRALIA.T_D04D04C8 monologue, uint lineID)
    {
        var subWindow = WindowManager.Singleton.GetWindow<SubtitleWindow>("SubtitleWindow");
        subWindow.SetupSubtitle(monologue, lineID);
    }
    public void SetClipSubtitle(ALRALIA.T_82A838F2 clip, CriAudioManager.PlayBackToken token, uint lineID)
    {
        var subWindow = WindowManager.Singleton.GetWindow<SubtitleWindow>("SubtitleWindow");
        subWindow.SetupSubtitle(clip, token, lineID);
    }
    /// <summary>
    /// Clears whatever text the subtitle window is showing.
    /// </summary>
    public void ClearSubtitles()
    {
        var subWindow = WindowManager.Singleton.GetWindow<SubtitleWindow>("SubtitleWindow");
        subWindow.ClearSubtitles();
    }

    /// <summary>
    /// Does nothing if the journal is already open. Otherwise the SMS flag is set before opening so
    /// the window starts on the SMS tab, the tab is activated, and the SMS open sound is played.
    /// </summary>
    public void OpenJournalToSMS()
    {
        var window = WindowManager.Singleton.GetWindow<JournalWindow>("JournalWindow");
        if (WindowManager.Singleton.IsWindowOpen(window))
            return;

        window.m_forceToSMS = true;
        WindowManager.Singleton.OpenWindow("JournalWindow", false);
        window.ActivateTab(eJournalTab.kSMS);

        CriAudioManager.Singleton.Play(JournalWindow.s_smsOpenParams, 0, -1);
    }

    public void ShowSMSNotification(string contact, bool hideWindow = false)
    {
        var win = WindowManager.Singleton.GetWindow<FreeRoamWindow>("FreeRoamWindow");
        var journalWin = WindowManager.Singleton.GetWindow<JournalWindow>("JournalWindow");

        // The contact is always registered with the journal, even when hideWindow is true. Only
        // the free-roam notification is skipped in that case, and it is also skipped when the
        // journal returns an empty name.
        string nameFromDao = journalWin.SetSMSContact(contact);
        if (!hideWindow && !string.IsNullOrEmpty(nameFromDao))
            win.ShowSMSNotification(nameFromDao);
    }

    public void ShowmGraffitiAlertNotification()
    {
        var win = WindowManager.Singleton.GetWindow<FreeRoamWindow>("FreeRoamWindow");
        // Unity's object truth test means a missing or destroyed free-roam window simply shows no
        // alert.
        if (win)
            win.ShowGraffitiAlertNotification();
    }

    /// <summary>
    /// The title, message and button keys and the interactable are only used when show is true.
    /// Hiding ignores them.
    /// </summary>
    public void ShowInteractToLeave(bool show, string titleKey = "", string messageKey = "", string buttonKey = "", Interactable interactable = null)
    {
        var win = WindowManager.Singleton.GetWindow<FreeRoamWindow>("FreeRoamWindow");
        if (show)
        {
            win.ShowInteractToLeave(titleKey, messageKey, buttonKey, interactable);
        }
        else
        {
            win.HideInteractToLeave();
        }
    }

    /// <summary>
    /// The four tutorial helpers tolerate a missing tutorial window by doing nothing.
    /// </summary>
    public void ShowBTTutorialStep(_1C948E24B._19184704F.eBTTutorialStep step)
    {
        var btTutorial = WindowManager.Singleton.GetWindow<BTTutorialWindow>("BTTutorialWindow");
        if (btTutorial != null)
            btTutorial.ShowStep(step);
    }

    public void ShowNextBTTutorialStep()
    {
        var btTutorial = WindowManager.Singleton.GetWindow<BTTutorialWindow>("BTTutorialWindow");
        if (btTutorial != null)
            btTutorial.ShowNextStep();
    }

    public void EndBTTutorialStep()
    {
        var btTutorial = WindowManager.Singleton.GetWindow<BTTutorialWindow>("BTTutorialWindow");
        if (btTutorial != null)
            btTutorial.EndStep();
    }

    public void ResetBTTutorial()
    {
        var btTutorial = WindowManager.Singleton.GetWindow<BTTutorialWindow>("BTTutorialWindow");
        if (btTutorial != null)
            btTutorial.Restart();
    }

    /// <summary>
    /// These consequence and save helpers forward directly to ConsequenceWindow without a null
    /// check on the window.
    /// </summary>
    public void MajorChoiceStarted()
    {
        ConsequenceWindow win = WindowManager.Singleton.GetWindow<ConsequenceWindow>("ConsequenceWindow");
        win.MajorChoiceStarted();
    }

    public void MajorChoiceMade()
    {
        ConsequenceWindow win = WindowManager.Singleton.GetWindow<ConsequenceWindow>("ConsequenceWindow");
        win.MajorChoiceMade();
    }

    public void MinorChoiceMade()
    {
        ConsequenceWindow win = WindowManager.Singleton.GetWindow<ConsequenceWindow>("ConsequenceWindow");
        win.MinorChoiceMade();
    }

    public void NewDialogAvailable(string titleKey)
    {
        ConsequenceWindow win = WindowManager.Singleton.GetWindow<ConsequenceWindow>("ConsequenceWindow");
        win.NewDialogAvailable(titleKey);
    }

    public void SaveStarted()
    {
        ConsequenceWindow win = WindowManager.Singleton.GetWindow<ConsequenceWindow>("ConsequenceWindow");
        win.SaveStarted();
    }

    public void SaveFinished()
    {
        ConsequenceWindow win = WindowManager.Singleton.GetWindow<ConsequenceWindow>("ConsequenceWindow");
        win.SaveFinished();
    }

    /// <summary>
    /// Uses the flag set by ActivateFreeLookMode to decide whether to also disable the view cookie
    /// before closing the free-roam window.
    /// </summary>
    public void DeactivateFreeRoamMode()
    {
        if (FreeRoamWindow.s_isFreeLook)
            DeactivateFreeLookMode();
        else
            WindowManager.Singleton.CloseWindow("FreeRoamWindow");
    }

    public void DeactivateDialogMode()
    {
        // The dialog window is left open while a backtalk is running, so the exchange can continue
        // on screen after the mode changes.
        if (!GameManager.Instance.m_backtalkManager.InBacktalk)
        {
            var win = WindowManager.Singleton.GetWindow<DialogWindow>("DialogWindow");
            win.CloseWindow();
        }
    }

    public void DeactivateCustomizationMode()
    {

    }

    public void DeactivateSceneMode()
    {
    }

    public void DeactivatePosterMode()
    {
        WindowManager.Singleton.CloseWindow("PosterWindow");
    }

    public void DeactivateMainMenu()
    {
        WindowManager.Singleton.CloseWindow("MainMenuWindow");
    }

    /// <summary>
    /// Mirrors ActivateFreeLookMode: it clears the flag, closes the cookie overlay through its
    /// guard, and closes the free-roam window.
    /// </summary>
    public void DeactivateFreeLookMode()
    {
        FreeRoamWindow.s_isFreeLook = false;
        DisableViewCookie();
        WindowManager.Singleton.CloseWindow("FreeRoamWindow");
    }

	/// <summary>
	/// Resets every window and empties the window stack before replaying mode entry. The previous
	/// mode is given as kNone, so no deactivate step runs and only the current mode's windows are
	/// opened. Subtitles then advance and inventory textures are refreshed.
	/// </summary>
	public void ResetUI()
	{
		WindowManager.Singleton.ResetAllWindows();
		WindowManager.Singleton.DEBUG_DeleteWindowStack();
		// Runs after the reset so that the windows it opens are not wiped straight away by
		// ResetAllWindows.
		ModeChanged(GameManager.Instance.m_gameModeManager.CurrentMode, eGameMode.kNone);
		var subtitles = WindowManager.Singleton.GetWindow<SubtitleWindow>("SubtitleWindow");
		subtitles.NextSubtitle();
		var inventory = WindowManager.Singleton.GetWindow<InventoryWindow>("InventoryWindow");
		inventory.UpdateTextures();
	}

    public void OnSceneUnloaded()
    {
        // Resets the windows but leaves the window stack and mode windows untouched, unlike
        // ResetUI.
        WindowManager.Singleton.ResetAllWindows();
    }

    #endregion

    #region Control Helpers
    /// <summary>
    /// Sets the static icon first and then the animation prefix, so when no animation exists the
    /// still icon remains visible.
    /// </summary>
    public static void SetAnimatedSprite(SpriteImage image, SpriteSequenceAnimation seqAnim, eGameInput input, bool clip)
    {
        SetSprite(image, input, clip);
        SetSpriteAnimation(seqAnim, input);
    }

    public static void SetSprite(SpriteImage image, eGameInput input, bool clip)
    {
        UIUtils.SetSprite(image, GetSpriteName(input), clip);
    }

    public static void SetSpriteAnimation(SpriteSequenceAnimation seqAnim, eGameInput input)
    {
        // An empty prefix means the binding has no animated frames, so the animation component is
        // switched off.
        seqAnim.namePrefix = GetSpritePrefix(input);
        if (string.IsNullOrEmpty(seqAnim.namePrefix))
            seqAnim.enabled = false;
    }

    /// <summary>
    /// Returns the animated sprite stem for the input's first usable binding under the current
    /// scheme. With the mouse scheme, keys are tried before mouse entries, and the first non-empty
    /// name wins. Example: keys [W, UpArrow] give "BTN_Icon_W_". A missing binding leaves
    /// TryGetValue's out value null and yields an empty string.
    /// </summary>
    public static string GetSpritePrefix(eGameInput input)
    {
        KeyBinding binding;
        GameManager.Instance.m_inputManager.m_keyBindings.TryGetValue((int)input, out binding);
        if (binding != null)
        {
            switch (CurrentScheme)
            {
                case InputUtils.ControlScheme.Mouse:
                    for (int i = 0; i < binding.m_key.Count; ++i)
                    {
                        string retVal = GetAnimatedSpriteName(binding.m_key[i]);
                        if (!string.IsNullOrEmpty(retVal))
                            return retVal;
                    }

                    for (int i = 0; i < binding.m_mouse.Count; ++i)
                    {
                        string retVal = GetAnimatedSpriteName(binding.m_mouse[i]);
                        if (!string.IsNullOrEmpty(retVal))
                            return retVal;
                    }
                    break;

                case InputUtils.ControlScheme.Controller:
                    // The controller type is read once per call and used for every joystick entry
                    // in the loop.
                    eControlType typeOfControl = GameManager.Instance.m_inputManager.GetControlType();

                    for (int i = 0; i < binding.m_joystick.Count; ++i)
                    {
                        string retVal = GetAnimatedSpriteName(binding.m_joystick[i], typeOfControl);
                        if (!string.IsNullOrEmpty(retVal))
                            return retVal;
                    }
                    break;
            }
        }

        return string.Empty;
    }

    /// <summary>
    /// Same search order as GetSpritePrefix but returns still-icon names. Every mouse entry maps to
    /// an empty string, so with the mouse scheme only keyboard keys can produce a name.
    /// </summary>
    public static string GetSpriteName(eGameInput input)
    {
        KeyBinding binding;
        GameManager.Instance.m_inputManager.m_keyBindings.TryGetValue((int)input, out binding);
        if (binding != null)
        {
            switch (CurrentScheme)
            {
                case InputUtils.ControlScheme.Mouse:
                    for (int i = 0; i < binding.m_key.Count; ++i)
                    {
                        string retVal = GetSpriteName(binding.m_key[i]);
                        if (!string.IsNullOrEmpty(retVal))
                            return retVal;
                    }

                    for (int i = 0; i < binding.m_mouse.Count; ++i)
                    {
                        string retVal = GetMouseSpriteName(binding.m_mouse[i]);
                        if (!string.IsNullOrEmpty(retVal))
                            return retVal;
                    }
                    break;

                case InputUtils.ControlScheme.Controller:
                    eControlType typeOfControl = GameManager.Instance.m_inputManager.GetControlType();

                    for (int i = 0; i < binding.m_joystick.Count; ++i)
                    {
                        string retVal = GetJoystickSpriteName(binding.m_joystick[i], typeOfControl);
                        if (!string.IsNullOrEmpty(retVal))
                            return retVal;
                    }
                    break;
            }
        }

        return string.Empty;
    }

    /// <summary>
    /// Looks only at the first bound key. W, A, S, D and the left mouse button count as animatable,
    /// and controller bindings are never considered.
    /// </summary>
    public static bool CanAnimate(eGameInput input)
    {
        if (GameManager.Instance.m_inputManager != null)
        {
            KeyBinding binding = GameManager.Instance.m_inputManager.GetKeyBinding(input);
            if (binding == null)
                return false;
            if (binding.m_key == null || binding.m_key.Count == 0)
                return false;

            switch (binding.m_key[0])
            {
                case KeyCode.W:
                case KeyCode.A:
                case KeyCode.S:
                case KeyCode.D:
                case KeyCode.Mouse0:
                    return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Keypad and top-row digits share one icon each. The four movement keys use "BTN_Icon_" names,
    /// so W gives "BTN_Icon_W_01", which is the animated stem "BTN_Icon_W_" followed by "01".
    /// Unlisted keys return empty, which lets callers move on to the next binding.
    /// </summary>
    public static string GetSpriteName(KeyCode key)
    {
        string prefix = "BTN_Icon_";
        switch (key)
        {
            case KeyCode.Mouse0:            return "Mouse_Left_Click_04";
            case KeyCode.Mouse1:            return "Mouse_Right_Click_01";
            case KeyCode.Mouse2:            return "Button_Scroll_Wheel";
            case KeyCode.Mouse3:            return "Mouse_Button_3";
            case KeyCode.Mouse4:            return "Mouse_Button_4";
            case KeyCode.Mouse5:            return "Mouse_Button_5";
            
            case KeyCode.Keypad0:
            case KeyCode.Alpha0:            return "Button_0";
            case KeyCode.Keypad1:
            case KeyCode.Alpha1:            return "Button_1";
            case KeyCode.Keypad2:
            case KeyCode.Alpha2:            return "Button_2";
            case KeyCode.Keypad3:
            case KeyCode.Alpha3:            return "Button_3";
            case KeyCode.Keypad4:
            case KeyCode.Alpha4:            return "Button_4";
            case KeyCode.Keypad5:
            case KeyCode.Alpha5:            return "Button_5";
            case KeyCode.Keypad6:
            case KeyCode.Alpha6:            return "Button_6";
            case KeyCode.Keypad7:
            case KeyCode.Alpha7:            return "Button_7";
            case KeyCode.Keypad8:
            case KeyCode.Alpha8:            return "Button_8";
            case KeyCode.Keypad9:
            case KeyCode.Alpha9:            return "Button_9";

            case KeyCode.A:                 return prefix + "A_01";
            case KeyCode.LeftAlt:           return "Button_Alt_Left";
            case KeyCode.RightAlt:          return "Button_Alt_Right";
            case KeyCode.B:                 return "Button_B";
            case KeyCode.BackQuote:         return "Button_Back_Quote";
            case KeyCode.Backslash:         return "Button_Slash";
            case KeyCode.C:                 return "Button_C";
            case KeyCode.Comma:             return "Button_Comma";
            case KeyCode.LeftControl:       return "Button_Ctrl_Left";
            case KeyCode.RightControl:      return "Button_Ctrl_Right";
            case KeyCode.D:                 return prefix + "D_01";
            case KeyCode.Delete:            return "Button_Delete";
            case KeyCode.E:                 return "Button_E";
            case KeyCode.End:               return "Button_End";
            case KeyCode.Equals:            return "Button_Equals";
            case KeyCode.F:                 return "Button_F";
            case KeyCode.G:                 return "Button_G";
            case KeyCode.H:                 return "Button_H";
            case KeyCode.Home:              return "Button_Home";
            case KeyCode.I:                 return "Button_I";
            case KeyCode.Insert:            return "Button_Insert";
            case KeyCode.J:                 return "Button_J";
            case KeyCode.K:                 return "Button_K";
            case KeyCode.L:                 return "Button_L";
            case KeyCode.M:                 return "Button_M";
            case KeyCode.KeypadMinus:
            case KeyCode.Minus:             return "Button_Minus";
            case KeyCode.N:                 return "Button_N";
            case KeyCode.O:                 return "Button_O";
            case KeyCode.P:                 return "Button_P";
            case KeyCode.PageUp:            return "Button_PgUp";
            case KeyCode.PageDown:          return "Button_PgDn";
            case KeyCode.Period:
            case KeyCode.KeypadPeriod:      return "Button_Period";
            case KeyCode.Q:                 return "Button_Q";
            case KeyCode.Quote:             return "Button_Quote";
            case KeyCode.R:                 return "Button_R";
            case KeyCode.RightBracket:      return "Button_Right_Bracket";
            case KeyCode.S:                 return prefix + "S_01";
            case KeyCode.Semicolon:         return "Button_Semicolon";
            case KeyCode.LeftShift:         return "Button_Shift_Left";
            case KeyCode.RightShift:        return "Button_Shift_Right";
            case KeyCode.Slash:
            case KeyCode.KeypadDivide:      return "Button_Back_Slash";
            case KeyCode.Space:             return "Button_Spacebar";
            case KeyCode.T:                 return "Button_T";
            case KeyCode.Tab:               return "Button_Tab";
            case KeyCode.U:                 return "Button_U";
            case KeyCode.V:                 return "Button_V";
            case KeyCode.W:                 return prefix + "W_01";
            case KeyCode.X:                 return "Button_X";
            case KeyCode.Y:                 return "Button_Y";
            case KeyCode.Z:                 return "Button_Z";

            case KeyCode.LeftBracket:       return "Button_Left_Bracket";
            case KeyCode.Return:
            case KeyCode.KeypadEnter:       return "Button_Enter";
            case KeyCode.UpArrow:           return "Button_Arrow_Up";
            case KeyCode.DownArrow:         return "Button_Arrow_Down";
            case KeyCode.LeftArrow:         return "Button_Arrow_Left";
            case KeyCode.RightArrow:        return "Button_Arrow_Right";
            default:                        return string.Empty;
        }
    }

    /// <summary>
    /// Returns empty for every mouse input.
    /// </summary>
    static string GetMouseSpriteName(eMouseInput mouseInput)
    {
        switch (mouseInput)
        {
            default: return string.Empty;
        }
    }

    /// <summary>
    /// Works in two passes: a prefix chosen by controller family, then a per-key name. Example: PS4
    /// with kR1 gives "Bouton_ps4" + "_R1_1" = "Bouton_ps4_R1_1". Unknown controller types return
    /// empty.
    /// </summary>
    static string GetJoystickSpriteName(eJoystickKey joystickKey, eControlType controlType)
    {
        string prefix = string.Empty;
        switch (controlType)
        {
            case eControlType.kPS3:
                prefix = "Bouton_ps3";
                break;
            case eControlType.kPS4:
                prefix = "Bouton_ps4";
                break;
            case eControlType.kXboxOne:
            case eControlType.kXbox360:
                prefix = "Bouton_xbox";
                break;
            default:
                break;
        }

        switch (controlType)
        {
            case eControlType.kPS3:
            case eControlType.kPS4:
                switch (joystickKey)
                {
                    case eJoystickKey.kStart: return "Icon_Options_Mouse";
                    // The two PlayStation generations differ only in the letter case of the select
                    // suffix.
                    case eJoystickKey.kSelect: return controlType == eControlType.kPS4 ? prefix + "_select" : prefix + "_Select";
                    case eJoystickKey.kDPadUp: return prefix + "Dpad";
                    case eJoystickKey.kDPadRight: return prefix + "Dpad";
                    case eJoystickKey.kDPadLeft: return prefix + "Dpad";
                    case eJoystickKey.kDPadDown: return prefix + "Dpad";
                    case eJoystickKey.kR1: return prefix + "_R1_1";
                    case eJoystickKey.kR2: return prefix + "_R2_1";
                    case eJoystickKey.kL1: return prefix + "_L1_1";
                    case eJoystickKey.kL2: return prefix + "_L2_1";
                    case eJoystickKey.kAction1: return "PS3_square1";
                    case eJoystickKey.kAction2: return "PS3_Triangle1";
                    case eJoystickKey.kAction3: return "PS3_circle1";
                    case eJoystickKey.kAction4: return "PS3_cross1";
                    case eJoystickKey.kPlatform: return prefix + "PS_Button";
                    // Stick clicks and both stick axes share one icon per side.
                    case eJoystickKey.kL3:
                    case eJoystickKey.kLeftStickX:
                    case eJoystickKey.kLeftStickY: return prefix + "_L_1";
                    case eJoystickKey.kR3:
                    case eJoystickKey.kRightStickX:
                    case eJoystickKey.kRightStickY: return prefix + "_R_1";
                    default: break;
                }
                break;
            case eControlType.kXboxOne:
            case eControlType.kXbox360:
                {
                    switch (joystickKey)
                    {
                        case eJoystickKey.kStart:
                            // The Xbox One start, select, bumper and trigger icons are fixed
                            // names. Xbox 360 builds them from the xbox prefix, so kR1 gives
                            // "Bouton_xbox_RB".
                            return controlType == eControlType.kXboxOne ? "Bouton_One_Start1" : prefix + "_Start";
                        case eJoystickKey.kSelect:
                            return controlType == eControlType.kXboxOne ? "Bouton_One_Select1" : prefix + "_Select";
                        case eJoystickKey.kDPadUp: return prefix + "Dpad";
                        case eJoystickKey.kDPadRight: return prefix + "Dpad";
                        case eJoystickKey.kDPadLeft: return prefix + "Dpad";
                        case eJoystickKey.kDPadDown: return prefix + "Dpad";
                        case eJoystickKey.kR1:
                            return controlType == eControlType.kXboxOne ? "Bouton_One_RB" : prefix + "_RB";
                        case eJoystickKey.kR2: 
                            return controlType == eControlType.kXboxOne ? "Bouton_One_RT" : prefix + "_RT";
                        case eJoystickKey.kR3: return prefix + "_R";
                        case eJoystickKey.kL1: 
                            return controlType == eControlType.kXboxOne ? "Bouton_One_LB" : prefix + "_LB";
                        case eJoystickKey.kL2: 
                            return controlType == eControlType.kXboxOne ? "Bouton_One_LT" : prefix + "_LT";
                        case eJoystickKey.kL3: return prefix + "_L";
                        // Both Xbox models share the prefixed face-button icons. Example: kAction4
                        // gives "Bouton_xboxA".
                        case eJoystickKey.kAction1: return prefix + "X";
                        case eJoystickKey.kAction2: return prefix + "Y";
                        case eJoystickKey.kAction3: return prefix + "B";
                        case eJoystickKey.kAction4: return prefix + "A";
                        case eJoystickKey.kPlatform: return prefix + "XBox";
                        case eJoystickKey.kLeftStickX: return prefix + "_L";

                        case eJoystickKey.kLeftStickY:
                            return prefix + "_L";
                        case eJoystickKey.kRightStickX: return prefix + "_R";
                        case eJoystickKey.kRightStickY: return prefix + "_R";

                        default: break;
                    }
                }
                break;
            case eControlType.kUnknown:
            default:
                break;
        }

        return string.Empty;
    }

    /// <summary>
    /// Only the movement keys have animated stems. Every other key falls back to its still icon, so
    /// GetSpritePrefix can return a still name such as "Button_E" for E.
    /// </summary>
    static string GetAnimatedSpriteName(KeyCode key)
    {
        string prefix = "BTN_Icon_";
        switch (key)
        {
            case KeyCode.A:                 return prefix + "A_";
            case KeyCode.D:                 return prefix + "D_";
            case KeyCode.S:                 return prefix + "S_";
            case KeyCode.W:                 return prefix + "W_";
            default:                        return GetSpriteName(key);
        }
    }

    /// <summary>
    /// Always falls back to the still mouse name.
    /// </summary>
    static string GetAnimatedSpriteName(eMouseInput mouseInput)
    {
        switch (mouseInput)
        {
            default: return GetMouseSpriteName(mouseInput);
        }
    }

    /// <summary>
    /// Xbox One gets its own prefix here, unlike the still lookup. Any key not matched below falls
    /// back to GetJoystickSpriteName. Example: Xbox One kR1 falls back to "Bouton_One_RB", and PS4
    /// kStart falls back to "Icon_Options_Mouse".
    /// </summary>
    static string GetAnimatedSpriteName(eJoystickKey joystickKey, eControlType controlType)
    {
        string prefix = string.Empty;
        switch (controlType)
        {
            case eControlType.kPS3:
                prefix = "Bouton_ps3";
                break;
            case eControlType.kPS4:
                prefix = "Bouton_ps4";
                break;
            case eControlType.kXbox360:
                prefix = "Bouton_xbox";
                break;
            case eControlType.kXboxOne:
                prefix = "Bouton_One";
                break;
            default:
                break;
        }

        switch (controlType)
        {
            case eControlType.kPS3:
            case eControlType.kPS4:
                switch (joystickKey)
                {
                    // PlayStation animated stems are the still names without the trailing "_1" or
                    // "1". For example, the animated R1 stem is "Bouton_ps4_R1" where the still
                    // icon is "Bouton_ps4_R1_1".
                    case eJoystickKey.kR1: return prefix + "_R1";
                    case eJoystickKey.kR2: return prefix + "_R2";
                    case eJoystickKey.kL1: return prefix + "_L1";
                    case eJoystickKey.kL2: return prefix + "_L2";
                    case eJoystickKey.kAction1: return "PS3_square";
                    case eJoystickKey.kAction2: return "PS3_Triangle";
                    case eJoystickKey.kAction3: return "PS3_circle";
                    case eJoystickKey.kAction4: return "PS3_cross";
                    case eJoystickKey.kL3:
                    case eJoystickKey.kLeftStickX:
                    case eJoystickKey.kLeftStickY: return prefix + "_L";
                    case eJoystickKey.kR3:
                    case eJoystickKey.kRightStickX:
                    case eJoystickKey.kRightStickY: return prefix + "_R";
                    default: break;
                }
                break;
            case eControlType.kXboxOne:
                // Only select and start have animated Xbox One stems. Example: kStart gives
                // "Bouton_One_Start".
                switch (joystickKey)
                {
                    case eJoystickKey.kSelect: return prefix + "_Select";
                    case eJoystickKey.kStart: return prefix + "_Start";
                    default: break;
                }
                break;
            case eControlType.kXbox360:
            case eControlType.kUnknown:
            default:
                break;
        }

        return GetJoystickSpriteName(joystickKey, controlType);
    }
    #endregion

    #region Button Get
    /// <summary>
    /// Returns a bracketed tag that text can embed for the input, using the same scheme and binding
    /// order as GetSpriteName. A mouse entry always yields a non-empty tag, so with the mouse
    /// scheme the search stops at the first mouse entry once no key has matched.
    /// </summary>
    public static string GetInlineString(eGameInput input)
    {
        KeyBinding binding;
        GameManager.Instance.m_inputManager.m_keyBindings.TryGetValue((int)input, out binding);
        if (binding != null)
        {
            switch (CurrentScheme)
            {
                case InputUtils.ControlScheme.Mouse:
                    for (int i = 0; i < binding.m_key.Count; ++i)
                    {
                        string retVal = GetInlineKeyString(binding.m_key[i]);
                        if (!string.IsNullOrEmpty(retVal))
                            return retVal;
                    }

                    for (int i = 0; i < binding.m_mouse.Count; ++i)
                    {
                        string retVal = GetInlineKeyString(binding.m_mouse[i]);
                        if (!string.IsNullOrEmpty(retVal))
                            return retVal;
                    }
                    break;

                case InputUtils.ControlScheme.Controller:
                    eControlType typeOfControl = GameManager.Instance.m_inputManager.GetControlType();

                    for (int i = 0; i < binding.m_joystick.Count; ++i)
                    {
                        string retVal = GetInlineKeyString(binding.m_joystick[i], typeOfControl);
                        if (!string.IsNullOrEmpty(retVal))
                            return retVal;
                    }
                    break;
            }
        }

        return string.Empty;
    }

    /// <summary>
    /// Keypad and top-row digits share one tag, and arrow keys use the BA prefix with a direction
    /// letter. Unlisted keys return empty so the caller moves on to the next binding.
    /// </summary>
    static string GetInlineKeyString(KeyCode key)
    {
        switch (key)
        {
            case KeyCode.Mouse0: return "[MOUSEL]";
            case KeyCode.Mouse1: return "[MOUSER]";
            case KeyCode.Mouse2: return "[SCROLL]";
            case KeyCode.Mouse3: return "[MOUSE3]";
            case KeyCode.Mouse4: return "[MOUSE4]";
            case KeyCode.Mouse5: return "[MOUSE5]";

            case KeyCode.Keypad0:
            case KeyCode.Alpha0: return "[0]";
            case KeyCode.Keypad1:
            case KeyCode.Alpha1: return "[1]";
            case KeyCode.Keypad2:
            case KeyCode.Alpha2: return "[2]";
            case KeyCode.Keypad3:
            case KeyCode.Alpha3: return "[3]";
            case KeyCode.Keypad4:
            case KeyCode.Alpha4: return "[4]";
            case KeyCode.Keypad5:
            case KeyCode.Alpha5: return "[5]";
            case KeyCode.Keypad6:
            case KeyCode.Alpha6: return "[6]";
            case KeyCode.Keypad7:
            case KeyCode.Alpha7: return "[7]";
            case KeyCode.Keypad8:
            case KeyCode.Alpha8: return "[8]";
            case KeyCode.Keypad9:
            case KeyCode.Alpha9: return "[9]";

            case KeyCode.A: return "[A]";
            case KeyCode.LeftAlt: return "[LALT]";
            case KeyCode.RightAlt: return "[RALT]";
            case KeyCode.B: return "[B]";
            case KeyCode.BackQuote: return "[`]";
            case KeyCode.Backslash: return "[B/]";
            case KeyCode.C: return "[C]";
            case KeyCode.Comma: return "[,]";
            case KeyCode.LeftControl: return "[LCTRL]";
            case KeyCode.RightControl: return "[RCTRL]";
            case KeyCode.D: return "[D]";
            case KeyCode.Delete: return "[DEL]";
            case KeyCode.E: return "[E]";
            case KeyCode.End: return "[END]";
            case KeyCode.Equals: return "[=]";
            case KeyCode.F: return "[F]";
            case KeyCode.G: return "[G]";
            case KeyCode.H: return "[H]";
            case KeyCode.Home: return "[HOME]";
            case KeyCode.I: return "[I]";
            case KeyCode.Insert: return "[INS]";
            case KeyCode.J: return "[J]";
            case KeyCode.K: return "[K]";
            case KeyCode.L: return "[L]";
            case KeyCode.M: return "[M]";
            case KeyCode.KeypadMinus:
            case KeyCode.Minus: return "[MINUS]";
            case KeyCode.N: return "[N]";
            case KeyCode.O: return "[O]";
            case KeyCode.P: return "[P]";
            case KeyCode.PageUp: return "[PGUP]";
            case KeyCode.PageDown: return "[PGDN]";
            case KeyCode.Period:
            case KeyCode.KeypadPeriod: return "[.]";
            case KeyCode.Q: return "[Q]";
            case KeyCode.Quote: return "[QUOTE]";
            case KeyCode.R: return "[R]";
            case KeyCode.RightBracket: return "[RBRKT]";
            case KeyCode.S: return "[S]";
            case KeyCode.Semicolon: return "[;]";
            case KeyCode.LeftShift: return "[LSHIFT]";
            case KeyCode.RightShift: return "[RSHIFT]";
            case KeyCode.Slash:
            case KeyCode.KeypadDivide: return "[/]";
            case KeyCode.Space: return "[SPACE]";
            case KeyCode.T: return "[T]";
            case KeyCode.Tab: return "[TAB]";
            case KeyCode.U: return "[U]";
            case KeyCode.V: return "[V]";
            case KeyCode.W: return "[W]";
            case KeyCode.X: return "[X]";
            case KeyCode.Y: return "[Y]";
            case KeyCode.Z: return "[Z]";

            case KeyCode.LeftBracket: return "[LBRKT]";
            case KeyCode.Return:
            case KeyCode.KeypadEnter: return "[ENTER]";
            case KeyCode.UpArrow: return "[BAU]";
            case KeyCode.DownArrow: return "[BAD]";
            case KeyCode.LeftArrow: return "[BAL]";
            case KeyCode.RightArrow: return "[BAR]";
            default: return string.Empty;
        }
    }

    /// <summary>
    /// Returns a tag for every value. Values not listed fall to "[MOUSE]", so this lookup never
    /// yields an empty string.
    /// </summary>
    static string GetInlineKeyString(eMouseInput mouseInput)
    {
        switch (mouseInput)
        {
            case eMouseInput.kNone: return "[MOUSEL]";
            case eMouseInput.kMiddleButton: return "[MOUSER]";
            case eMouseInput.kLeftButton: return "[SCROLL]";
            default: return "[MOUSE]";
        }
    }

    /// <summary>
    /// Joins a family prefix with a per-key suffix. Example: PS4 with kAction4 gives "[P" + "AD]" =
    /// "[PAD]", and Xbox with kDPadUp gives "[XDPU]". Stick clicks and both stick axes share one
    /// tag per side.
    /// </summary>
    static string GetInlineKeyString(eJoystickKey joystickKey, eControlType controlType)
    {
        string prefix = string.Empty;
        switch (controlType)
        {
            case eControlType.kPS3:
            case eControlType.kPS4:
                prefix = "[P";
                break;
            case eControlType.kXboxOne:
            case eControlType.kXbox360:
                prefix = "[X";
                break;
        }
        switch (joystickKey)
        {
            case eJoystickKey.kStart: return prefix + "ST]";
            case eJoystickKey.kSelect: return prefix + "SEL]";
            case eJoystickKey.kDPadUp: return prefix + "DPU]"; 
            case eJoystickKey.kDPadRight: return prefix + "DPR]"; 
            case eJoystickKey.kDPadLeft: return prefix + "DPL]";
            case eJoystickKey.kDPadDown: return prefix + "DPD]"; 
            case eJoystickKey.kR1: return prefix + "R1]";
            case eJoystickKey.kR2: return prefix + "R2]";
            case eJoystickKey.kL1: return prefix + "L1]";
            case eJoystickKey.kL2: return prefix + "L2]";
            case eJoystickKey.kAction1: return prefix + "AL]";
            case eJoystickKey.kAction2: return prefix + "AU]";
            case eJoystickKey.kAction3: return prefix + "AR]";
            case eJoystickKey.kAction4: return prefix + "AD]";
            case eJoystickKey.kPlatform: return "PLAT]";
            case eJoystickKey.kL3: 
            case eJoystickKey.kLeftStickX: 
            case eJoystickKey.kLeftStickY: return prefix + "L]";
            case eJoystickKey.kR3: 
            case eJoystickKey.kRightStickX: 
            case eJoystickKey.kRightStickY: return prefix + "R]";
            default: return string.Empty;
        }
    }
    #endregion

    #region Accessors
    /// <summary>
    /// Uppercasing first makes the removal of the "SMS_CHARACTER_" prefix case-insensitive.
    /// Example: "sms_character_mom" becomes "MOM", which is compared in lower case and mapped to a
    /// fixed sprite name. Any other remainder is passed through UIUtils.ToTitleCase. A null
    /// argument throws.
    /// </summary>
    public static string GetContactSprite(string str)
    {
        str = str.ToUpper().Replace("SMS_CHARACTER_", string.Empty);
        switch (str.ToLower())
        {
            case "mom": return "Joyce";
            default: return UIUtils.ToTitleCase(str);
        }
    }

    /// <summary>
    /// Returns the PC network label constant whatever the platform.
    /// </summary>
    public static string GetNetworkString()
    {
        return s_pcNetwork;
    }

    /// <summary>
    /// Runs on every platform-user change. Both the main-menu and title profile labels show the
    /// user's name, or the missing-profile text together with its localization key. Does nothing if
    /// the main menu window cannot be found.
    /// </summary>
    public void SetupPlayerProfileDisplay()
    {
        var window = WindowManager.Singleton.GetWindow<TitleWindow>("MainMenuWindow");
        if (window != null)
        {
            if (PlatformUserManager.HasValidUser())
            {
                window.m_mainMenu.m_profileLabel.text = PlatformUserManager.s_currentUser.m_abstractedUserName;
                window.m_mainMenu.m_profileLabel.textKey = string.Empty;

                window.m_profileLabel.text = PlatformUserManager.s_currentUser.m_abstractedUserName;
                window.m_profileLabel.textKey = string.Empty;
            }
            else
            {
                window.m_mainMenu.m_profileLabel.text = "No Profile Signed In";
                window.m_mainMenu.m_profileLabel.textKey = "GLOBAL_CODE_PROFILEMISSINGMSG";

                window.m_profileLabel.text = "No Profile Signed In";
                window.m_profileLabel.textKey = "GLOBAL_CODE_PROFILEMISSINGMSG";
            }
        }
    }
    #endregion

    /// <summary>
    /// The scene and mid-level checkpoint resets both come down to resetting every window.
    /// </summary>
    public void ResetWindowsForSceneCheckpoint()
    {
        ResetWindows();
    }

    public void ResetWindowsForMidLevelCheckpoint()
    {
        ResetWindows();
    }

    void ResetWindows()
    {
        WindowManager.Singleton.ResetAllWindows();
    }

    public void ResetWindowsForUserDataChange()
    {
        // Setting null before the same episode makes the scene window go through a change of
        // episode rather than a repeated assignment, so it rebuilds for the new user's data.
        var scene = WindowManager.Singleton.GetWindow<SceneSelectionWindow>("SceneSelectionWindow");
        if (scene != null)
        {
            var episode = GameManager.Instance.m_gameDataManager.currentEpisode;

            scene.SetEpisode(null);
            scene.SetEpisode(episode);
        }
    }

    public bool ControllerOpenedPause
    {
        get { return m_controllerOpenedPause; }
    }

    /// <summary>
    /// True only while a pause window opened by ControllerPause is showing. ControllerUnpause
    /// clears it.
    /// </summary>
    bool m_controllerOpenedPause = false;

    void CheckControllerConnection()
    {
        // Stops here while a disconnect pause is already up or a modal popup is active.
        if (m_controllerOpenedPause
            || null != PopupWindow.Singleton && PopupWindow.Singleton.IsModalActive())
            return;

        bool controllerIsDisconnected = false;
        if (controllerIsDisconnected)
        {
            ControllerPause();
        }
    }

    /// <summary>
    /// Undoes ControllerPause: it clears both flags, tells the current window, shows the main menu
    /// continue button again, restores the pause options hidden for the popup, and resumes the
    /// splash.
    /// </summary>
    public void ControllerUnpause()
    {
        m_controllerDisconnected = false;
        m_controllerOpenedPause = false;
        WindowManager.Singleton.CurrentWindow.HandleControllerUnpause();
        var _menu = WindowManager.Singleton.GetWindow<TitleWindow>("MainMenuWindow");
        _menu.m_titleContinue.gameObject.SetActive(true);
        var pause = WindowManager.Singleton.GetWindow<PauseWindow>("PauseWindow");
        if (pause)
        {
            pause.m_options.Show();
        }
        SplashScreen.PauseSplash(false);
    }

    /// <summary>
    /// A disconnect pause is held back while the loading or splash window is open.
    /// </summary>
    bool CanPauseForController()
    {
        if (WindowManager.Singleton.IsWindowOpen("LoadingWindow"))
            return false;
        if (WindowManager.Singleton.IsWindowOpen("SplashScreenWindow"))
            return false;
        return true;
    }

    public bool ControllerDisconnected
    {
        get { return m_controllerDisconnected; }
    }

    /// <summary>
    /// Set by ControllerPause and cleared by ControllerUnpause. The wait coroutine polls it to tell
    /// whether the controller came back while the pause was deferred.
    /// </summary>
    bool m_controllerDisconnected = false;

    /// <summary>
    /// Checks every second frame, because of the two yields, until pausing is allowed or the
    /// disconnect has been cleared. It only calls ControllerPause if the disconnect is still
    /// pending.
    /// </summary>
    IEnumerator WaitToPauseForController()
    {
        while (m_controllerDisconnected && !CanPauseForController())
        {
            yield return null;
            yield return null;
        }
        if (m_controllerDisconnected)
        {
            ControllerPause();
        }
    }

    public void ControllerPause()
    {
        // Set before the deferral check so the wait coroutine's loop sees a pending disconnect.
        m_controllerDisconnected = true;
        if (!CanPauseForController())
        {
            GameManager.Instance.StartCoroutine(WaitToPauseForController());
            return;
        }

        // The pause window is opened only outside debug mode and the main menu, and only if no
        // journal or pause window is open. Its options are hidden so the popup's continue button
        // is the way back. The flag records whether this path opened the pause.
        if (!GameManager.Instance.m_gameModeManager.isDebug
            && GameManager.Instance.m_gameModeManager.CurrentMode != eGameMode.kMainMenu
            && !WindowManager.Singleton.IsWindowOpen("JournalWindow")
            && !WindowManager.Singleton.IsWindowOpen("PauseWindow"))
        {
            WindowManager.Singleton.OpenWindow("PauseWindow", false);
            var pause = WindowManager.Singleton.GetWindow<PauseWindow>("PauseWindow");
            pause.m_options.Hide();
            m_controllerOpenedPause = true;
        }
        else
        {
            m_controllerOpenedPause = false;
        }

        // The splash is paused whether or not a pause window was opened.
        SplashScreen.PauseSplash(true);

        // Both popups route their continue button to ControllerUnpause. The localized popup uses
        // text keys, while the other uses fixed English text.
        if (Localization.s_useLocalization)
            PopupWindow.Singleton.EnableLocalizedPopup("GLOBAL_CODE_CONTROLLOST", "GLOBAL_CODE_CONTROLLOSTMSG", "GLOBAL_CODE_CONTINUE", ControllerUnpause, eGameInput.kMenuSelect);
        else
            PopupWindow.Singleton.EnablePopup("Controller Disconnected!", "The controller has been disconnected. Please reconnect it to continue.", "Continue", ControllerUnpause, eGameInput.kMenuSelect);

        var _menu = WindowManager.Singleton.GetWindow<TitleWindow>("MainMenuWindow");
        // The main menu continue button is hidden while the disconnect popup is up, and
        // ControllerUnpause shows it again.
        _menu.m_titleContinue.gameObject.SetActive(false);
    }

    /// <summary>
    /// Runs only while the game has focus. The cursor is unlocked first so that DetermineMouseState
    /// decides the final lock state after the resize.
    /// </summary>
    public void OnScreenResize()
    {
        if (GameManager.Instance.HasFocus)
        {
            Cursor.lockState = CursorLockMode.None;
            GameManager.Instance.DetermineMouseState();
        }
    }

    public static InputUtils.MouseState s_currentControlState;
}
