/*
 * Tracks the current Steam user's sign-in state, persona name and friend IDs, and keeps
 * timestamped backup copies of save slots along with the recovery flow for a slot reported as
 * corrupted. Backups are directories named prefix_slot_milliseconds. SaveBackup trims a slot's
 * backups and writes a new one, and GetLatestBackup loads them newest first until one yields a
 * game state model. Recovery is a chain of popup callbacks that share s_recoveryInProgress and
 * s_recoverySlot. The coroutines run on GameManager.Instance and wait until the save manager has
 * no pending load or save callback before each request.
 */
using System;
using System.Collections.Generic;


#region SupportClasses

/// <summary>
/// Holds the signed-in flag, display name and friend IDs for the active Steam user; the Create
/// methods fill it in.
/// </summary>
public class SteamIdolCurrentUserData {
	/// <summary>
	/// Starts as whether a native call returns nonzero; each CreateFromCurrentUser overload
	/// overwrites it on every path.
	/// </summary>
	public bool m_isSignedIn = Native.dll.dg.dllf_34_0(237, 237, 3128.6f, 4023.0905861456486, 66, 237, 4069.8, 3353.2f, 2887.4, true, 4069.8, 106, 106, 4023.0905861456486, 237, 4023.0905861456486, 160, 106, 3128.6f, 3950.7993f, 544.5826f, 141, 3950.7993f, 4069.8, 160, 157, -13, -13, 3376.6, false, 544.5826f, 4023.0905861456486, 195, 106, -13, 544.5826f, -13, 237, 4023.0905861456486, 141, true, 157, 3411.6f, 2887.4, 3411.6f, 195, 160, 3128.6f, -13, 4023.0905861456486, 195, 47, 544.5826f, 3376.6, 544.5826f, 3353.2f, 2887.4, -13, 44, 4023.0905861456486, 160, 4023.0905861456486, 3376.6, 2887.4, 160, 66, -13, true, 157, 3353.2f, 237, 4069.8, 2887.4, 106, 4023.0905861456486, 110, 3411.6f, 3128.6f, true, false) != 0;
	public string m_abstractedUserName = "No Profile Actions Done Yet!";
	/// <summary>
	/// Starts from a native call result like m_isSignedIn; CreateFriendsList resets it to false
	/// before reading from Steam.
	/// </summary>
	public bool m_hasFriends = Native.dll.dg.dllf_34_1(66, -13, 3128.6f, 203, 3950.7993f, 66, false, 44, 3411.6f, 203, 4069.8, 3128.6f, 66, true, 203, 160, 141, false, 106, 544.5826f, -13, 160, 106, 195, -13, 47, 4023.0905861456486, 66, 195, 237, 110, 3411.6f, 110, 203, 47, 66, 4023.0905861456486, 4023.0905861456486, true, 66, 110, 4069.8, 66, 44, false, 157, 544.5826f, 2887.4, 66, 44, 237, 3950.7993f, 157, 106, 3376.6, 4069.8, 3950.7993f, 3950.7993f, 110, 195, 237, 4069.8, false, 195, -13, true, 3353.2f, 3128.6f, 157, true, 4023.0905861456486, 3353.2f, true, 66, 237, 44, -13, 110, 203, 544.5826f) != 0;
	/// <summary>
	/// Holds friends' 64-bit Steam IDs as decimal strings, rebuilt from empty by each
	/// CreateFriendsList call.
	/// </summary>
	public List<string> m_friendsList = new List<string>();
	/// <summary>
	/// Reads the persona name when Steam is initialized; otherwise a placeholder name is used but
	/// the user still counts as signed in. Any exception leaves the user signed out with an empty
	/// name.
	/// </summary>
	public void CreateFromCurrentUser() {
		try { 
			if(SteamManager.Initialized) { m_abstractedUserName = Steamworks.SteamFriends.GetPersonaName(); }
			else { m_abstractedUserName = "Steam User Could Not Be Retrieved"; }
			m_isSignedIn = true;
		} catch(System.Exception e) {
			GameLog.ErrorMsg("CurrentUserData.CreateFromCurrentUser(): Could not create from user data: " + e.Message);
			GameLog.ErrorMsg(e.StackTrace);
			m_isSignedIn = false;
			m_abstractedUserName = string.Empty;
		}
	}
	/// <summary>
	/// Runs the same steps as the parameterless overload with a different placeholder name; only a
	/// null argument changes the outcome, marking the user signed out and leaving the name
	/// untouched.
	/// </summary>
	public void CreateFromCurrentUser(SteamIdolCurrentUserData user) {
		if(user == null) { m_isSignedIn = false; return; }
		try {
			if(SteamManager.Initialized) { m_abstractedUserName = Steamworks.SteamFriends.GetPersonaName(); }
			else { m_abstractedUserName = "User Name"; }
			m_isSignedIn = true;
		} catch(System.Exception e) {
			GameLog.ErrorMsg("CurrentUserData.CreateFromCurrentUser(user): Could not create from user data: " + e.Message);
			GameLog.ErrorMsg(e.StackTrace);
			m_isSignedIn = false;
			m_abstractedUserName = string.Empty;
		}
	}
	/// <summary>
	/// Rebuilds the friend list from Steam. m_hasFriends ends true whenever the query loop
	/// finishes, even with zero friends, so it means the list was read rather than that it has
	/// entries. It stays false when Steam is not initialized or the query throws.
	/// </summary>
	public void CreateFriendsList() {
		try {
			// Clearing first means a failed query leaves no entries from the previous call.
			m_friendsList.Clear();
			m_hasFriends = false;
			if(SteamManager.Initialized) {
				try {
					int num = Steamworks.SteamFriends.GetFriendCount(Steamworks.EFriendFlags.k_EFriendFlagAll);
					for(int i = 0; i < num; i++) {
						Steamworks.CSteamID steamIDFriend = Steamworks.SteamFriends.GetFriendByIndex(i, Steamworks.EFriendFlags.k_EFriendFlagAll);
						// Invalid IDs are skipped, so the list can hold fewer entries than
						// GetFriendCount reported.
						if(steamIDFriend.IsValid()) {
							m_friendsList.Add(steamIDFriend.m_SteamID.ToString());
							UnityEngine.Debug.Log(string.Format("Steam Friend: {0} - ID: {1}", steamIDFriend.m_SteamID, steamIDFriend.GetAccountID()));
						}
					}
					m_hasFriends = true;
				} catch(System.Exception e) {
					GameLog.ErrorMsg("IdolCurrentData.CreateFriendsList: PC Could not get friends list due to an exception: " + e.Message);
					GameLog.ErrorMsg(e.StackTrace);
				}
			}
		} catch(Exception e) {
			GameLog.ErrorMsg("IdolCurrentUserData.CreateFriendsList: Failed to create Friends list for User, an exception was thrown: " + e.Message);
			GameLog.ErrorMsg(e.StackTrace);
		}
		//debug helper
		for(int i = 0; i < m_friendsList.Count; ++i) {
			// Logs each entry numbered from 1, whether or not the query succeeded.
			GameLog.Msg((i + 1) + " - " + m_friendsList[i]);
		}
	}
	/// <summary>
	/// Reports true in every case.
	/// </summary>
	public bool CheckAgainstActive() {
		return true;
	}
	/// <summary>
	/// Equal only for the same runtime type with a matching sign-in flag and name; the friend list
	/// is not compared, and GetHashCode keeps the base reference hash.
	/// </summary>
	public override bool Equals(System.Object obj) {
		if(obj == null || GetType() != obj.GetType()) { return false; }
		SteamIdolCurrentUserData user = obj as SteamIdolCurrentUserData;
		if(user == null) { return false; }
		bool test = true;
		test = test && user.m_isSignedIn == m_isSignedIn;
		test = test && user.m_abstractedUserName.Equals(m_abstractedUserName);
		return test;
	}
	public override int GetHashCode() { return base.GetHashCode(); }
}
#endregion
#region GameLogic
/// <summary>
/// Static-only manager; all state lives in static fields shared by the coroutines and popup
/// callbacks below.
/// </summary>
public class GameDataBackupManager {
	private const string c_backupPrefix = "BackupSave";
	/// <summary>
	/// SaveBackupRoutine deletes the oldest entries until a slot's count is below this value before
	/// it writes a new backup.
	/// </summary>
	private const int c_maxBackupsPerSlot = 3;
	#region Members
	private static volatile bool s_isBusy;
	/// <summary>
	/// Blocks a second recovery prompt; set when the prompt opens and cleared on decline or when
	/// the closing popup is dismissed.
	/// </summary>
	private static bool s_recoveryInProgress;
	/// <summary>
	/// Slot under recovery, -1 when none; OnRecoveryPopupClosed resets it.
	/// </summary>
	private static int s_recoverySlot = -1;
	/// <summary>
	/// Non-null while SaveBackupRoutine runs; SaveBackup uses it to reject overlapping backups.
	/// </summary>
	private static UnityEngine.Coroutine s_saveBackupCoroutine;
	private static List<TitleValues> s_cachedBackups;
	#endregion
	#region RedPillMethods
	/// <summary>
	/// Parsed form of a backup directory name: slot, timestamp in milliseconds, and the name
	/// itself, which is what the save manager trashes and loads.
	/// </summary>
	public struct TitleValues {
		public int m_slot;
		public double m_timeValue;
		public string m_name;
		public TitleValues(int slot, double timeValue, string name) {
			#region DebugInit
			m_slot = slot;
			m_timeValue = timeValue;
			m_name = name;
			#endregion
		}
	}
	/// <summary>
	/// Milliseconds since the Unix epoch in UTC, formatted with the invariant culture so the
	/// decimal separator is always a period and ReadTitleString can parse it back; the value can
	/// have a fractional part.
	/// </summary>
	public static string GetCurrentBackupTime() {
		return (DateTime.Now.ToUniversalTime() - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalMilliseconds.ToString(System.Globalization.CultureInfo.InvariantCulture);
	}
	private static string CreateBackupTitle(int slot, int backupIndex = -1) {
		string retString = string.Empty;
		// Produces prefix_slot_time with a two-digit slot, e.g. slot 3 at 12345 ms gives
		// BackupSave_03_12345.
		retString = string.Format("{0}_{1}_{2}", c_backupPrefix, slot.ToString("D2", System.Globalization.CultureInfo.InvariantCulture), GetCurrentBackupTime());
		return retString;
	}
	private static TitleValues ReadTitleString(string title) {
		// Splitting on underscores gives exactly three parts only for names in CreateBackupTitle's
		// form with no other underscore left in the string.
		string[] titleStrings = title.Split(new string[] { "_" }, System.StringSplitOptions.None);
		int slot = -1;
		double time = -1;
		if(titleStrings != null && titleStrings.Length == 3) { int.TryParse(titleStrings[1], System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out slot); double.TryParse(titleStrings[2], System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out time); }
		// The -1 defaults survive only when the split does not give three parts. Otherwise
		// TryParse writes its out values, 0 on failure, and a time of 0 is dropped by the
		// positive-time filter in GetBackupsForSlot.
		if(slot == -1 || time < 0) {
			GameLog.ErrorMsg("GameDataBackupManager.ReadTitleString: Could not parse title string: " + title);
		}
		return new TitleValues(slot, time, title);
	}
	/// <summary>
	/// Waits one frame, then hands the slot's backup list to onComplete.
	/// </summary>
	private static System.Collections.IEnumerator GetBackupsForSlotRoutine(int slot, Action<List<TitleValues>> onComplete) {
		yield return null;
		if(onComplete != null) { onComplete(GetBackupsForSlot(slot)); }
	}
	/// <summary>
	/// Lists a slot's backup directories, oldest first. An out-of-range slot or a failed directory
	/// listing gives an empty list.
	/// </summary>
	private static List<TitleValues> GetBackupsForSlot(int slot) {
		List<TitleValues> backups = new List<TitleValues>();
		if(slot < 0 || slot >= SaveSlots.c_numSlots) { return backups; }
		string[] directories = null;
		try {
			directories = System.IO.Directory.GetDirectories(GameManager.Instance.m_saveManager.GenericSlotPath);
		} catch(Exception e) {
			GameLog.ErrorMsg("GameDataBackupManager.SaveBackup: Could not get the list of directories due to an exception: " + e.Message);
			GameLog.ErrorMsg(e.StackTrace);
			return backups;
		}
		if(directories != null && directories.Length > 0) {
			List<string> titles = new List<string>();
			for(int i = 0; i < directories.Length; i++) {
				if(directories[i].Contains(c_backupPrefix)) {
					// Removing the slot root path leaves just the directory name, which is the
					// title ReadTitleString expects and the location later passed to the save
					// manager.
					directories[i] = directories[i].Replace(GameManager.Instance.m_saveManager.GenericSlotPath, string.Empty);
					titles.Add(directories[i]);
				}
			}
			for(int i = 0; i < titles.Count; i++) {
				TitleValues values = ReadTitleString(titles[i]);
				// Keeps only entries for the requested slot that have a positive timestamp.
				if(values.m_slot == slot && values.m_timeValue > 0) { backups.Add(values); }
			}
			// Ascending time puts the oldest backup at index 0 and the newest last;
			// SaveBackupRoutine deletes from the front and RetrieveLatestBackupRoutine loads from
			// the back.
			backups.Sort((first, second) => first.m_timeValue.CompareTo(second.m_timeValue));
		}
		return backups;
	}
	/// <summary>
	/// Result handed to retrieval callbacks; m_success only records whether a model was loaded.
	/// </summary>
	public struct BackupData {
		public bool m_success;
		public GameStateModel m_data;
		public BackupData(GameStateModel data) {
			#region DebugInit
			m_data = data;
			m_success = data != null;
			#endregion
		}
	}
	/// <summary>
	/// Opens the corruption popup once per recovery; while a recovery is in progress, another call
	/// only logs a warning. The slot is shown 1-based with two digits, so slot 0 reads 01. The
	/// splash screen stays paused until a popup handler resumes it.
	/// </summary>
	public static void PromptUserOfDataCorrpution(int slot) {
		SplashScreen.PauseSplash(true);
		if(!s_recoveryInProgress) {
			s_recoveryInProgress = true;
			s_recoverySlot = slot;
			PopupManager.Singleton.EnablePopup("Save possibly corrupted in slot " + slot, Localization.Get("GLOBAL_CODE_SAVEFILECORRUPTED").Replace("[SLOTNUM]", (slot + 1).ToString("D2")), Localization.Get("GLOBAL_CODE_YES"), Localization.Get("GLOBAL_CODE_NO"), OnRecoverConfirmed, OnRecoverDeclined, eGameInput.kMenuSelect, eGameInput.kMenuBack, false, null, false);
		} else {
			GameLog.WarningMsg("Recovery Prompt attempted while another recovery is in progress");
		}
	}
	/// <summary>
	/// Trashes the corrupted slot and resets the live state if it is the current slot, then starts
	/// backup retrieval. A false return, meaning there are no backups or a retrieval is already
	/// running, goes straight to the failure popup.
	/// </summary>
	protected static void OnRecoverConfirmed() { //PromptUserOfDataCorrpution - yes
		s_recoveryInProgress = true;
		PauseManager.s_disallowPausing = true;
		LoadingScreen.s_instance.ShowLoading();
		if(s_recoverySlot >= 0 && s_recoverySlot < SaveSlots.c_numSlots) {
			GameManager.Instance.m_saveManager.TrashSlot(s_recoverySlot);
			if(s_recoverySlot == GameManager.Instance.m_gameStateManager.currentSlot) {
				GameManager.Instance.m_gameStateManager.ResetStateToInitial();
			}
		}
		if(!GetLatestBackup(s_recoverySlot, OnBackupRetrievedForRecovery)) { ShowRecoveryFailed(); }
	}
	/// <summary>
	/// On success it resets to the initial state, copies the backup into the current model and
	/// saves it to the recovering slot. Removing the handler before adding it keeps it from being
	/// subscribed twice.
	/// </summary>
	protected static void OnBackupRetrievedForRecovery(BackupData backupData) { //PromptUserOfDataCorrpution - yes
		if(backupData.m_success) {
			GameManager.Instance.m_gameStateManager.ResetStateToInitial();
			GameStateModel initModel = GameManager.Instance.m_gameStateManager.GetCurrentModel();
			if(initModel != null) { initModel.SetFromExisting(backupData.m_data); }
			if(GameManager.Instance.m_saveManager.SaveToSlot(s_recoverySlot)) {
				GameManager.Instance.m_saveManager.onSaveOperationsComplete -= OnRecoveredSaveComplete;
				GameManager.Instance.m_saveManager.onSaveOperationsComplete += OnRecoveredSaveComplete;
			} else {
				GameLog.WarningMsg("Backup data was recovered and set to the current model but could not save the recovered data back to the disk");
				ShowRecoveryFailed();
			}
		} else {
			ShowRecoveryFailed();
		}
	}
	/// <summary>
	/// Unsubscribes itself so the success popup appears only for this one save.
	/// </summary>
	protected static void OnRecoveredSaveComplete() { //PromptUserOfDataCorrpution
		GameManager.Instance.m_saveManager.onSaveOperationsComplete -= OnRecoveredSaveComplete;
		PopupManager.Singleton.EnablePopup("Save recovered!", Localization.Get("GLOBAL_CODE_SAVEFILERECOVERYSUCCESS"), Localization.Get("GLOBAL_CODE_OKAY"), OnRecoveryPopupClosed, eGameInput.kMenuSelect);
	}
	protected static void ShowRecoveryFailed() { //PromptUserOfDataCorrpution
		PopupManager.Singleton.EnablePopup("Save lost...", Localization.Get("GLOBAL_CODE_SAVEFILERECOVERYFAILURE"), Localization.Get("GLOBAL_CODE_OKAY"), OnRecoveryPopupClosed, eGameInput.kMenuSelect);
	}
	/// <summary>
	/// Shared close handler for the success and failure popups; it ends recovery and undoes the
	/// pause, splash and loading-screen changes made earlier.
	/// </summary>
	protected static void OnRecoveryPopupClosed() { //PromptUserOfDataCorrpution
		s_recoveryInProgress = false;
		s_recoverySlot = -1;
		SplashScreen.PauseSplash(false);
		LoadingScreen.s_instance.HideLoading();
		GameManager.Instance.m_gameDataManager.SaveDataLoaded();
		PauseManager.s_disallowPausing = false;
	}
	/// <summary>
	/// Declining also discards the slot; if it is the slot in use, state is reset and the game
	/// returns to the main menu.
	/// </summary>
	protected static void OnRecoverDeclined() { //PromptUserOfDataCorrpution
		s_recoveryInProgress = false;
		SplashScreen.PauseSplash(false);
		if(s_recoverySlot >= 0 && s_recoverySlot < SaveSlots.c_numSlots) {
			GameManager.Instance.m_saveManager.TrashSlot(s_recoverySlot);
			if(s_recoverySlot == GameManager.Instance.m_gameStateManager.currentSlot) {
				GameManager.Instance.m_gameStateManager.ResetStateToInitial();
				GameManager.Instance.m_gameDataManager.SaveDataLoaded();
				//go to main menu
				GameManager.Instance.m_gameModeManager.SetMode(eGameMode.kMainMenu);
			}
		}
	}
	/// <summary>
	/// Only one backup write runs at a time; a call made while one is running is dropped, not
	/// queued.
	/// </summary>
	public static void SaveBackup(int slot) {
		if(s_saveBackupCoroutine == null) {
			s_saveBackupCoroutine = GameManager.Instance.StartCoroutine(SaveBackupRoutine(slot));
		} else {
			GameLog.WarningMsg("Cannot save backup because the backup save coroutine is still running");
		}
	}
	/// <summary>
	/// Deletes the oldest backups until there is room for one more, e.g. with three existing it
	/// deletes one so the new write leaves three. It starts a frame later, so it is never done
	/// before SaveBackup has stored it.
	/// </summary>
	private static System.Collections.IEnumerator SaveBackupRoutine(int slot) { //SaveBackup
		yield return null;
		List<TitleValues> backupSlotValues = GetBackupsForSlot(slot);
		// Example: with four backups the loop deletes two, and the new write brings the slot back
		// to three.
		while(backupSlotValues.Count >= c_maxBackupsPerSlot) {
			GameManager.Instance.m_saveManager.TrashSlot(backupSlotValues[0].m_name);
			// Each deletion waits until the save manager reports no pending load or save, then one
			// more frame, before the entry is dropped from the local list.
			while(GameManager.Instance.m_saveManager.m_waitingForLoadCallback || GameManager.Instance.m_saveManager.m_waitingForSaveCallback) { yield return null; }
			yield return null;
			backupSlotValues.RemoveAt(0);
		}
		// The title is built after the deletions finish, so its timestamp is later than that of
		// any remaining backup.
		string title = CreateBackupTitle(slot, -1);
		while(GameManager.Instance.m_saveManager.m_waitingForLoadCallback || GameManager.Instance.m_saveManager.m_waitingForSaveCallback) { yield return null; }
		GameManager.Instance.m_saveManager.SaveToLocation(title, true);
		// Clearing the handle lets the next SaveBackup call start.
		s_saveBackupCoroutine = null;
	}
	private static UnityEngine.Coroutine s_retrieveBackupCoroutine;
	private static Action<BackupData> s_onBackupRetrieved;
	/// <summary>
	/// RetrieveLatestBackupRoutine clears these before loading and stops searching once s_loadedGSM
	/// is non-null.
	/// </summary>
	public static GameStateModel s_loadedGSM;
	public static GameDataSave s_loadedHeader;
	/// <summary>
	/// Returns whether retrieval started. Storing onComplete after StartCoroutine works because
	/// Unity runs a routine only up to its first yield, and with a non-empty list the routine
	/// yields before it reads s_onBackupRetrieved.
	/// </summary>
	public static bool GetLatestBackup(int slot, Action<BackupData> onComplete) {
		List<TitleValues> backups = GetBackupsForSlot(slot);
		if(backups == null || backups.Count == 0) {
			GameLog.Msg("Backup retrieval attempted, no backups found for slot " + slot);
			return false;
		}
		if(s_retrieveBackupCoroutine == null) {
			s_retrieveBackupCoroutine = GameManager.Instance.StartCoroutine(RetrieveLatestBackupRoutine(backups));
			s_onBackupRetrieved = onComplete;
			return true;
		} else {
			GameLog.WarningMsg("Cannot retrieve latest backup because a retrieval is already in progress");
			return false;
		}
	}
	private static System.Collections.IEnumerator RetrieveLatestBackupRoutine(List<TitleValues> backups) { //GetLatestBackup
		if(backups == null || backups.Count == 0) {
			if(s_onBackupRetrieved != null) { s_onBackupRetrieved(new BackupData(null)); }
			s_onBackupRetrieved = null; yield break;
		}
		while(GameManager.Instance.m_saveManager.m_waitingForLoadCallback || GameManager.Instance.m_saveManager.m_waitingForSaveCallback) { yield return null; }
		yield return null;
		int backupsIter = backups.Count;
		s_loadedGSM = null;
		s_loadedHeader = null;
		// Walks backwards from the newest backup. Example with three: it loads index 2 and waits
		// for that load to settle; if s_loadedGSM is still null it loads index 1, then index 0.
		// After the last load the loop ends on the counter, and the final wait lets that load
		// settle before the result is built.
		while(backupsIter > 0) {
			while(GameManager.Instance.m_saveManager.m_waitingForLoadCallback || GameManager.Instance.m_saveManager.m_waitingForSaveCallback) { yield return null; }
			yield return null;
			if(s_loadedGSM != null) { break; }
			backupsIter--;
			TitleValues currentValue = backups[backupsIter];
			GameManager.Instance.m_saveManager.LoadFromLocation(currentValue.m_name);
		}
		while(GameManager.Instance.m_saveManager.m_waitingForLoadCallback || GameManager.Instance.m_saveManager.m_waitingForSaveCallback) { yield return null; }
		// m_success is false when no backup produced a model.
		BackupData returnData = new BackupData(s_loadedGSM);
		if(s_onBackupRetrieved != null) { s_onBackupRetrieved(returnData); }
		s_onBackupRetrieved = null;
		s_retrieveBackupCoroutine = null;
	}
	#endregion RedPillMethods
}
#endregion GameLogic
