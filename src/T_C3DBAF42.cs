/*
 * Runs the end-of-episode sequence as a state machine: credits, then the choices window, then a
 * teaser movie, then the next-episode panel, after which one of the button handlers ends it. Each
 * stage's completion handler unsubscribes itself, sets the next state and subscribes the next
 * stage's handler. OnOpen starts the sequence only from kStart. CloseWindow returns to kStart only
 * after a button has marked the sequence finished, so closing mid-sequence leaves the state where
 * it was.
 */
using UnityEngine;
using BRAROTOR;

using Steamworks;

public class T_C3DBAF42 : T_A67E7A0
{
	public const string EPISODE_2_TEASER = "E1S11_ComingSoonLength720p.usm";

	private const uint BUNDLE_APP_ID = 0u;

	public T_6025074F m_creditsUI;
	public T_35562F97 m_choiceWindow;
	public T_27B78397 m_movieWindow;
	public T_28EECB1B m_nextEpisode;

	private enum eEndSequenceState
	{
		kStart,
		kCredits,
		kChoices,
		kTeaser,
		kNextEpisode,
		kFinished
	}

	private eEndSequenceState m_state;
	
#region Inherited
	public override void Awake ()
	{
		base.Awake ();

		// kStart lets the first OnOpen begin the credits.
		m_state = eEndSequenceState.kStart;

		m_nextEpisode.Init();
		m_nextEpisode.gameObject.SetActive(false);
	}
	
	public override void OnOpen ()
	{
	    base.OnOpen();

		m_nextEpisode.gameObject.SetActive(false);
		
		if ( m_state == eEndSequenceState.kStart)
		{
			// Unpauses, drops any forced black screen and clears the fade before the credits
			// start.
			T_A6E913D1.Instance.PauseGame(false, T_A6E913D1.ePauseCause.kNone, false);
			T_A6E913D1.Instance.m_overrideBlackScreen = false;
			T_A6E913D1.Instance.m_dawnUI.UpdateFade(0f, Color.clear);
		
			if ( m_choiceWindow == null )
			{
				m_choiceWindow = T_E7B3064D.Singleton.GetWindow<T_35562F97>("ChoicesWindow");
			}
			
			if ( m_movieWindow == null )
			{
				m_movieWindow = T_E7B3064D.Singleton.GetWindow<T_27B78397>("MovieWindow");
			}

			StartCredits();
		}
	}
	
	public override void CloseWindow ()
	{
		base.CloseWindow ();
		
		if ( m_state == eEndSequenceState.kFinished )
		{
			m_state = eEndSequenceState.kStart;
		}
	}
#endregion
	
	private void StartCredits ()
	{
		m_state = eEndSequenceState.kCredits;

		m_creditsUI.OnDoneScrolling += OnCreditsDone;
		m_creditsUI.gameObject.SetActive(true);

		if (T_A6E913D1.Instance)
		{
			// Episode 4 and any other number leave the credits without an episode selection call.
			switch (T_A6E913D1.Instance.m_gameDataManager.currentEpisodeNumber)
			{
				case 1:
					m_creditsUI.Episode1Selected();
					break;

				case 2:
					m_creditsUI.Episode2Selected();
					break;

				case 3:
					m_creditsUI.Episode3Selected();
					break;

				case 4:
					break;
			}
		}
	}

	private void OnCreditsDone ()
	{
        // Stops every sound and then restarts playback before the choices window opens.
        T_E8819104.Singleton.StopAllSounds(true);
        T_E8819104.Singleton.startAllSounds();

		m_state = eEndSequenceState.kChoices;

		m_creditsUI.OnDoneScrolling -= OnCreditsDone;
		m_choiceWindow.OnExitWindow += OnCloseChoices;

		m_creditsUI.gameObject.SetActive(false);
		m_choiceWindow.OpenWindow(false);
	}

	private void OnCloseChoices ()
	{
		m_state = eEndSequenceState.kTeaser;

		m_choiceWindow.OnExitWindow -= OnCloseChoices;
		// Subscribed before the movie starts; if m_movieWindow is null no movie plays and the
		// sequence stays in kTeaser.
		T_EF88A416.OnMovieFinished += OnMovieDone;

		m_choiceWindow.CloseWindow();

		if ( m_movieWindow != null )
		{
			m_movieWindow.OpenWindow();

			m_movieWindow.PlayMovie(EPISODE_2_TEASER, false, true);
		}
	}

    private void OnMovieDone()
	{
		T_EF88A416.OnMovieFinished -= OnMovieDone;

		T_A6E913D1.Instance.m_gameModeManager.SetMode(eGameMode.kNone);

		m_state = eEndSequenceState.kNextEpisode;

		m_movieWindow.CloseWindow();

		m_nextEpisode.Setup();
	}

	public void EpisodeMenuPressed ()
	{
		// Setting kFinished before CloseWindow makes CloseWindow reset the state to kStart, so the
		// next open replays the whole sequence.
		m_state = eEndSequenceState.kFinished;

		CloseWindow();

		T_A6E913D1.Instance.ReturnToSpecificMenu(T_A6E913D1.eReturnToMenuOptions.kEpisodeSelect, true);
	}

	public void StartEpisodePressed ()
	{
		m_state = eEndSequenceState.kFinished;

		CloseWindow();
		
		T_A6E913D1.Instance.ReturnToSpecificMenu(T_A6E913D1.eReturnToMenuOptions.kSceneSelect, true);
	}

	public void BuyEpisodePressed ()
	{
		// The store overlay opens and the shop visit is logged only when T_BED54664 reports
		// initialized; otherwise the press does nothing.
		if(T_BED54664.Initialized)
		{
			T_38305457.LogGoToShop();
			SteamFriends.ActivateGameOverlayToStore(new AppId_t(BUNDLE_APP_ID), EOverlayToStoreFlag.k_EOverlayToStoreFlag_None); // Bundle
		}
	}

	public void BuySeasonPassPressed ()
	{
		if(T_BED54664.Initialized)
		{
			T_38305457.LogGoToShop();
			SteamFriends.ActivateGameOverlayToStore(new AppId_t(BUNDLE_APP_ID), EOverlayToStoreFlag.k_EOverlayToStoreFlag_None); // Bundle
		}
	}

	public void ViewTrailerPressed ()
	{
	}
	
	public void CollectorModePressed ()
	{
		m_state = eEndSequenceState.kFinished;
		CloseWindow();

		T_A6E913D1.Instance.ReturnToSpecificMenu(T_A6E913D1.eReturnToMenuOptions.kSceneSelect, true);
	}
	
	public void DownloadPressed ()
	{
		Debug.Log("TODO: Download");
	}
}
