/*
 * Finds Steam DLC content by scanning the DLC folder under the game's install directory, where
 * each subfolder holds an asset bundle whose Manifest object carries a DLCManifest. New packs are
 * added to m_installedPackages and passed to InstallBundles as one batch, and packs no longer
 * found are unregistered. The scan runs when Steam reports a DLC install and when a user change
 * leaves a valid user. Content state and store pages are answered through the Steamworks API.
 */
using System.Collections.Generic;
using System;
using System.IO;

public class SteamDLCManager : DLCManager
{
	/// <summary>
	/// A pack whose content lives in its own DLC subfolder.
	/// </summary>
	public class SteamDLCPack : DLCManager.DLCPackageInfo
	{
		public string m_baseFolder = string.Empty;
		public SteamDLCPack(UnityEngine.GameObject manifestObject, string manifestPath, Steamworks.AppId_t appID, string baseFolder)
			: base(manifestObject, manifestPath) 
		{
			AppID = appID;
			m_baseFolder = baseFolder;
		}
		
		public Steamworks.AppId_t AppID { get; set; }
		
		/// <summary>
		/// Returns the subfolder path only while Steam reports the DLC installed, otherwise an
		/// empty string; unmounting does nothing.
		/// </summary>
		public override string MountPackage() { 
			if(Steamworks.SteamApps.BIsDlcInstalled(AppID)) { 
				return m_baseFolder;
			} else { return string.Empty; }
		}
		
		public override void UnmountPackage() { }
	}
	/// <summary>
	/// Kept in a field so the Steamworks callback object stays referenced while the manager runs.
	/// </summary>
	private Steamworks.Callback<Steamworks.DlcInstalled_t> m_dlcInstalled;
	private const string c_dlcFolder = "/DLC";
	
	public override void Init(DLCManager.OnNewDLCInstalled onNewDLCInstalled) {
		m_dlcInstalled = Steamworks.Callback<Steamworks.DlcInstalled_t>.Create(new Steamworks.Callback<Steamworks.DlcInstalled_t>.DispatchDelegate(OnDLCInstalled));
		base.Init(onNewDLCInstalled);
	}
	
	public override void Shutdown() { }
	
	private void OnDLCInstalled(Steamworks.DlcInstalled_t installedData) {
		GameLog.Msg("OnDLCInstalled() - for app ID: " + installedData.m_nAppID);
		CheckForDLCChanges();
	}
	
	/// <summary>
	/// Normalizes the name, then for a Steam pack checks base folder/name with .bytes appended
	/// unless the name already ends in .bytes in any letter case; e.g. level1 becomes
	/// base/level1.bytes. Names not registered to a Steam pack are checked as given.
	/// </summary>
	public override bool ValidateRegisteredName(string name)
	{
		if(!TryNormalizeRegisteredName(ref name)) { return false; }
		
		string actualFileName = name;
		SteamDLCPack dlcPackage = m_registeredNames[name] as SteamDLCPack;
		
		if(dlcPackage != null)
		{
			actualFileName = dlcPackage.m_baseFolder + "/" + name;
			if(!actualFileName.EndsWith(".BYTES", StringComparison.OrdinalIgnoreCase))
			{
				actualFileName += ".bytes";
			}
		}
		
		return File.Exists(actualFileName);
	}
	
	
	public override void CheckForDLCChanges()
	{
		// Without a valid user nothing is scanned; HandleUserChanged runs the scan again once
		// there is a valid user.
		if(!UserManager.HasValidUser()) { return; }

		
		GameLog.Msg("CheckForDLCChanges()");
		
		List<DLCManager.DLCPackageInfo> newDLCInstalled = new List<DLCManager.DLCPackageInfo>();
		string dlcFolder = string.Empty;
		
		// GetAppInstallDir fills in the path up to a 256-character buffer.
		Steamworks.SteamApps.GetAppInstallDir(Steamworks.SteamUtils.GetAppID(), out dlcFolder, 256);
		if(!string.IsNullOrEmpty(dlcFolder))
		{
			List<string> foundManifestIDs = new List<string>();
			
			// With no DLC folder the method returns before the removal pass, so registered packs
			// stay as they are.
			if(!Directory.Exists(dlcFolder + c_dlcFolder)) {
				return;
			}
			
			string[] subDirectories = Directory.GetDirectories(dlcFolder + c_dlcFolder);
			for(int i = 0; i < subDirectories.Length; i++)
			{
				string[] allFilesInDir = Directory.GetFiles(subDirectories[i]);
				for(int j = 0; j < allFilesInDir.Length; j++)
				{
					// Only the first file whose path contains manifest is used in each subfolder,
					// because of the break below.
					if(allFilesInDir[j].Contains("manifest"))
					{
						UnityEngine.AssetBundle manifestAsset = UnityEngine.AssetBundle.LoadFromFile(allFilesInDir[j]);
						UnityEngine.GameObject manifestObj = manifestAsset.LoadAsset<UnityEngine.GameObject>("Manifest");
						
						if(manifestObj != null) 
						{
							DLCManifest manifest = manifestObj.GetComponent<DLCManifest>();
							if(manifest != null) 
							{
								Steamworks.AppId_t steamAppID = manifest.GetSteamAppID();
								string appKey = manifest.m_appID.ToString();
								
								// Packs already registered are not rebuilt, but every found ID is
								// recorded so the removal pass keeps it.
								if(!m_installedPackages.ContainsKey(appKey))
								{
									SteamDLCPack newDLC = new SteamDLCPack(
										manifestObj,
										allFilesInDir[j],
										steamAppID,
										subDirectories[i]
										);
									
									//here are the events
									newDLCInstalled.Add(newDLC as DLCManager.DLCPackageInfo);
									m_installedPackages.Add(appKey, newDLC as DLCManager.DLCPackageInfo);
								}
								foundManifestIDs.Add(appKey);
							}
							else { GameLog.ErrorMsg(" --- DLCManifest is null for manifest object " + manifestObj.name); }
						}
						else { GameLog.ErrorMsg(" ---- Manifest GO null."); }
						// Unload(false) frees the bundle but keeps objects already loaded from it,
						// such as the manifest object the new pack holds.
						manifestAsset.Unload(false);
						break;
					}
				}
			}
			
			// Keys are collected first because removing entries from a dictionary while
			// enumerating it throws.
			List<string> toRemove = new List<string>();
			
			foreach(KeyValuePair<string, DLCManager.DLCPackageInfo> dlc in m_installedPackages)
			{
				bool found = false;
				foreach(string validDLC in foundManifestIDs)
				{
					string validDLCUpper = validDLC.ToUpperInvariant();
					// Found IDs are upper-cased before they are compared with the stored key.
					if(validDLCUpper == dlc.Key) {
						found = true;
						break;
					}
				}
				
				if(!found) {
					toRemove.Add(dlc.Key);
				}
			}
			
			for(int i = 0; i < toRemove.Count; i++)
			{
				UnregisterPackage(m_installedPackages[toRemove[i]]);
				m_installedPackages.Remove(toRemove[i]);
			}
			
			if(newDLCInstalled.Count > 0) 
			{
				InstallBundles(newDLCInstalled);
			}
		}
		else { GameLog.ErrorMsg("GetAppInstallDir could not find folder for appID: " + Steamworks.SteamUtils.GetAppID()); }
	}

	/// <summary>
	/// Convert.ToUInt32 throws on a non-numeric ID. Opens the Steam overlay store page when Steam
	/// is initialized; otherwise it shows an unavailable popup.
	/// </summary>
	public override void ShowStorePageForContent(string appIDString)
	{
		Steamworks.AppId_t appID = (Steamworks.AppId_t)Convert.ToUInt32(appIDString);
		if(Localization.s_useLocalization) {
			if(SteamManager.Initialized) {
				Steamworks.SteamFriends.ActivateGameOverlayToStore(appID, Steamworks.EOverlayToStoreFlag.k_EOverlayToStoreFlag_None);
			} else { 
				PopupManager.Singleton.EnableLocalizedPopup("Unavailable", "This functionality is not ready yet.", "OK", string.Empty, null, null, eGameInput.kMenuSelect, eGameInput.kMenuBack, false, null, false);
			}
		} else {
			if(SteamManager.Initialized) {
				Steamworks.SteamFriends.ActivateGameOverlayToStore(appID, Steamworks.EOverlayToStoreFlag.k_EOverlayToStoreFlag_None);
			} else {
				PopupManager.Singleton.EnableLocalizedPopup("Unavailable", "This functionality is not ready yet.", "OK", string.Empty, null, null, eGameInput.kMenuSelect, eGameInput.kMenuBack, false, null, false);
			}
		}
	}
	
	/// <summary>
	/// Returns Unknown without a valid user or with an empty ID. Installed needs both Steam
	/// reporting the DLC installed and a pack registered under the same string key, so owned
	/// content that the scan has not registered reports Unpurchased.
	/// </summary>
	public override DLCManager.ContentState CheckStateOfContent(string appIDString)
	{
		DLCManager.ContentState ret = DLCManager.ContentState.Unknown;
		
		if(UserManager.HasValidUser()) 
		{
			string abstractedUserName = UserManager.s_currentUser.m_abstractedUserName;
			
			if(string.IsNullOrEmpty(appIDString))
			{
				GameLog.WarningMsg("CheckStateOfContent() for user " + abstractedUserName + ", ID is null or empty!");
				return DLCManager.ContentState.Unknown;
			}
			
			Steamworks.AppId_t contentAppID = (Steamworks.AppId_t)Convert.ToUInt32(appIDString);
			Steamworks.EUserHasLicenseForAppResult appState = Steamworks.SteamUser.UserHasLicenseForApp(Steamworks.SteamUser.GetSteamID(), contentAppID);
			if(Steamworks.SteamApps.BIsDlcInstalled(contentAppID) && 
			   m_installedPackages.ContainsKey(appIDString))
			{
				ret = DLCManager.ContentState.Installed;
			}
			else
			{
				ret = DLCManager.ContentState.Unpurchased;
			}
		} 
		else { GameLog.WarningMsg(" - CheckStateOfContent: no valid user found"); }
		
		return ret;
	}
	
	public override void HandleUserChanged()
	{
		if(UserManager.HasValidUser()) {
			CheckForDLCChanges();
		}
	}
}
