/*
 * Drives the title screen, which has two states held in m_continued: the engagement screen with
 * the title and a press-any-button prompt, and the main menu. OnOpen shows whichever state
 * applies. ResetWindow hides every part, then either re-shows the title pieces or resets the menu
 * view. ContinueFromTitle moves to the menu and then does one of three things: it warns about a
 * missing profile and loads the last checkpoint, it saves pending preferences, or it simply loads
 * the checkpoint.
 */
using UnityEngine;


public class TitleWindow : UIWindow
{
    public GameObject m_titleImage;
    public GameObject m_title;
    public GameObject m_titleProfileSwitcher;
    public ProfileLabel m_profileLabel;
    public T_9E2FDFCF m_titleContinue;
    public T_9E2FDFCF m_titleProfileSwitcherButton;
    public MainMenuWindow m_mainMenu;
    public bool m_continued;
    public override void Awake()
    {
        base.Awake();
        // Paired with the unsubscribe in OnDestroy; the immediate call applies the current scheme
        // before any change event fires.
        GameInput.onSchemeChange += SetControlType;
        SetControlType();

        m_titleContinue.m_label.textKey = "MAINMENU_UI_PRESSANYBUTTON";
    }

    private void OnDestroy()
    {
        GameInput.onSchemeChange -= SetControlType;
    }

    public bool IsOnEngagementScreen() { return !m_continued; }

    public override void OnOpen()
    {
        base.OnOpen();

        UpdateAcceptingInput();
        OptionsWindow.GetScrollText(false);

        if (!m_continued)
        {
            OpenTitle();
        }
        else
        {
            // Once continued, the menu is rebuilt through ContinueFromTitle only when this is the
            // current window; otherwise the existing menu is just reopened.
            if(WindowManager.Singleton.CurrentWindow == this)
            {
                ContinueFromTitle();
            }
            else
            {
                m_mainMenu.Reopen();
            }
        }

        m_mainMenu.m_buttons.SetCurrentToFirst();
    }

    public void OpenTitle()
    {
        m_continued = false;
        ResetWindow();
    }

    public void OpenAccountSwitcher()
    {
    }

    public void ContinueFromTitle()
    {
        // Returns while a modal popup is showing or a sign-in request is pending, leaving
        // m_continued and the view unchanged.
        if (SubtitleManager.Singleton.IsModalActive() || UserManager.s_requestingSignIn)
        {
            return;
        }

        m_continued = true;
        OpenMainMenu();

        if (!UserManager.HasValidUser() && UserManager.UserPromptNeeded())
        {
            if (GameSettings.s_useLocalization)
            {
                SubtitleManager.Singleton.EnableLocalizedPopup("GLOBAL_CODE_NOPROFILE", "GLOBAL_CODE_NOACTIVEUSERPROMPT", "GLOBAL_CODE_OKAY", () => { }, eGameInput.kMenuSelect);
            }
            else
            {
                SubtitleManager.Singleton.EnablePopup("Profile Unavailable", "No profile was selected. You will be unable to save your progress or settings until you select a profile. ", "Okay", () => { }, eGameInput.kMenuSelect);
            }

            GameManager.Instance.m_gameStateManager.LoadLastCheckpoint(true);
        }
        else if(GameManager.Instance.m_saveManager.m_needsSaveOnTitleScreen)
        {
            // Header setup is hooked to prefs initialization before the save starts. The flag is
            // cleared so later continues take the checkpoint branch, and no checkpoint is loaded
            // on this path.
            PlayerPrefsManager.onPrefsInitialized += ProfileWindow.SetupInitialSaveHeaders;
            PlayerPrefsManager.Save();

            GameManager.Instance.m_saveManager.onSaveOperationsComplete += PlayerPrefsManager.PrefsInitializedOnSave;
            GameManager.Instance.m_saveManager.m_needsSaveOnTitleScreen = false;
        }
        else
        {
            GameManager.Instance.m_gameStateManager.LoadLastCheckpoint(true);
        }
    }

    public void OpenMainMenu()
    {
        ResetWindow();
        m_mainMenu.Setup();
    }

    public void SetControlType()
    {
        m_mainMenu.SetControlType();
    }

    public override void UpdateAcceptingInput()
    {
        base.UpdateAcceptingInput();
        m_titleProfileSwitcherButton.AcceptingInput = AcceptingInput;
        m_titleContinue.AcceptingInput = AcceptingInput;
        m_mainMenu.UpdateAcceptingInput(AcceptingInput);
    }

    public override void ResetWindow()
    {
        base.ResetWindow();

        m_titleImage.SetActive(false);
        m_title.gameObject.SetActive(false);
        m_titleProfileSwitcher.gameObject.SetActive(false);
        m_profileLabel.gameObject.SetActive(false);
        m_mainMenu.gameObject.SetActive(false);

        // m_mainMenu was just deactivated above. When continued, only its view is reset here, and
        // OpenMainMenu calls Setup afterwards.
        if (m_continued)
        {
            m_mainMenu.ResetView();
        }
        else
        {
            m_title.gameObject.SetActive(true);
            m_titleImage.SetActive(true);
        }
    }

    public override void HandleControllerUnpause()
    {
        m_titleContinue.gameObject.SetActive(true);
    }
}
