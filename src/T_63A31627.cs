/*
 * Runs the episode and scene selection window, switching among three views: episode select, scene
 * select and a restart-slot picker. SetEpisode refreshes the title and key art when the chosen
 * episode changes. Back walks from scene select or the slot picker to episode select, and from
 * episode select to the main menu. A restart goes through OpenRestartMenu, then a slot button that
 * sets m_restartSlot, then a confirmation popup, then OnRestartConfirm. OnRestartConfirm switches
 * to that slot, rolls back checkpoints and episode states from the current episode onward, and
 * calls m_episodeSelect.PlayPressed.
 */
using System.Collections.Generic;
using UnityEngine;

public class T_63A31627 : T_7D0B406F
{
    /// <summary>
    /// Cast to int and used as option indices for m_options.SetVisible.
    /// </summary>
    public enum eSceneOptions
    {
        kSelect,
        kTrailer,
        kChoices,
        kBack
    }

    public T_4145FB7E m_episodeSelect;
    public T_41D528F1 m_sceneSelect;
    public UITexture m_keyArtBG;
    public UILabel m_episodeTitle;
    public T_51AF6A60 m_restartSlots;

    public T_1FBA79F9 m_options;

    private T_6BD00C7B                  m_mainMenuWindow;

    private _1C948E24B.T_3502BF5D       m_currentEpisode = null; // current episode

    /// <summary>
    /// -1 means no slot is chosen; RestartCanceled sets it back to -1.
    /// </summary>
    private int                         m_restartSlot = -1; // used for the restart option
    /// <summary>
    /// Reused buffers that the model's list-copy calls fill during a restart.
    /// </summary>
    private List<CheckpointModel>       m_checkpointList = new List<CheckpointModel>();
    private List<EpisodePlaythroughModel>  m_episodeList = new List<EpisodePlaythroughModel>();

	public bool                         m_debugCollectorsMode = false;

    //--------------------------------------------------------------------------------------------------------------------------------------------

    public _1C948E24B.T_3502BF5D CurrentEpisode
	{
		get
		{
			return m_currentEpisode;
		}
	}

	public override void Awake()
	{
		base.Awake();

		UICamera.onSchemeChange += SetControlType;
		SetControlType();
	}

	private void OnDestroy()
	{
		UICamera.onSchemeChange -= SetControlType;
	}

    public override void OnOpen()
	{
		base.OnOpen();

		m_mainMenuWindow = T_E7B3064D.Singleton.GetWindow<T_6BD00C7B>("MainMenuWindow");
		m_debugCollectorsMode = false;
		T_E7AEA2C5.s_blockReloading = false;

		SetupEpisodeSelect();
	}

    public void SetTexture(Texture texture)
    {
        m_keyArtBG.mainTexture = texture;
        
		// If there is an art texture, resize to fit aspect ratio
		if (texture != null)
		{
			// MakePixelPerfect with a free aspect sizes the widget to the texture's pixels, which
			// fixes the ratio. The height is then set to the active height and the width follows:
			// a 2048x1024 texture at height 720 ends up 1440 wide.
			m_keyArtBG.keepAspectRatio = UIWidget.AspectRatioSource.Free;
			m_keyArtBG.MakePixelPerfect();
			m_keyArtBG.keepAspectRatio = UIWidget.AspectRatioSource.BasedOnHeight;
			m_keyArtBG.height = T_7240AD8F.Singleton.ActiveHeight;
		}
    }

    public void SetEpisode(_1C948E24B.T_3502BF5D episode)
    {
		if (m_sceneSelect.gameObject.activeInHierarchy)
		{
			// if we're on the scene select window then we don't need to update ourselves
			return;
		}

        // Title and art are refreshed only when the episode changes, but the episode selector is
        // told every time.
        if (m_currentEpisode != episode)
        {
            m_currentEpisode = episode;

            if (m_currentEpisode != null)
            {
                m_episodeTitle.text = m_currentEpisode.nameKey;
                m_episodeTitle.textKey = m_currentEpisode.nameKey;
                SetTexture(m_currentEpisode.keyArtTexture);
            }
            else
            {
                m_episodeTitle.text = string.Empty;
                m_episodeTitle.textKey = string.Empty;
                SetTexture(null);
            }
        }

        m_episodeSelect.SetEpisode(episode);
    }

    public void SetupEpisodeSelect()
    {
        m_episodeSelect.gameObject.SetActive(true);
        m_sceneSelect.gameObject.SetActive(false);
        m_restartSlots.gameObject.SetActive(false);

        m_episodeSelect.Setup();
        ShowOptions();
    }

	public void OpenEpisodeSelect()
	{
		SetupEpisodeSelect();

		if (T_A6E913D1.Instance.m_gameDataManager.episodes != null)
		{
            // Starts at the episode count and keeps the lowest episodeNumber among episodes that
            // are not kFinished. With episodes 1–3 and only 1 finished, the result is 2; if all
            // are finished, it stays at 3.
            int mostRecentEpisode = T_A6E913D1.Instance.m_gameDataManager.episodes.Count;
            for (int i = T_A6E913D1.Instance.m_gameDataManager.episodes.Count - 1; i >= 0; i--)
			{
                EpisodePlaythroughModel.eEpisodePlayState episodeState = 
                    T_A6E913D1.Instance.m_gameStateManager.GetCurrentModel().GetEpisodeStateByName(T_A6E913D1.Instance.m_gameDataManager.episodes[i].nodeName);

                if (episodeState != EpisodePlaythroughModel.eEpisodePlayState.kFinished && 
                    mostRecentEpisode > T_A6E913D1.Instance.m_gameDataManager.episodes[i].episodeNumber)
				{
					mostRecentEpisode = T_A6E913D1.Instance.m_gameDataManager.episodes[i].episodeNumber;
				}
			}
			m_episodeSelect.SetEpisode(mostRecentEpisode);
		}
		else
		{
			// Without episode data, episode 1 is selected.
			m_episodeSelect.SetEpisode(1);
		}
	}

    public void OpenSceneSelect()
    {
        if (m_currentEpisode != null)
        {
            m_episodeSelect.gameObject.SetActive(false);
            m_restartSlots.gameObject.SetActive(false);

            m_sceneSelect.Setup(m_currentEpisode);
            ShowOptions();
        }
    }

    public void ReopenSceneSelect()
    {
        m_episodeSelect.gameObject.SetActive(false);
        m_sceneSelect.gameObject.SetActive(true);
        m_restartSlots.gameObject.SetActive(false);
        
        ShowOptions();
    }

    public void OpenRestartMenu()
    {
		// Buttons 1 and 2 are labelled with the two slots other than the current one, in ascending
		// order; the label keys count slots from 1. For current slot 1 they read slots 1 and 3,
		// which are indices 0 and 2, matching the mapping in RestartSlot2Pressed and
		// RestartSlot3Pressed.
		switch (T_A6E913D1.Instance.m_gameStateManager.currentSlot)
		{
			case 0:
				m_restartSlots.m_buttons[1].m_label.textKey = "SCENESELECTION_CODE_RESTARTSLOT2";
				m_restartSlots.m_buttons[2].m_label.textKey = "SCENESELECTION_CODE_RESTARTSLOT3";
				break;
			case 1:
				m_restartSlots.m_buttons[1].m_label.textKey = "SCENESELECTION_CODE_RESTARTSLOT1";
				m_restartSlots.m_buttons[2].m_label.textKey = "SCENESELECTION_CODE_RESTARTSLOT3";
				break;
			case 2:
				m_restartSlots.m_buttons[1].m_label.textKey = "SCENESELECTION_CODE_RESTARTSLOT1";
				m_restartSlots.m_buttons[2].m_label.textKey = "SCENESELECTION_CODE_RESTARTSLOT2";
				break;
			default:
				SetupEpisodeSelect();
				break;
		}

        m_episodeSelect.gameObject.SetActive(false);
        m_sceneSelect.gameObject.SetActive(false);
        m_restartSlots.gameObject.SetActive(true);

        // Only the select option is offered while a slot is being picked.
        SetOptions(true, false, false);
    }

	public void RestartSlot1Pressed()
	{
		// The first button restarts the current slot.
		m_restartSlot = T_A6E913D1.Instance.m_gameStateManager.currentSlot;
		ConfirmRestart();
	}

    public void RestartSlot2Pressed()
    {
		// A current slot outside 0–2 leaves m_restartSlot as it was, here and in
		// RestartSlot3Pressed.
		switch (T_A6E913D1.Instance.m_gameStateManager.currentSlot)
		{
			case 0:
				m_restartSlot = 1;
				break;
			case 1:
			case 2:
				m_restartSlot = 0;
				break;

		}
		ConfirmRestart();
    }

    public void RestartSlot3Pressed()
    {
		switch (T_A6E913D1.Instance.m_gameStateManager.currentSlot)
		{
			case 0:
			case 1:
				m_restartSlot = 2;
				break;
			case 2:
				m_restartSlot = 1;
				break;
		}
		ConfirmRestart();
    }

	public void ConfirmRestart()
	{
		// Options stay hidden while the popup is up; RestartCanceled shows them again.
		HideOptions();

		T_7240AD8F.Singleton.EnableLocalizedPopup(string.Empty,
								"SCENESELECTION_CODE_RESTARTWARNING",
								"GLOBAL_CODE_CONFIRM",
								"GLOBAL_CODE_CANCEL",
                               RestartConfirmed,
                               RestartCanceled,
								eGameInput.kMenuSelect, eGameInput.kMenuBack);
	}

    public void RestartConfirmed()
    {
        // The slot is switched before OnRestartConfirm saves and reads GetCurrentModel.
        T_A6E913D1.Instance.m_gameStateManager.SetCurrentSaveSlot(m_restartSlot);

        OnRestartConfirm();
    }

    public void RestartCanceled()
    {
        m_restartSlot = -1;
        ShowOptions();
    }

    private void OnRestartConfirm()
    {
        T_4374D5FF.Save();
        if (T_A6E913D1.Instance.m_gameStateManager.GetCurrentModel() != null)
        {
            // The restarted episode is the data manager's current episode, not m_currentEpisode.
            _1C948E24B.T_3502BF5D episode = T_A6E913D1.Instance.m_gameDataManager.currentEpisode;
            if (episode != null)
            {
                GameStateModel model = T_A6E913D1.Instance.m_gameStateManager.GetCurrentModel();

                // remove all checkpoints for the episode
                int currentEpisodeIndex = episode.episodeNumber;
                model.GetCheckpointListCopy(ref m_checkpointList);
                for (int i = m_checkpointList.Count - 1; i >= 0; i--)
                {
                    int quickEpisodeCounter = 0;
                    // The episode is taken from the first character left after lowercasing and
                    // deleting every 'e', so 'E3_Scene' becomes '3_scn' and gives 3. Only one
                    // digit is read. A failed parse gives 0, which keeps the checkpoint.
                    string text = m_checkpointList[i].pointIdentifier.ToLower();
                    text = text.Replace("e", string.Empty);
                    text = text.Substring(0, 1);

                    int.TryParse(text, out quickEpisodeCounter);

                    if (quickEpisodeCounter >= currentEpisodeIndex)
                    {
                        model.RemoveCheckpoint(m_checkpointList[i].pointIdentifier);
                    }
                }

                // set the states of the episodes back
                model.GetEpisodeListCopy(ref m_episodeList);
                for (int i = 0; i < m_episodeList.Count; i++)
                {
                    int quickEpisodeCounter = 0;
                    // Here the whole name, minus every 'e', is parsed: 'E4' gives 4. Any other
                    // leftover character makes the parse fail and yields 0.
                    string text = m_episodeList[i].name.ToLower();
                    text = text.Replace("e", string.Empty);

                    int.TryParse(text, out quickEpisodeCounter);

                    // Episodes still kUnavailable keep that state; all others from the current
                    // episode onward become kNotPlayed.
                    if (quickEpisodeCounter >= currentEpisodeIndex && 
                        m_episodeList[i].episodeState != EpisodePlaythroughModel.eEpisodePlayState.kUnavailable)
                    {
                        model.SetEpisodeStateByName(m_episodeList[i].name, EpisodePlaythroughModel.eEpisodePlayState.kNotPlayed);
                    }
                }

                // Restarting from the first episode also resets the whole state to its initial
                // values.
                if (episode.episodeNumber == 1)
                {
                    T_A6E913D1.Instance.m_gameStateManager.ResetStateToInitial();
                }

                T_A6E913D1.Instance.m_gameDataManager.SaveDataLoaded();

				model.SetCurrentCheckpoint(null);
            }
            else
            {
                // episode should never be null, so don't continue.
                return;
            }
        }
        else
        {
            // model should not be null, but if it is the game will be broken, so don't continue.
            return;
        }
        
        // Reached only when both the model and the episode exist; the early returns above skip
        // starting play.
        m_episodeSelect.PlayPressed();
    }

	public void ShowOptions()
	{
		m_options.Show();
	}

    public void SetOptions(bool hasSelect = false, bool hasTrailer = false, bool hasChoices = false)
    {
        m_options.SetVisible((int)eSceneOptions.kSelect, hasSelect, false);
        m_options.SetVisible((int)eSceneOptions.kTrailer, hasTrailer, false);
        // The choices option is hidden whenever network functionality is blocked, whatever
        // hasChoices says.
        m_options.SetVisible((int)eSceneOptions.kChoices, hasChoices && !T_745393DF.BlockNetworkFunctionality, true);
    }
    
    public void SetChoicesVisible(bool isVisible)
    {
        m_options.SetVisible((int)eSceneOptions.kChoices, isVisible && !T_745393DF.BlockNetworkFunctionality, true);
    }

    public void HideOptions()
    {
        m_options.Hide();
    }

	public override void UpdateAcceptingInput()
	{
        base.UpdateAcceptingInput();

        m_options.UpdateAcceptingInput(AcceptingInput);
		m_episodeSelect.UpdateAcceptingInput(AcceptingInput);
		m_sceneSelect.UpdateAcceptingInput(AcceptingInput);
		m_restartSlots.UpdateAcceptingInput(AcceptingInput);
	}

	public void SetControlType()
	{
		m_episodeSelect.SetControlType();
		m_sceneSelect.SetControlType();
	}

	public override void Back()
	{
		// From episode select, Back leaves the window for the main menu. From scene select it
		// returns to episode select only if the scene selector's Back returns true. From the
		// restart picker it goes straight to episode select.
		if (m_episodeSelect.gameObject.activeInHierarchy)
		{
			m_episodeSelect.Back();

            base.Back();

			m_mainMenuWindow.OpenMainMenu();
		}
        else if (m_sceneSelect.gameObject.activeInHierarchy)
        {
            if (m_sceneSelect.Back())
            {
                SetupEpisodeSelect();
            }
        }
		else
		{
			SetupEpisodeSelect();
		}
	}

	public override void HandleControllerUnpause()
	{
		ShowOptions();
	}
}
