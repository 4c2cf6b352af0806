/*
 * Unity component holding a Steam app id and a list of DLC entries, each tagged with a
 * DLCEntryType and naming a target object.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Steamworks;

public class DLCManifest : MonoBehaviour
{
	[Serializable]
	public class DLCEntry
	{
		public enum DLCEntryType
		{
			Episode,
			Level,
			LevelLoc,
			Outfit,
			MixTape,
			Debug,
			/// <summary>
			/// Count sentinel equal to 6, not an entry type.
			/// </summary>
			NUM_DLC_TYPES
		}

		public DLCEntryType DlcType;
		public string TargetObjName;
	}

	public uint m_appID;

	public DLCEntry m_DLCPackageInfo = null;
	public List<DLCEntry> m_DLCEntries = new List<DLCEntry>(1);

	public AppId_t GetSteamAppID()
	{
		return new AppId_t(m_appID);
	}
}
