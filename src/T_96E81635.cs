/*
 * Drives the main menu. Setup starts menu music and ambience if they are not already playing, asks
 * whether the server is online, resets the view, fills and scrolls the news label, and arranges
 * the options bar. A server check runs again only after the last check failed, its five-minute
 * interval has passed, or the connection state has changed, and only one request runs at a time.
 * The open methods hide the menu's buttons and title and open other windows, while BackPressed and
 * Reopen bring the controls back. Connection changes and server replies swap the news text, show
 * popups and switch the account button.
 */
using OSuite;
using System;
using UnityEngine;

public class T_96E81635 : MonoBehaviour
{
    public UIPanel m_scrollingPanel;
    public T_2C4BC087 m_scrollingTweenReset;
    public TweenPosition m_scrollingTween;
    public UILabel m_scrollingLabel;
    public UILabel m_versionLabel;
    public UILabel m_profileLabel;
    public T_51AF6A60 m_buttons;
    public T_9E2FDFCF m_exitButton;
    public T_9E2FDFCF m_seAccountBtn;
    public T_3B86D32F m_seAccountUI;
    public T_1FBA79F9 m_options;
    public T_6BD00C7B m_window;
    private bool _serverStatusChecked;
    /// <summary>
    /// Last known server result; it starts true so the first failure counts as a change and shows a
    /// popup.
    /// </summary>
    private bool _serverOnline = true;
    private bool _checkingServer = false;
    /// <summary>
    /// Tick zero, so the first interval test in Setup always finds a check due.
    /// </summary>
    private DateTime _lastServerCheck = new DateTime(0);
    private TimeSpan _serverCheckInterval = new TimeSpan(0, 5, 0);
    /// <summary>
    /// At 0.008 seconds per pixel the news text scrolls at 125 pixels per second.
    /// </summary>
    private float _scrollSecondsPerPixel = 0.008f;

    public void Awake()
    {
        this.m_exitButton.gameObject.SetActive(true);
    }

    public void Start()
    {
        if (T_A6E913D1.Instance.m_networkManager != null)
        {
            // Connection changes reach HandleConnectionStateChanged only when a network manager
            // exists at Start.
            T_A6E913D1.Instance.m_networkManager.AddConnetionStateChangedDelegate(HandleConnectionStateChanged);
        }
    }

    public void Setup()
    {
        if (T_E8819104.Singleton)
        {
            // Music and ambience start only when not already playing, so coming back to the menu
            // does not restart them.
            if (!T_E8819104.Singleton.isSoundPlaying(T_408CFC35.s_menuMusicPerams))
            {
                T_E8819104.Singleton.Play(T_408CFC35.s_menuMusicPerams, 0L, 0.3f, false);
            }
            if (!T_E8819104.Singleton.isSoundPlaying(T_408CFC35.GetCurrentAmbientSound()))
            {
                T_408CFC35.s_menuAmbienceTokenID = T_E8819104.Singleton.PlaySound(T_408CFC35.GetCurrentAmbientSound(), ref T_408CFC35.s_menuAmbienceToken, T_408CFC35.s_menuAmbienceTokenID, 0L, 0.5f, false);
            }
        }
        // Clearing the flag forces a new request; otherwise CheckServerOnline below does nothing.
        if (!_serverOnline || DateTime.Now - _lastServerCheck > _serverCheckInterval)
        {
            _serverStatusChecked = false;
        }
        CheckServerOnline();
        ResetView();
        UseDefaultInfoCastText(!T_745393DF.HasValidUser());
        // NextNews runs after the text is set because it sizes the scroll from the label width.
        NextNews();
        this.m_versionLabel.text = T_A6E913D1.GAME_VERSION;
        // The version label stays visible when there is no Instance or debug options are allowed.
        if (T_A6E913D1.Instance != null && !T_A6E913D1.Instance.IsAllowDebugOptions())
        {
            this.m_versionLabel.gameObject.SetActive(false);
        }
        else
        {
            this.m_versionLabel.gameObject.SetActive(true);
        }
        SetOptions(false, false, true, false, "GLOBAL_UI_SELECT", true);
        this.m_options.SetVisible(3, false, true);
        // Option button 2 is hidden on PC on the plain menu; LanriTixAccount turns this off for
        // the account screen.
        this.m_options.m_buttons[2].m_hideOnPC = true;
        this.m_options.m_buttons[2].SetVisible(true);
        gameObject.SetActive(true);
    }

    /// <summary>
    /// Controls stay hidden while another window is on top (an overlay such as the saving icon
    /// does not count) or the account screen is open, so they are not drawn beneath it.
    /// </summary>
    public void Reopen()
    {
        // Controls stay hidden while a non-overlay window other than this one is current, or while
        // the account screen is shown.
        if (T_E7B3064D.Singleton.CurrentWindow != m_window && T_E7B3064D.Singleton.CurrentWindow.WindowType != eWindowType.kOverlay)
        {
            ToggleControls(false);
        }
        else if (m_seAccountUI.gameObject.activeInHierarchy)
        {
            ToggleControls(false);
        }
        else
        {
            ResetView();
        }
        this.m_buttons.RepositionTable();
    }

    private void ToggleControls(bool visible)
    {
        m_buttons.gameObject.SetActive(visible);
        m_window.m_titleImage.SetActive(visible);
    }

    public void SetupEpisodeSelect()
    {
        ToggleControls(false);
        T_63A31627 window = T_E7B3064D.Singleton.GetWindow<T_63A31627>("SceneSelectionWindow");
        window.OpenWindow(false);
    }

    public void OpenEpisodeSelect()
    {
        ToggleControls(false);
        T_63A31627 window = T_E7B3064D.Singleton.GetWindow<T_63A31627>("SceneSelectionWindow");
        window.OpenWindow(false);
        window.OpenEpisodeSelect();
    }

    public void OpenSettings()
    {
        ToggleControls(false);
        T_E7B3064D.Singleton.OpenWindow("SettingsWindow", false);
        HideOptions();
    }

    public void OpenExtras()
    {
        ToggleControls(false);
        T_E7B3064D.Singleton.OpenWindow("ExtrasWindow", false);
        this.SetOptions(false, false, true, false, "GLOBAL_UI_SELECT", true);
    }

    public void OpenJukebox()
    {
        ToggleControls(false);
        T_E7B3064D.Singleton.OpenWindow("JukeboxWindow", false);
        HideOptions();
    }

    public void BuyMoreLIS()
    {
        T_7240AD8F.Singleton.EnablePopup("Unavailable", "This functionality is not ready yet.", "OK", string.Empty, null, null, eGameInput.kMenuSelect, eGameInput.kMenuBack, false, null, false);
    }

    public void LanriTixAccount()
    {
        // A fresh server check is forced each time the account screen is requested.
        _serverStatusChecked = false;
        CheckServerOnline();
        // Without a network manager, the network and sign-in checks are skipped and the account
        // screen opens straight away.
        if (T_A6E913D1.Instance.m_networkManager != null)
        {
            if (T_A6E913D1.Instance.m_networkManager.CurrentNetworkState != T_4CC5666A.NetworkState.Online)
            {
                // Closing this popup runs OnPopupClosed, which goes back while still offline.
                T_7240AD8F.Singleton.EnablePopup(string.Empty, T_A7F32A9D.Get("CHOICES_CODE_DISCONNECTED").Replace("[Network]", T_408CFC35.GetNetworkString()), T_A7F32A9D.Get("GLOBAL_CODE_CONTINUE"), OnPopupClosed, eGameInput.kMenuSelect);
                return;
            }
            if ((AuthenticationManager.Instance.PlayerAccount == null) || !AuthenticationManager.Instance.PlayerAccount.IsSignedIn())
            {
                T_7240AD8F.Singleton.EnablePopup(string.Empty, T_A7F32A9D.Get("MAINMENU_UI_SEA_ERROR").Replace("[Network]", T_408CFC35.GetNetworkString()), T_A7F32A9D.Get("GLOBAL_CODE_CONTINUE"), null, eGameInput.kMenuSelect);
                return;
            }
        }
        ToggleControls(false);
        m_seAccountUI.Setup();
        this.m_options.m_buttons[2].m_hideOnPC = false;
        this.m_options.m_buttons[2].m_checkButtons = true;
        SetOptions(false, false, true, false, "MAINMENU_CODE_ACCEPT", true);
    }

    /// <summary>
    /// Goes back when still offline or when the account screen is open; BackPressed then calls
    /// Setup, which closes that screen.
    /// </summary>
    private void OnPopupClosed()
    {
        if (T_A6E913D1.Instance.m_networkManager != null)
        {
            if ((T_A6E913D1.Instance.m_networkManager.CurrentNetworkState != T_4CC5666A.NetworkState.Online) || m_seAccountUI.gameObject.activeSelf)
            {
                BackPressed();
            }
        }
    }

    public void HandleConnectionStateChanged(T_4CC5666A.NetworkState state)
    {
        // Any state change makes the next CheckServerOnline ask the server again.
        _serverStatusChecked = false;
        if (state != T_4CC5666A.NetworkState.Online)
        {
            // When network features are blocked, the default info text replaces the disconnect
            // message in the ticker, though the popup is still shown.
            if (!T_745393DF.BlockNetworkFunctionality)
            {
                this.m_scrollingLabel.textKey = string.Empty;
                this.m_scrollingLabel.text = T_A7F32A9D.Get("CHOICES_CODE_DISCONNECTED").Replace("[Network]", T_408CFC35.GetNetworkString());
            }
            else
            {
                this.m_scrollingLabel.textKey = string.Empty;
                this.m_scrollingLabel.text = T_A7F32A9D.Get("INFOCAST_DEFAULT").Replace("[Network]", T_408CFC35.GetNetworkString());
            }
            T_7240AD8F.Singleton.EnablePopup(string.Empty, T_A7F32A9D.Get("CHOICES_CODE_DISCONNECTED").Replace("[Network]", T_408CFC35.GetNetworkString()), T_A7F32A9D.Get("GLOBAL_CODE_CONTINUE"), OnPopupClosed, eGameInput.kMenuSelect);
        }
        else if (T_745393DF.BlockNetworkFunctionality)
        {
            this.m_scrollingLabel.text = T_A7F32A9D.Get("INFOCAST_DEFAULT").Replace("[Network]", T_408CFC35.GetNetworkString());
        }
        else
        {
            // T_4A9DF98D is initialized first if needed, and the scroll text is then requested
            // either way.
            if (T_4A9DF98D.IsDDNAInitialized())
            {
                T_4A9DF98D.GetScrollText(true);
            }
            else
            {
                T_4A9DF98D.DDNAInitialize();
                T_4A9DF98D.GetScrollText(true);
            }
        }
        CheckServerOnline();
    }

    public void UseDefaultInfoCastText(bool useDefault)
    {
        if (useDefault)
        {
            this.m_scrollingLabel.text = T_A7F32A9D.Get("INFOCAST_DEFAULT").Replace("[Network]", T_408CFC35.GetNetworkString());
        }
        else if ((T_A6E913D1.Instance.m_networkManager != null) && (T_A6E913D1.Instance.m_networkManager.CurrentNetworkState != T_4CC5666A.NetworkState.Online))
        {
            this.m_scrollingLabel.text = T_A7F32A9D.Get("CHOICES_CODE_DISCONNECTED").Replace("[Network]", T_408CFC35.GetNetworkString());
        }
        else
        {
            T_4A9DF98D.GetScrollText(true);
        }
    }

    public void SetLanriTixButtonEnable(bool enable)
    {
        // Both references are checked so the method does nothing on a menu without these objects.
        if ((this.m_seAccountBtn != null) && (this.m_buttons != null))
        {
            // Account button needs network allowed, a connection and a valid user as well as the
            // caller's flag. Without a network manager the connection counts as online, as in
            // the other methods.
            this.m_seAccountBtn.gameObject.SetActive(enable && !T_745393DF.BlockNetworkFunctionality && ((T_A6E913D1.Instance.m_networkManager == null) || (T_A6E913D1.Instance.m_networkManager.CurrentNetworkState == T_4CC5666A.NetworkState.Online)) && T_745393DF.HasValidUser());
            this.m_buttons.RepositionTable();
        }
    }

    public void ExitGame()
    {
        // Key-based popup when localization is on, fixed English strings otherwise; both use the
        // same confirm and cancel handlers.
        if (T_A7F32A9D.s_useLocalization)
        {
            T_7240AD8F.Singleton.EnableLocalizedPopup("GLOBAL_CODE_QUIT", "GLOBAL_CODE_QUITMSG", "GLOBAL_CODE_CONFIRM", "GLOBAL_CODE_CANCEL", ConfirmQuit, CancelQuit, eGameInput.kMenuSelect, eGameInput.kMenuBack, false, null, false);
        }
        else
        {
            T_7240AD8F.Singleton.EnablePopup("Quit?", "Quit game?", "Confirm", "Cancel", ConfirmQuit, CancelQuit, eGameInput.kMenuSelect, eGameInput.kMenuBack, false, null, false);
        }
        HideOptions();
    }

    public void CancelQuit()
    {
        HideOptions();
    }

    public void ConfirmQuit()
    {
        Application.Quit();
    }

    public void SelectPressed()
    {
        // Select reaches the account screen only while online, or with no network manager, and
        // only while that screen is shown.
        if (((T_A6E913D1.Instance.m_networkManager == null) || (T_A6E913D1.Instance.m_networkManager.CurrentNetworkState == T_4CC5666A.NetworkState.Online)) && m_seAccountUI.gameObject.activeInHierarchy)
        {
            m_seAccountUI.AcceptPressed();
        }
    }

    public void PreviousPressed()
    {
    }

    public void NextPressed()
    {
    }

    public void BackPressed()
    {
        // Back goes to the first match in this order: settings window, extras window, then the
        // account screen, which Setup closes by resetting the view.
        if (T_E7B3064D.Singleton.IsWindowOpen("SettingsWindow"))
        {
            T_E7B3064D.Singleton.GetWindow("SettingsWindow").Back();
        }
        else if (T_E7B3064D.Singleton.IsWindowOpen("ExtrasWindow"))
        {
            T_E7B3064D.Singleton.GetWindow("ExtrasWindow").Back();
        }
        else if (m_seAccountUI.gameObject.activeInHierarchy)
        {
            Setup();
        }
    }

    public void ExitPressed()
    {
        T_E7B3064D.Singleton.CloseAllWindows();
        T_E7B3064D.Singleton.OpenWindow("MainMenuWindow", false);
    }

    /// <summary>
    /// With from.x 0, panel width 800 and label width 400, to.x = 0 - 800 - 400 - 5 = -1205, so the
    /// text scrolls fully off, and the duration is 1200 * 0.008 = 9.6 seconds. Empty text hides the
    /// whole panel.
    /// </summary>
    public void NextNews()
    {
        if (!string.IsNullOrEmpty(this.m_scrollingLabel.text))
        {
            this.m_scrollingPanel.gameObject.SetActive(true);
            this.m_scrollingTween.to.x = (this.m_scrollingTween.from.x - this.m_scrollingPanel.width) - this.m_scrollingLabel.width - 5f;
            this.m_scrollingTween.duration = (this.m_scrollingLabel.width + this.m_scrollingPanel.width) * this._scrollSecondsPerPixel;
            this.m_scrollingTweenReset.ResetTween(true);
        }
        else
        {
            this.m_scrollingPanel.gameObject.SetActive(false);
        }
    }

    public void ShowOptions()
    {
        this.m_options.Show();
    }

    /// <summary>
    /// Option 3 is always made visible here, whatever the arguments. showOption4 controls index 4,
    /// and option2Key relabels button 2.
    /// </summary>
    public void SetOptions(bool showOption0 = false, bool showOption1 = false, bool showOption2 = false, bool showOption4 = false, string option2Key = "GLOBAL_UI_SELECT", bool show = true)
    {
        if (show)
        {
            this.m_options.Show();
        }
        this.m_options.SetVisible(0, showOption0, false);
        this.m_options.SetVisible(1, showOption1, false);
        this.m_options.SetVisible(2, showOption2, false);
        this.m_options.m_buttons[2].m_label.textKey = option2Key;
        this.m_options.SetVisible(3, true, false);
        this.m_options.SetVisible(4, showOption4, true);
    }

    public void HideOptions()
    {
        this.m_options.Hide();
    }

    public void SetControlType()
    {
        this.m_seAccountUI.SetControlType();
    }

    public void UpdateAcceptingInput(bool accepting)
    {
        this.m_buttons.UpdateAcceptingInput(accepting);
        this.m_seAccountUI.UpdateAcceptingInput(accepting);
        this.m_options.UpdateAcceptingInput(accepting);
    }

    /// <summary>
    /// Returns to the plain menu: hides the profile label, stops the news tween, shows buttons and
    /// title, and closes the account screen.
    /// </summary>
    public void ResetView()
    {
        this.m_profileLabel.gameObject.SetActive(false);
        this.m_scrollingTweenReset.EnableTween(false);
        ToggleControls(true);
        this.m_seAccountUI.gameObject.SetActive(false);
        gameObject.SetActive(true);
    }

    private void CheckServerOnline()
    {
        // Only one request runs at a time, and none runs once a result is stored until something
        // clears _serverStatusChecked.
        if (!_checkingServer && !_serverStatusChecked)
        {
            _checkingServer = true;
            T_E32F2A84.ServerOnline(OnServerOnlineResponse);
        }
    }

    private void OnServerOnlineResponse(ResponseContext context)
    {
        // The state is updated before anything else, so a popup callback that calls back in sees a
        // finished check.
        var flag = T_E32F2A84.ProcessServerOnlineResponse(context);
        _checkingServer = false;
        _serverStatusChecked = true;
        _lastServerCheck = DateTime.Now;
        if (!flag)
        {
            // A popup appears only when the server goes from online to offline and no other popup
            // is showing, so repeated failures do not stack popups.
            if (_serverOnline && !T_7240AD8F.Singleton.IsPopupActive())
            {
                // On the account screen the popup's close callback goes back out of that screen.
                if (m_seAccountUI.gameObject.activeSelf)
                {
                    T_7240AD8F.Singleton.EnablePopup("Title", T_A7F32A9D.Get("GLOBAL_CODE_SE_SERVERS_DISCONNECTED"), T_A7F32A9D.Get("GLOBAL_CODE_OKAY"), OnPopupClosed, eGameInput.kMenuSelect);
                }
                else
                {
                    T_7240AD8F.Singleton.EnablePopup("Title", T_A7F32A9D.Get("GLOBAL_CODE_SE_SERVERS_DISCONNECTED"), T_A7F32A9D.Get("GLOBAL_CODE_OKAY"), string.Empty, null, null, eGameInput.kMenuSelect, eGameInput.kMenuBack, false, null, false);
                }
            }
            SetLanriTixButtonEnable(false);
        }
        else
        {
            SetLanriTixButtonEnable(true);
        }
        // Stored last so the test above compares against the previous result.
        _serverOnline = flag;
    }
}
