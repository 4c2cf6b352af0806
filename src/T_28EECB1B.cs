/*
 * Drives the end-of-episode screen that offers what to do next. Setup looks up the episode
 * numbered one above the current one in the game data and shows its key art and title. It then
 * sets a menu state and lets HandleState choose which buttons of m_buttonMenu are active and what
 * the subtitle says. In kHasEpisodeState, Update counts down ten seconds on the subtitle and then
 * starts the episode through m_window. Init must be called for the screen to follow control-scheme
 * changes; OnDestroy removes that handler.
 */
using System;

using UnityEngine;
using M = UnityEngine.MonoBehaviour;

public class T_28EECB1B : MonoBehaviour {
    public enum eNextEpisodeMenuState {
        kLastEpisodeState,
        kHasEpisodeState,
        kDoesNotHaveEpisodeState,
        kEpNotReleasedState,
        kEpNotDownloadedState
    }

    /// <summary>
    /// These values double as indices into m_buttonMenu.m_buttons, so the button array must be
    /// ordered the same way.
    /// </summary>
    public enum eNextEpisodeButtons {
        kBuyNext,
        kBuySeasonPass,
        kDownloadNext,
        kViewTrailer,
        kStartNext,
        kCollectorsMode,
        kEpisodeMenu
    }

    public eNextEpisodeMenuState m_state;
    public UITexture m_keyArtBG;
    public UILabel m_episodeTitle;
    public UILabel m_episodeSubLabel;
    public T_51AF6A60 m_buttonMenu;
    public T_C3DBAF42 m_window;

    /// <summary>
    /// Seconds before the next episode starts on its own in kHasEpisodeState.
    /// </summary>
    private const float kNextEpisodeCountdown = 10;
    private const string kTimerTextKey = "NEXT_EPISODE_CODE_SUB_TIMER";
    private const string kTimerToken = "[TIMER]";

    public _1C948E24B.T_3502BF5D m_nextEpisode;
    private T_3A129DE7 m_nextEpTimer = new T_3A129DE7();

    public void Init() {
        UICamera.onSchemeChange += this.SetControlType;
        this.SetControlType();
    }

    private void OnDestroy()
    {
        UICamera.onSchemeChange -= SetControlType;
    }

    public void Setup() {
        // Each Setup restarts the timer and clears the result of any earlier lookup.
        m_nextEpTimer.Restart();
        m_nextEpisode = null;
        int currentEpisode = T_A6E913D1.Instance.m_gameDataManager.currentEpisodeNumber;
        if(T_A6E913D1.Instance.m_gameDataManager.episodes != null) {
            for(int i = 0; i < T_A6E913D1.Instance.m_gameDataManager.episodes.Count; i++) {
                // Linear search in which the first entry numbered current + 1 wins; for example,
                // current episode 2 finds episode 3.
                if(T_A6E913D1.Instance.m_gameDataManager.episodes[i].episodeNumber == currentEpisode + 1) {
                    m_nextEpisode = T_A6E913D1.Instance.m_gameDataManager.episodes[i];
                    break;
                }
            }
        }
        if(m_nextEpisode != null) {
            if(m_keyArtBG != null) {
                m_keyArtBG.mainTexture = m_nextEpisode.keyArtTexture;
                if(m_keyArtBG.mainTexture != null) {
                    // Making the widget pixel perfect under Free aspect gives it the texture's
                    // native size. Switching to height-based aspect and then setting the height to
                    // the active screen height lets the width follow that ratio.
                    m_keyArtBG.keepAspectRatio = UIWidget.AspectRatioSource.Free;
                    m_keyArtBG.MakePixelPerfect();
                    m_keyArtBG.keepAspectRatio = UIWidget.AspectRatioSource.BasedOnHeight;
                    m_keyArtBG.height = T_7240AD8F.Singleton.ActiveHeight;
                }
            }
            if(m_episodeTitle != null) {
                m_episodeTitle.text = m_nextEpisode.nameKey;
                m_episodeTitle.textKey = m_nextEpisode.nameKey;
            }

        } else {
            // With no next episode the window is sent to the episode menu, but this method still
            // goes on to set the state and activate the screen.
            m_window.EpisodeMenuPressed();
        }
        // The state is set to kEpNotReleasedState here, whatever episode was found.
        m_state = eNextEpisodeMenuState.kEpNotReleasedState;
        HandleState();
        this.gameObject.SetActive(true);
    }

    /// <summary>
    /// Each flag sets one button's active state by its enum index; all of them default to hidden.
    /// </summary>
    public void ShowButtons(bool buyNext = false, bool buySeasonPass = false, bool downloadNext = false, bool viewTrailer = false, bool startNext = false, bool collectorsMode = false, bool episodeMenu = false) {
        m_buttonMenu.m_buttons[(int)eNextEpisodeButtons.kBuyNext].gameObject.SetActive(buyNext);
        m_buttonMenu.m_buttons[(int)eNextEpisodeButtons.kBuySeasonPass].gameObject.SetActive(buySeasonPass);
        m_buttonMenu.m_buttons[(int)eNextEpisodeButtons.kDownloadNext].gameObject.SetActive(downloadNext);
        m_buttonMenu.m_buttons[(int)eNextEpisodeButtons.kViewTrailer].gameObject.SetActive(false);
        m_buttonMenu.m_buttons[(int)eNextEpisodeButtons.kStartNext].gameObject.SetActive(startNext);
        m_buttonMenu.m_buttons[(int)eNextEpisodeButtons.kCollectorsMode].gameObject.SetActive(collectorsMode);
        m_buttonMenu.m_buttons[(int)eNextEpisodeButtons.kEpisodeMenu].gameObject.SetActive(episodeMenu);
    }

    /// <summary>
    /// Every listed state keeps the episode-menu button visible; any other value sends the window
    /// to the episode menu.
    /// </summary>
    private void HandleState() {
        switch(m_state) {
            case eNextEpisodeMenuState.kLastEpisodeState:
                ShowButtons(false, false, false, false, false, false, true);
                m_episodeSubLabel.textKey = "NEXT_EPISODE_CODE_SUB_LAST_EPISODE";
                break;
            case eNextEpisodeMenuState.kHasEpisodeState:
                ShowButtons(false, false, false, false, true, false, true);
                // The countdown starts here, and the subtitle first shows the full 10.
                m_nextEpTimer.Init(kNextEpisodeCountdown);
                m_episodeSubLabel.text = T_A7F32A9D.Get(kTimerTextKey).Replace(kTimerToken, kNextEpisodeCountdown.ToString());
                break;
            case eNextEpisodeMenuState.kDoesNotHaveEpisodeState:
                ShowButtons(true, true, false, true, false, false, true);
                m_episodeSubLabel.textKey = "NEXT_EPISODE_CODE_SUB_DOES_NOT_HAVE_EPISODE";
                break;
            case eNextEpisodeMenuState.kEpNotReleasedState:
                ShowButtons(false, false, false, true, false, true, true);
                m_episodeSubLabel.textKey = "NEXT_EPISODE_CODE_SUB_EPISODE_NOT_RELEASED";
                break;
            case eNextEpisodeMenuState.kEpNotDownloadedState:
                ShowButtons(false, false, true, true, false, false, true);
                m_episodeSubLabel.textKey = "NEXT_EPISODE_CODE_SUB_EPISODE_NOT_DOWNLOADED";
                break;
            default:
                m_window.EpisodeMenuPressed();
                break;
        }
    }

    public void Update() {
        if(m_state == eNextEpisodeMenuState.kHasEpisodeState && m_nextEpTimer.Running) {
            m_nextEpTimer.Update(Time.deltaTime);
            // Remaining seconds round up, so 3.2 seconds left shows 4 and 0 appears only at the
            // very end.
            m_episodeSubLabel.text = T_A7F32A9D.Get(kTimerTextKey).Replace(kTimerToken, Mathf.Ceil(m_nextEpTimer.TimeSet - m_nextEpTimer.TimeElapsed).ToString());
            if(m_nextEpTimer.IsElapsed) {
                // Stopping first clears Running, so StartEpisodePressed fires only once.
                m_nextEpTimer.Stop();
                m_window.StartEpisodePressed();
            }
        }
    }

    public void SetControlType() {
    }
}
