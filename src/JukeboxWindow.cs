/*
 * Lets the player arrange a playlist and then enter a zen mode that plays it in a dedicated
 * ambient level. Awake subscribes to control-scheme changes, which OnDestroy removes, builds the
 * shared jukebox level and initialises the playlist control. EnterZenPressed sets the mode flags,
 * hides the playlist and switches level, and LevelSwitchComplete hands the songs to the zen
 * jukebox. While in zen mode, Update leaves on the back input and answers any other input with a
 * leave prompt. Back outside zen mode unloads the level and returns to the main menu.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class JukeboxWindow : DawnWindow {
    public UIPlaylistControl m_playlist;
    /// <summary>
    /// Static, so every instance shares it; each Awake replaces it with a new AmbientLevel.
    /// </summary>
    public static AmbientLevel s_jukeboxLevel;
    public const string c_jukeboxLevelName = "zenjuke_price_house.bytes";
    public const string c_jukeboxLevelNameLoc = "zenjuke_price_house_loc.bytes";
    /// <summary>
    /// Set on entering zen mode and cleared in _Close; while set, Back does nothing.
    /// </summary>
    private bool m_inZenMode;

    public override void Awake() {
        base.Awake();
        SchemeManager.onSchemeChange += SetControlType;
        SetControlType();

        s_jukeboxLevel = new AmbientLevel(c_jukeboxLevelName, c_jukeboxLevelNameLoc, true);
        m_playlist.Init();
    }

    private void OnDestroy()
    {
        SchemeManager.onSchemeChange -= SetControlType;
    }

    public override void OnOpen() {
        m_playlist.Setup();
    }

    public void EnterZenPressed() {
        GameHub.Instance.m_gameModeManager.zenJukeboxMode = true;
        GameHub.Instance.m_gameModeManager.collectableMode = true;
        m_inZenMode = true;
        m_playlist.gameObject.SetActive(false);
        // LevelSwitchComplete runs once the level switch finishes, so the playlist is read only
        // then.
        GameHub.Instance.m_levelManager.SwitchToLevel(s_jukeboxLevel, true, new Action(LevelSwitchComplete), false);
    }

    public void LevelSwitchComplete() {
        // Copies each entry's Song in playlist order.
        List<_1C948E24B.BacktalkCue> playlist = new List<_1C948E24B.BacktalkCue>();
        for (int i = 0; i < m_playlist.Playlist.Count; i++) {
            playlist.Add(m_playlist.Playlist[i].Song);
        }
        GameHub.Instance.m_zenJukebox.Start(playlist);
    }

    private void Update() {
        // All four conditions must hold: input accepted, a GameHub present, zen mode on and no
        // loading window open.
        if (m_acceptingInput && GameHub.Instance != null && GameHub.Instance.m_gameModeManager.zenJukeboxMode && WindowManager.Singleton.IsWindowOpen("LoadingWindow") == false) {
            // The back input is tested before the any-input case, so pressing it leaves instead of
            // showing the prompt.
            if (GameHub.Instance.m_inputManager.GetInputState(eGameInput.kZenMomentBack, true, true, true) == eInputState.kDown) {
                LeaveZenPressed();
            }
            else if (GameHub.Instance.m_inputManager.GetInputState(eGameInput.kAny, true, true, true) == eInputState.kDown) {
                string trans = Language.Get("VERB_LEAVE");
                // With no message running, a new five-second prompt is shown that is bound to the
                // back input and calls LeaveZenPressed. Otherwise only the text of the running
                // prompt is replaced, so repeated presses do not stack prompts. The prefix tag
                // depends on the scheme and controller family, and other combinations show
                // nothing.
                if (InformUI.InformMessageRunning() == false) {
                    if (SchemeSettings.CurrentScheme == SchemeManager.ControlScheme.Controller && (GameHub.Instance.m_inputManager.GetControlType() == eControlType.kXbox360 || GameHub.Instance.m_inputManager.GetControlType() == eControlType.kXboxOne)) {
                        InformUI.ShowInformMessage("[XAR] " + trans, 5f, GameHub.Instance.m_graphManager.CurrentGraphNode, eGameInput.kZenMomentBack, new Action(LeaveZenPressed));
                    }
                    else if (SchemeSettings.CurrentScheme == SchemeManager.ControlScheme.Controller && (GameHub.Instance.m_inputManager.GetControlType() == eControlType.kPS3 || GameHub.Instance.m_inputManager.GetControlType() == eControlType.kPS4)) {
                        InformUI.ShowInformMessage("[PAR] " + trans, 5f, GameHub.Instance.m_graphManager.CurrentGraphNode, eGameInput.kZenMomentBack, new Action(LeaveZenPressed));
                    }
                    else if (SchemeSettings.CurrentScheme == SchemeManager.ControlScheme.Mouse) {
                        InformUI.ShowInformMessage("[SPACE] " + trans, 5f, GameHub.Instance.m_graphManager.CurrentGraphNode, eGameInput.kZenMomentBack, new Action(LeaveZenPressed));
                    }
                }
                else if (SchemeSettings.CurrentScheme == SchemeManager.ControlScheme.Controller && (GameHub.Instance.m_inputManager.GetControlType() == eControlType.kXbox360 || GameHub.Instance.m_inputManager.GetControlType() == eControlType.kXboxOne)) {
                    InformUI.UpdateInformMessage("[XAR] " + trans);
                }
                else if (SchemeSettings.CurrentScheme == SchemeManager.ControlScheme.Controller && (GameHub.Instance.m_inputManager.GetControlType() == eControlType.kPS3 || GameHub.Instance.m_inputManager.GetControlType() == eControlType.kPS4)) {
                    InformUI.UpdateInformMessage("[PAR] " + trans);
                }
                else if (SchemeSettings.CurrentScheme == SchemeManager.ControlScheme.Mouse) {
                    InformUI.UpdateInformMessage("[SPACE] " + trans);
                }
            }
        }

    }

    public void LeaveZenPressed() {
        // Presses made before the level has fully loaded are ignored.
        if (s_jukeboxLevel.m_currentLoadState == AmbientLevel.eLoadState.kLoaded) {
            GameHub.Instance.ReturnToSpecificMenu(GameHub.eReturnToMenuOptions.kZenJukebox, true);
        }
    }

    public override void _Close() {
        // Clearing the flag lets Back work the next time the window is open.
        m_inZenMode = false;
        base._Close();
    }

    public void SetControlType() {
        m_playlist.SetControlType();
    }

    public override void UpdateAcceptingInput() {
        base.UpdateAcceptingInput();
        // Passes this window's current input state to the playlist control.
        m_playlist.UpdateAcceptingInput(m_acceptingInput);
    }

    public override void Back() {
        if (m_inZenMode == false) { 
            CloseWindow();
            // Any state other than not loaded is unloaded, including a level still loading.
            if (s_jukeboxLevel.m_currentLoadState != AmbientLevel.eLoadState.kNotLoaded) {
                GameHub.Instance.m_levelManager.UnloadCurrentLevel(true);
            }
            // The main menu is shown again, as the episode select's Back does (after the zen level it is not open).
            TitleWindow menu = WindowManager.Singleton.GetWindow<TitleWindow>("MainMenuWindow");
            WindowManager.Singleton.OpenWindow(menu, false);
            menu.OpenMainMenu();
        }
    }
}
