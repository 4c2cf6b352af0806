/*
 * Drives the episode panel of the scene selection screen. It fills the episode slots from the game
 * data's episode list. When an episode is chosen, it reads that episode's play state and install
 * state to set the status text and decide which of six action buttons in m_buttonMenu are visible.
 * The chosen episode is stored as the game data manager's currentEpisode, which the play, continue
 * and purchase handlers read, so they act on whatever SetEpisode last stored. Collector mode,
 * restart and trailer actions are handed on to the owning scene selection window.
 */
using UnityEngine;
using System;

public class T_EpisodeWindow : MonoBehaviour
{
	public T_EpisodeWindow()
	{
	}

	/// <summary>
	/// Not referenced in this file; its six values run 0 to 5, the same indices SetEpisode uses on
	/// m_buttonMenu.m_buttons.
	/// </summary>
	public enum eEpisodeOptions
	{
		kContinue,
		kCollectorMode,
		kStart,
		kRestart,
		kDownload,
		kPurchaseSeason
	}

	public T_SelectionMenu m_buttonMenu;

	public T_SelectionMenu m_episodeButtons;

	/// <summary>
	/// Slots are filled in list order from the game data's episodes, and only the first min(episode
	/// count, array length) slots receive data.
	/// </summary>
	public T_Episode[] m_episodes;

	public T_SceneSelectionWindow m_window;

	public T_Label m_episodeStatus;

	public T_Label m_UpsellButton;

	/// <summary>
	/// Set once episode data has been applied to the slots; it stays false while the game data has
	/// no episode list, so Setup retries on each call.
	/// </summary>
	public bool m_initialized;

	public void Start()
	{
	}

	/// <summary>
	/// Fills each slot with the episode at the same index. Example: 5 episodes and 3 slots set
	/// slots 0 to 2 and ignore episodes 3 and 4.
	/// </summary>
	private void TryInitialize()
	{
		bool flag = !this.m_initialized;
		if (flag)
		{
			bool flag2 = T_GameManager.Instance.m_gameDataManager.episodes != null;
			if (flag2)
			{
				int num = 0;
				while (num < T_GameManager.Instance.m_gameDataManager.episodes.Count && num < this.m_episodes.Length)
				{
					this.m_episodes[num].Setup(T_GameManager.Instance.m_gameDataManager.episodes[num]);
					num++;
				}
				this.m_initialized = true;
			}
		}
	}

	public void Setup()
	{
		this.TryInitialize();
		this.m_buttonMenu.RepositionTable();
		bool flag = this.m_UpsellButton != null;
		if (flag)
		{
			this.m_UpsellButton.textKey = "SCENESELECTION_UI_PURCHASE_DELUXE_EDITION";
		}
	}

	/// <summary>
	/// Selects the episode button at the index of the first episode carrying this episode number,
	/// which relies on m_episodeButtons.m_buttons being ordered like the episode list. No match, or
	/// a null list, leaves the selection unchanged.
	/// </summary>
	public void SetEpisode(int p_episodeNum)
	{
		bool flag = T_GameManager.Instance.m_gameDataManager.episodes != null;
		if (flag)
		{
			for (int i = 0; i < T_GameManager.Instance.m_gameDataManager.episodes.Count && i < this.m_episodes.Length; i++)
			{
				bool flag2 = T_GameManager.Instance.m_gameDataManager.episodes[i].episodeNumber == p_episodeNum;
				if (flag2)
				{
					this.m_episodeButtons.SelectedButton = this.m_episodeButtons.m_buttons[i];
					return;
				}
			}
		}
	}

	/// <summary>
	/// Buttons 0 to 5 of m_buttonMenu are indexed directly, so that menu needs at least six
	/// buttons. A null episode takes the Coming Soon branch with state kUnavailable, and any debug
	/// collector flag set by Update is cleared here.
	/// </summary>
	public void SetEpisode(D_EpisodeData p_episode)
	{
		this.m_window.m_debugCollectorsMode = false;
		bool isEpisodeInActiveConnections = false;
		EpisodePlaythroughModel.eEpisodePlayState episodeState;
		bool flag = p_episode != null;
		if (flag)
		{
			episodeState = T_GameManager.Instance.m_gameStateManager.GetCurrentModel().GetEpisodeStateByName(p_episode.nodeName);
			isEpisodeInActiveConnections = true;
		}
		else
		{
			episodeState = EpisodePlaythroughModel.eEpisodePlayState.kUnavailable;
		}
		bool isAllowDebugOptions = T_GameManager.Instance.IsAllowDebugOptions();
		if (isAllowDebugOptions)
		{
			this.m_buttonMenu.m_buttons[1].m_label.text = "Collectible Mode";
			this.m_buttonMenu.m_buttons[1].m_label.textKey = "SCENESELECTION_UI_COLLECTORS_MODE";
		}
		bool hasBasegame = false;
		bool flag2 = isEpisodeInActiveConnections;
		if (flag2)
		{
			// Install state stays Installed when there is no DLC manager. Episode 1 is also
			// treated as Installed without asking the manager, and other episodes are looked up by
			// product ID.
			T_ContentController.ContentState intallState = T_ContentController.ContentState.Installed;
			bool flag3 = T_GameManager.Instance.m_dlcManager != null;
			if (flag3)
			{
				bool flag4 = p_episode.episodeNumber != 1;
				if (flag4)
				{
					intallState = T_GameManager.Instance.m_dlcManager.CheckStateOfContent(p_episode.GetEpisodeProductID());
				}
				else
				{
					intallState = T_ContentController.ContentState.Installed;
				}
				// baseGameState is fixed at Installed, so hasBasegame is true exactly when a DLC
				// manager exists, and button 5 is then hidden in every branch that uses
				// !hasBasegame.
				T_ContentController.ContentState baseGameState = T_ContentController.ContentState.Installed;
				bool flag1 = baseGameState == T_ContentController.ContentState.Purchased || baseGameState == T_ContentController.ContentState.Installed;
				if (flag1)
				{
					hasBasegame = true;
				}
			}
			// Example: a kNotPlayed episode whose levels list is empty still lands here rather
			// than in the kNotPlayed branch, showing Coming Soon with only button 5 eligible.
			bool flag5 = episodeState == EpisodePlaythroughModel.eEpisodePlayState.kUnavailable || p_episode.levels == null || p_episode.levels.Count == 0;
			if (flag5)
			{
				this.m_episodeStatus.text = "Coming Soon";
				this.m_episodeStatus.textKey = "SCENESELECTION_CODE_COMING_SOON";
				this.m_buttonMenu.m_buttons[0].gameObject.SetActive(false);
				this.m_buttonMenu.m_buttons[1].gameObject.SetActive(false);
				this.m_buttonMenu.m_buttons[2].gameObject.SetActive(false);
				this.m_buttonMenu.m_buttons[3].gameObject.SetActive(false);
				this.m_buttonMenu.m_buttons[4].gameObject.SetActive(false);
				this.m_buttonMenu.m_buttons[5].gameObject.SetActive(!hasBasegame);
				this.m_window.SetOptions(true, this.EpisodeTrailerExists(p_episode), false);
			}
			else
			{
				// In progress: buttons 0 and 3 need the content installed, and button 4 shows for
				// Purchased or Unpurchased content. Example: an Unpurchased episode shows button 4
				// and hides buttons 0 and 3.
				bool flag6 = episodeState == EpisodePlaythroughModel.eEpisodePlayState.kInProgress;
				if (flag6)
				{
					this.m_episodeStatus.text = string.Empty;
					this.m_episodeStatus.textKey = string.Empty;
					this.m_buttonMenu.m_buttons[0].gameObject.SetActive(intallState == T_ContentController.ContentState.Installed);
					this.m_buttonMenu.m_buttons[1].gameObject.SetActive(false);
					this.m_buttonMenu.m_buttons[2].gameObject.SetActive(false);
					this.m_buttonMenu.m_buttons[3].gameObject.SetActive(intallState == T_ContentController.ContentState.Installed);
					this.m_buttonMenu.m_buttons[4].gameObject.SetActive(intallState == T_ContentController.ContentState.Purchased || intallState == T_ContentController.ContentState.Unpurchased);
					this.m_buttonMenu.m_buttons[5].gameObject.SetActive(!hasBasegame);
					this.m_window.SetOptions(true, this.EpisodeTrailerExists(p_episode), false);
				}
				else
				{
					// Not played: only button 2 (when installed) and button 4 (when purchased or
					// unpurchased) can show, and button 5 is hidden regardless of hasBasegame.
					bool flag7 = episodeState == EpisodePlaythroughModel.eEpisodePlayState.kNotPlayed;
					if (flag7)
					{
						this.m_episodeStatus.text = string.Empty;
						this.m_episodeStatus.textKey = string.Empty;
						this.m_buttonMenu.m_buttons[0].gameObject.SetActive(false);
						this.m_buttonMenu.m_buttons[1].gameObject.SetActive(false);
						this.m_buttonMenu.m_buttons[2].gameObject.SetActive(intallState == T_ContentController.ContentState.Installed);
						this.m_buttonMenu.m_buttons[3].gameObject.SetActive(false);
						this.m_buttonMenu.m_buttons[4].gameObject.SetActive(intallState == T_ContentController.ContentState.Purchased || intallState == T_ContentController.ContentState.Unpurchased);
						this.m_buttonMenu.m_buttons[5].gameObject.SetActive(false);
						this.m_window.SetOptions(true, this.EpisodeTrailerExists(p_episode), false);
					}
					else
					{
						// Finished is the only branch that passes true as the third SetOptions
						// argument. A state outside the four tested here changes no buttons or
						// status text.
						bool flag8 = episodeState == EpisodePlaythroughModel.eEpisodePlayState.kFinished;
						if (flag8)
						{
							this.m_episodeStatus.text = string.Empty;
							this.m_episodeStatus.textKey = string.Empty;
							this.m_buttonMenu.m_buttons[0].gameObject.SetActive(false);
							this.m_buttonMenu.m_buttons[1].gameObject.SetActive(intallState == T_ContentController.ContentState.Installed);
							this.m_buttonMenu.m_buttons[2].gameObject.SetActive(false);
							this.m_buttonMenu.m_buttons[3].gameObject.SetActive(intallState == T_ContentController.ContentState.Installed);
							this.m_buttonMenu.m_buttons[4].gameObject.SetActive(intallState == T_ContentController.ContentState.Purchased || intallState == T_ContentController.ContentState.Unpurchased);
							this.m_buttonMenu.m_buttons[5].gameObject.SetActive(!hasBasegame);
							this.m_window.SetOptions(true, this.EpisodeTrailerExists(p_episode), true);
						}
					}
				}
			}
		}
		else
		{
			this.m_episodeStatus.text = "Coming Soon";
			this.m_episodeStatus.textKey = "SCENESELECTION_CODE_COMING_SOON";
			this.m_buttonMenu.m_buttons[0].gameObject.SetActive(false);
			this.m_buttonMenu.m_buttons[1].gameObject.SetActive(false);
			this.m_buttonMenu.m_buttons[2].gameObject.SetActive(false);
			this.m_buttonMenu.m_buttons[3].gameObject.SetActive(false);
			this.m_buttonMenu.m_buttons[4].gameObject.SetActive(false);
			this.m_buttonMenu.m_buttons[5].gameObject.SetActive(!hasBasegame);
			this.m_window.SetOptions(true, this.EpisodeTrailerExists(p_episode), false);
		}
		//verify that we dont allow the user to download/purchase episodes when network functionality is blocked
		if (T_UserPresenceController.BlockNetworkFunctionality)
		{
			// This runs after the state branches, so it overrides whatever they set for buttons 4
			// and 5.
			this.m_buttonMenu.m_buttons[4].gameObject.SetActive(false);
			this.m_buttonMenu.m_buttons[5].gameObject.SetActive(false);
		}
		// Button 1 is forced visible after every branch, so the SetActive(false) calls on it above
		// never last past this method.
		this.m_buttonMenu.m_buttons[1].gameObject.SetActive(true);
		this.m_buttonMenu.ResetMenu();
		// The chosen episode, including null, becomes currentEpisode.
		bool flag9 = T_GameManager.Instance.m_gameDataManager.currentEpisode != p_episode;
		if (flag9)
		{
			T_GameManager.Instance.m_gameDataManager.currentEpisode = p_episode;
		}
	}

	/// <summary>
	/// Sets buttons 4 and 5 directly, with no state or network check, so it can show buttons that
	/// SetEpisode hid.
	/// </summary>
	public void SetOnlineButtonsEnabled(bool enabled)
	{
		this.m_buttonMenu.m_buttons[4].gameObject.SetActive(enabled);
		this.m_buttonMenu.m_buttons[5].gameObject.SetActive(enabled);
	}

	/// <summary>
	/// Does nothing unless there is both a DLC manager and a current episode. Otherwise it opens
	/// the store page for the episode's product ID and then logs the shop visit.
	/// </summary>
	public void PurchaseInstallPressed()
	{
		bool purchased = T_GameManager.Instance.m_dlcManager != null && T_GameManager.Instance.m_gameDataManager.currentEpisode != null;
		if (purchased)
		{
			T_GameManager.Instance.m_dlcManager.ShowStorePageForContent(T_GameManager.Instance.m_gameDataManager.currentEpisode.GetEpisodeProductID());
			T_PS4BridgeScript.LogGoToShop();
		}
	}

	/// <summary>
	/// Starts the current episode at its first level. That level must exist and its loadLevel must
	/// report CanLoad; otherwise the unavailable popup is shown, localized or plain depending on
	/// Config.s_useLocalization.
	/// </summary>
	public void PlayPressed()
	{
		D_SceneData scene = null;
		bool flag = T_GameManager.Instance.m_gameDataManager.currentEpisode != null && T_GameManager.Instance.m_gameDataManager.currentEpisode.levels != null && T_GameManager.Instance.m_gameDataManager.currentEpisode.levels.Count > 0;
		if (flag)
		{
			scene = T_GameManager.Instance.m_gameDataManager.currentEpisode.levels[0];
		}
		else
		{
			bool flag2 = Config.s_useLocalization;
			if (flag2)
			{
				T_FlowManager.Singleton.EnableLocalizedPopup("GLOBAL_CODE_EPISODE_UNAVAILABLE", "GLOBAL_CODE_EPISODE_UNAVAILABLE_MSG", "GLOBAL_CODE_OKAY", string.Empty, null, null, eGameInput.kMenuSelect, eGameInput.kMenuBack, false, null, false);
			}
			else
			{
				T_FlowManager.Singleton.EnablePopup("Episode Unavailable", "This episode is not available yet.", "Okay", string.Empty, null, null, eGameInput.kMenuSelect, eGameInput.kMenuBack, false, null, false);
			}
		}
		bool flag3 = scene != null && scene.loadLevel != null && scene.loadLevel.CanLoad();
		if (flag3)
		{
			// The windows are closed and the scene and mode recorded before the level switch, with
			// EpisodeStarted passed as the callback to SwitchToLevel.
			this.m_window.CloseWindow();
			T_WindowManager.Singleton.CloseWindow("MainMenuWindow");
			T_GameManager.Instance.m_gameDataManager.currentScene = scene;
			T_GameManager.Instance.m_gameModeManager.collectableMode = false;
			T_GameManager.Instance.m_levelManager.SwitchToLevel(scene.loadLevel, false, new Action(T_GameManager.Instance.m_dawnUI.EpisodeStarted), true);
		}
		else
		{
			bool flag4 = Config.s_useLocalization;
			if (flag4)
			{
				T_FlowManager.Singleton.EnableLocalizedPopup("GLOBAL_CODE_EPISODE_UNAVAILABLE", "GLOBAL_CODE_EPISODE_UNAVAILABLE_MSG", "GLOBAL_CODE_OKAY", string.Empty, null, null, eGameInput.kMenuSelect, eGameInput.kMenuBack, false, null, false);
			}
			else
			{
				T_FlowManager.Singleton.EnablePopup("Episode Unavailable", "This episode is not available yet.", "Okay", string.Empty, null, null, eGameInput.kMenuSelect, eGameInput.kMenuBack, false, null, false);
			}
		}
	}

	/// <summary>
	/// Resumes at the saved checkpoint. The checkpoint scene name is lowercased before lookup, so
	/// it matches only lowercase levelDict keys. With no checkpoint, or a scene not in this
	/// episode, nothing happens and no popup appears.
	/// </summary>
	public void ContinuePressed()
	{
		D_EpisodeData currentEpisode = T_GameManager.Instance.m_gameDataManager.currentEpisode;
		D_SceneData scene = null;
		bool flag = currentEpisode != null && currentEpisode.levels != null && T_GameManager.Instance.m_gameStateManager.GetCurrentModel().HasCurrentCheckpoint() && currentEpisode.levelDict.ContainsKey(T_GameManager.Instance.m_gameStateManager.GetCurrentModel().GetCurrentCheckpointScene().ToLower());
		if (flag)
		{
			scene = currentEpisode.levelDict[T_GameManager.Instance.m_gameStateManager.GetCurrentModel().GetCurrentCheckpointScene().ToLower()];
		}
		bool flag2 = scene != null && scene.loadLevel != null;
		if (flag2)
		{
			this.m_window.CloseWindow();
			T_WindowManager.Singleton.CloseWindow("MainMenuWindow");
			T_GameManager.Instance.m_gameDataManager.currentScene = scene;
			T_GameManager.Instance.m_gameModeManager.collectableMode = false;
			// The checkpoint is loaded before the switch, and the switch's second argument is true
			// here, where PlayPressed passes false.
			T_GameManager.Instance.m_gameStateManager.LoadLastCheckpoint(false);
			T_GameManager.Instance.m_levelManager.SwitchToLevel(scene.loadLevel, true, delegate
			{
				T_UserPresenceController.SetCurrentUserPresence(T_UserPresenceController.eUserPresenceEntries.PlayingLevelString);
			}, false);
		}
	}

	public void RestartPressed()
	{
		this.m_window.OpenRestartMenu();
	}

	public void CollectorModePressed()
	{
		this.m_window.OpenSceneSelect();
	}

	public void PurchaseSeasonPressed()
	{
		bool flag = T_UserPresenceController.HasValidUser() && T_GameManager.Instance.m_dlcManager != null;
		if (flag)
		{
			T_GameManager.Instance.m_dlcManager.ShowStorePageForContent(this.GetDLCProductId(true));
			T_PS4BridgeScript.LogGoToShop();
		}
	}

	/// <summary>
	/// true returns the app ID and false the deluxe check ID; the only call in this file passes
	/// true.
	/// </summary>
	private string GetDLCProductId(bool isBase)
	{
		string result;
		if (isBase)
		{
			result = T_Constants.s_appID;
		}
		else
		{
			result = T_Constants.s_checkDeluxeID;
		}
		return result;
	}

	/// <summary>
	/// A trailer is looked up in the movie window as the episode's nodeName plus ".usm"; a null
	/// episode has none.
	/// </summary>
	public bool EpisodeTrailerExists(D_EpisodeData p_episode)
	{
		bool result;
		if (p_episode != null)
		{
			string text = p_episode.nodeName;
			text += ".usm";
			T_MovieWindow window = T_WindowManager.Singleton.GetWindow<T_MovieWindow>("MovieWindow");
			result = window.MovieExists(text);
		}
		else
		{
			result = false;
		}
		return result;
	}

	/// <summary>
	/// Uses the scene selection window's CurrentEpisode rather than currentEpisode, and plays only
	/// when there is more than one episode slot.
	/// </summary>
	public void EpisodeTrailerPressed()
	{
		bool flag = this.m_episodes != null && this.m_episodes.Length > 1 && this.m_window.CurrentEpisode != null;
		if (flag)
		{
			string text = this.m_window.CurrentEpisode.nodeName;
			text += ".usm";
			T_MovieWindow window = T_WindowManager.Singleton.GetWindow<T_MovieWindow>("MovieWindow");
			window.PlayMovie(text, true, false);
		}
	}

	public void EpisodeChoicesPressed()
	{
		T_WindowManager.Singleton.OpenWindow("ChoicesWindow", false);
	}

	public void UpdateAcceptingInput(bool p_accepting)
	{
		this.m_buttonMenu.UpdateAcceptingInput(p_accepting);
		this.m_episodeButtons.UpdateAcceptingInput(p_accepting);
	}

	public void SetControlType()
	{
	}

	/// <summary>
	/// Debug-only shortcut: a skip-cutscene press while the window accepts input sets debug
	/// collector mode and opens scene selection.
	/// </summary>
	public void Update()
	{
		bool isAllowDebugOptions = T_GameManager.Instance.IsAllowDebugOptions();
		if (isAllowDebugOptions)
		{
			bool flag = this.m_window.AcceptingInput && T_GameManager.Instance.m_inputManager.GetInputState(eGameInput.kSkipCutscene, true, false, true) == eInputState.kDown;
			if (flag)
			{
				this.m_window.m_debugCollectorsMode = true;
				this.CollectorModePressed();
			}
		}
	}

	public void Back()
	{
		// Only flags the menu to reset the next time it is enabled.
		this.m_buttonMenu.m_resetOnEnable = true;
	}
}
