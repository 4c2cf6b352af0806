/*
 * Shows one save slot and turns a selection into either a new game or a load. Setup fills the row
 * from the slot's header, or shows the "new" marker when there is no header. Each completion
 * handler unsubscribes itself, saves audio settings, restarts the ambient sound if it is silent,
 * and runs LoadLevel. LoadLevel releases the static guard that blocks a second selection. Trashing
 * goes through a confirmation popup, and both answers return selection to the menu.
 */
using UnityEngine;
using System.Collections;
using System;

public class T_B64094DE : MonoBehaviour
{
	public T_BF041472 m_selectionUI;

	public T_9E2FDFCF m_button;

	public UILabel m_episode;
	public UILabel m_scene;
	public UILabel m_date;
	public UILabel m_new;

	public T_9E2FDFCF m_trash;

	public int m_index;
	private bool m_hasSaveData;
	/// <summary>
	/// Sets the longest wait LoadLevel allows for the menu level: 45 seconds.
	/// </summary>
	private TimeSpan timeoutLimit = new TimeSpan(0, 0, 45);

    public void Awake()
    {
		m_button.SelectTweenTo = 1.1f;
		m_button.PulseTweenTo = 1.14f;
		m_button.PulseTweenDuration = 0.45f;
    }

    public void Setup(int iSlot)
	{
		T_5E38271D saveManager = T_A6E913D1.Instance.m_saveManager;
		// A header is used only for an index from 0 to c_numSlots − 1 whose header exists;
		// anything else shows as an empty slot.
		if (saveManager != null && iSlot > -1 && iSlot < T_5E38271D.c_numSlots && saveManager.m_currentHeaderSlots[iSlot] != null)
		{
			GameDataSave header = saveManager.m_currentHeaderSlots[iSlot];

			string episodeString = header.currentEpisode;
			if (T_A6E913D1.Instance.m_gameDataManager != null)
			{
				episodeString = T_A6E913D1.Instance.m_gameDataManager.GetEpisodeKeyFromName(episodeString);
			}
			m_episode.text = episodeString;
			m_episode.textKey = episodeString;
			
			string sceneString = header.currentScene;
			if (T_A6E913D1.Instance.m_gameDataManager != null)
			{
				sceneString = T_A6E913D1.Instance.m_gameDataManager.GetSceneKeyFromEpisodeAndName(header.currentEpisode, sceneString);
			}
			// Falls back to the raw scene name when the key lookup returns nothing.
			if (string.IsNullOrEmpty(sceneString))
			{
				sceneString = header.currentScene;
			}
			m_scene.text = sceneString;
			m_scene.textKey = sceneString;
			
			m_date.text = header.GetDateStringMonthFirst();
			
			m_new.gameObject.SetActive(false);
			
			m_hasSaveData = true;

			m_trash.gameObject.SetActive(T_408CFC35.CurrentScheme == UICamera.ControlScheme.Mouse);
		}
		else
		{
			m_episode.text = string.Empty;
			m_episode.textKey = string.Empty;
			m_scene.text = string.Empty;
			m_scene.textKey = string.Empty;
			m_date.text = string.Empty;
			
			m_new.gameObject.SetActive(true);
			
			m_hasSaveData = false;

			m_trash.gameObject.SetActive(false);
		}
		
		// The index is kept even for an empty or out-of-range slot, because SaveSelected and the
		// trash handlers act on it.
		m_index = iSlot;
	}

	/// <summary>
	/// Shared by all slot rows, so only one selection runs until LoadLevel or a caught exception
	/// clears it.
	/// </summary>
	private static bool s_selectionInProgress = false;
	public void SaveSelected()
	{
		if (s_selectionInProgress)
		{
			return;
		}
		s_selectionInProgress = true;

		try
		{
			// SET THE SLOT
			T_A6E913D1.Instance.m_gameStateManager.SetCurrentSaveSlot(m_index);

			// The "new" marker decides the path: visible means start a new game in this slot,
			// otherwise load the slot.
			if (this.m_new.isActiveAndEnabled)
			{
				// CLEAR INVENTORY
				T_A6E913D1.Instance.m_gameStateManager.ResetStateToInitial();
				
				// START A NEW GAME
				T_A6E913D1.Instance.m_saveManager.onSaveOperationsComplete += SaveComplete;
				// The handler is added before the save starts, so a completion raised during the
				// call is not missed.
				T_A6E913D1.Instance.m_saveManager.SaveToSlot(m_index);
				
				T_A6E913D1.Instance.m_gameDataManager.SaveDataLoaded();
			}
			else
			{
				// LOAD AN EXISTING GAME
				T_A6E913D1.Instance.m_saveManager.onGameDataLoaded += LoadComplete;
				// The handler is subscribed before loading for the same reason as on the save
				// path.
				T_A6E913D1.Instance.m_saveManager.LoadFromSlot(m_index);
			}

			T_EBF865AC.s_instance.ShowLoading();
		}
		catch (Exception)
		{
			s_selectionInProgress = false;
		}
	}

	public void LoadComplete()
	{
		T_A6E913D1.Instance.m_saveManager.onGameDataLoaded -= LoadComplete;
		
		// SAVE AUDIO SETTINGS
		T_4374D5FF.Save();

		if (T_E8819104.Singleton != null)
		{
			if (!T_E8819104.Singleton.isSoundPlaying(T_408CFC35.GetCurrentAmbientSound()))
			{
				T_408CFC35.s_menuAmbienceTokenID = T_E8819104.Singleton.PlaySound(T_408CFC35.GetCurrentAmbientSound(), ref T_408CFC35.s_menuAmbienceToken, T_408CFC35.s_menuAmbienceTokenID);
			}
		}

		// Runs on T_A6E913D1.Instance rather than on this row, so the wait does not depend on the
		// row staying active.
		T_A6E913D1.Instance.StartCoroutine(LoadLevel());
	}


	public void SaveComplete()
	{
		T_A6E913D1.Instance.m_saveManager.onSaveOperationsComplete -= SaveComplete;
		
		// SAVE AUDIO SETTINGS
		T_4374D5FF.Save();

		if (T_E8819104.Singleton != null)
		{
			if (!T_E8819104.Singleton.isSoundPlaying(T_408CFC35.GetCurrentAmbientSound()))
			{
				T_408CFC35.s_menuAmbienceTokenID = T_E8819104.Singleton.PlaySound(T_408CFC35.GetCurrentAmbientSound(), ref T_408CFC35.s_menuAmbienceToken, T_408CFC35.s_menuAmbienceTokenID);
			}
		}

		// Refreshes the row so it shows the header that was just written.
		Setup(m_index);
		
		T_A6E913D1.Instance.StartCoroutine(LoadLevel());
	}

	private IEnumerator LoadLevel()
	{
		yield return null;
		DateTime timeoutStart = DateTime.Now;
		// Example: if the menu level is still unloaded after 45 seconds, the loop gives up and the
		// loading screen is hidden anyway.
		while (T_D6A0E1D2.s_menuLevelUnloaded)
		{
			yield return null;
			if (DateTime.Now - timeoutStart > timeoutLimit)
			{
				break;
			}
		}
		
		T_EBF865AC.s_instance.HideLoading();
		s_selectionInProgress = false;

		T_CCEFA2EA window = T_E7B3064D.Singleton.GetWindow<T_CCEFA2EA>("SettingsWindow");
		window.SaveSelected();
	}

	public void TrashSave()
	{
		m_selectionUI.m_window.HideOptions();

		if (T_A7F32A9D.s_useLocalization)
		{
			T_7240AD8F.Singleton.EnableLocalizedPopup(
				"GLOBAL_CODE_ERASESAVE",
				"GLOBAL_CODE_ERASESAVEMSG",
				"GLOBAL_CODE_YES",
				"GLOBAL_CODE_NO",
				ConfirmTrash,
				DenyTrash);
		}
		else
		{
			T_7240AD8F.Singleton.EnablePopup(
				"Trash?",
				"Are you sure you want to erase this save game? This action cannot be undone.",
				"Yes",
				"No",
				ConfirmTrash,
				DenyTrash);
		}
	}

	/// <summary>
	/// When this slot is the one in use, the live state is reset first; then the slot is erased and
	/// Setup rebuilds the row.
	/// </summary>
	public void ConfirmTrash()
	{
		// IF YOU ARE CURRENTLY PLAYING IN THIS SLOT
		if (m_index == T_A6E913D1.Instance.m_gameStateManager.currentSlot)
		{
			// RESET INVENTORY
			T_A6E913D1.Instance.m_gameStateManager.ResetStateToInitial();

			T_A6E913D1.Instance.m_gameDataManager.SaveDataLoaded();
		}

		// CLEAR THE SAVE DATA
		T_A6E913D1.Instance.m_saveManager.TrashSlot(m_index);

		// RESIZE THE BAR AND SET BUTTON TO ADD/SELECT
		Setup(m_index);

		// RESELECT MENU, TURN BACK ON THE SETTINGS MENU
		m_selectionUI.ReSelectMenu();
		m_selectionUI.m_window.ShowOptions();
	}

	public void DenyTrash()
	{
		// RE-SELECT THE MENU BAR
		m_selectionUI.ReSelectMenu();

		// TURN THE SETTINGS MENU BACK ON
		m_selectionUI.m_window.ShowOptions();
	}

	public bool HasData()
	{
		// Reads the marker's isActiveAndEnabled, which is also false while the row itself is
		// inactive in the hierarchy.
		return !m_new.isActiveAndEnabled;
	}

	/// <summary>
	/// Under the mouse, trash shows only for a slot with data; under the controller it is hidden,
	/// and other schemes leave it as is.
	/// </summary>
	public void SetControlType()
	{
		switch (T_408CFC35.CurrentScheme)
		{
			case UICamera.ControlScheme.Mouse:
				m_trash.gameObject.SetActive(m_hasSaveData);
				break;

			case UICamera.ControlScheme.Controller:
				m_trash.gameObject.SetActive(false);
				break;

			default:
				break;
		}
	}
}
