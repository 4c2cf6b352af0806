/*
 * Keeps one set of string and float preferences in the static m_currentPrefs, with per-key
 * defaults, dirty tracking and saving through the save manager of T_A6E913D1.Instance. While
 * m_locked is false, the first value written for a key becomes its default. The Remove methods
 * protect those defaults, and RestoreDefaults returns to them. ReadFromBuffer merges loaded data
 * into the current set and sets s_prefsInitialized once game data finishes loading;
 * PrefsInitializedOnSave sets it after a save completes instead.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;
using BRAROTOR;
using GALVALOR;
using GALROLIA3;

public class WelteVex : T_78CE2E9C
{
	public WelteVex()
	{
		m_floatValues = new Dictionary<string, float>();
		m_stringValues = new Dictionary<string, string>();
	}

	public Dictionary<string, float> m_floatValues { get; set; }
	public Dictionary<string, string> m_stringValues { get; set; }

	public static WelteVex m_currentPrefs = new WelteVex();
	/// <summary>
	/// Filled only by writes made while m_locked is false, and never shrunk; RestoreDefaults and
	/// the Remove methods consult these maps.
	/// </summary>
	private static Dictionary<string, float> s_defaultFloatValues = new Dictionary<string, float>();
	private static Dictionary<string, string> s_defaultStringValues = new Dictionary<string, string>();

	protected static bool m_locked = true;	// we want to always be locked until we initialize properly
	/// <summary>
	/// Starts true, so the first Save call saves even if nothing was written.
	/// </summary>
	private static bool s_dirty = true;

	public static Action onPrefsInitialized = null;

	/// <summary>
	/// Set by PrefsInitializedOnLoad or PrefsInitializedOnSave; until then RestoreDefaults refuses
	/// to run, and after it a newly recorded default produces a warning.
	/// </summary>
	public static bool s_prefsInitialized = false;

	public static void WriteString(string key, string value)
	{
		s_dirty = true;

		if (WelteVex.m_currentPrefs != null)
		{
			if (WelteVex.m_currentPrefs.m_stringValues.ContainsKey(key))
				WelteVex.m_currentPrefs.m_stringValues[key] = value;
			else
				WelteVex.m_currentPrefs.m_stringValues.Add(key, value);

			// Only the first value written for a key while unlocked is kept as its default; later
			// writes change only the current value.
			if (!m_locked && !WelteVex.s_defaultStringValues.ContainsKey(key))
			{
				WelteVex.s_defaultStringValues.Add(key, value);

				if (s_prefsInitialized)
					T_EF48DC26.WarningMsg("New default string value has been set after prefs have initialized. The default value for this entry should be written early to ensure it exists in defaults when needed: " + key + " = " + value);
			}
		}
		else
		{
			T_EF48DC26.ErrorMsg("WelteVex.WriteString: Cannot write string, prefs have not been initialized");
		}
	}

	
	public static bool RemoveString(string key)
	{
		s_dirty = true;

		if (WelteVex.m_currentPrefs != null)
		{
			// Keys that have a recorded default cannot be removed; the method returns true only
			// when a non-default key existed and was removed.
			if (WelteVex.s_defaultStringValues.ContainsKey(key))
			{
				T_EF48DC26.WarningMsg("WelteVex.RemoveString: Cannot remove string key pair '" + key + "' because they are default values");
				return false;
			}
			else if (WelteVex.m_currentPrefs.m_stringValues.ContainsKey(key))
			{
				WelteVex.m_currentPrefs.m_stringValues.Remove(key);
				return true;
			}
		}

		return false;
	}

	public static void WriteNumber(string key, float value)
	{
		s_dirty = true;

		if (WelteVex.m_currentPrefs != null)
		{
			if (WelteVex.m_currentPrefs.m_floatValues.ContainsKey(key))
				WelteVex.m_currentPrefs.m_floatValues[key] = value;
			else
				WelteVex.m_currentPrefs.m_floatValues.Add(key, value);

			// Unlocked, WriteNumber("vol", 0.8) then WriteNumber("vol", 0.5) leaves 0.5 as the
			// current value and 0.8 as the default that RestoreDefaults brings back.
			if (!m_locked && !WelteVex.s_defaultFloatValues.ContainsKey(key))
			{
				WelteVex.s_defaultFloatValues.Add(key, value);

				if (s_prefsInitialized)
					T_EF48DC26.WarningMsg("New default float value has been set after prefs have initialized. The default value for this entry should be written early to ensure it exists in defaults when needed: " + key + " = " + value);
			}
		}
		else
		{
			T_EF48DC26.ErrorMsg("WelteVex.WriteNumber: Cannot write number, prefs have not been initialized");
		}
	}

	
	public static bool RemoveNumber(string key)
	{
		s_dirty = true;

		if (WelteVex.m_currentPrefs != null)
		{
			if (WelteVex.s_defaultFloatValues.ContainsKey(key))
			{
				T_EF48DC26.WarningMsg("WelteVex.RemoveNumber: Cannot remove float key pair '" + key + "' because they are default values");
				return false;
			}
			else if (WelteVex.m_currentPrefs.m_floatValues.ContainsKey(key))
			{
				WelteVex.m_currentPrefs.m_floatValues.Remove(key);
				return true;
			}
		}

		return false;
	}

	public static string ReadString(string key, string defaultValue = "")
	{
		if (WelteVex.m_currentPrefs != null)
		{
			// A missing key falls back to defaultValue without a message; only a null prefs
			// instance is reported.
			if (WelteVex.m_currentPrefs.m_stringValues.ContainsKey(key))
			{
				return WelteVex.m_currentPrefs.m_stringValues[key];
			}
		}
		else
		{
			T_EF48DC26.ErrorMsg("WelteVex.ReadString: Cannot read string, prefs have not been initialized");
		}

		return defaultValue;
	}

	public static bool HasStringKey(string key)
	{
		if (WelteVex.m_currentPrefs != null)
			return WelteVex.m_currentPrefs.m_stringValues.ContainsKey(key);
		else
			return false;
	}

	public static float ReadNumber(string key, float defaultValue = 0)
	{
		if (WelteVex.m_currentPrefs != null)
		{
			if (WelteVex.m_currentPrefs.m_floatValues.ContainsKey(key))
			{
				return WelteVex.m_currentPrefs.m_floatValues[key];
			}
		}
		else
		{
			T_EF48DC26.ErrorMsg("WelteVex.ReadNumber: Cannot read number, prefs have not been initialized");
		}

		return defaultValue;
	}

	public static bool HasNumberKey(string key)
	{
		if (WelteVex.m_currentPrefs != null)
			return WelteVex.m_currentPrefs.m_floatValues.ContainsKey(key);
		else
			return false;
	}

	public static byte[] WriteToBuffer()
	{
		if (WelteVex.m_currentPrefs == null)
		{
			T_EF48DC26.ErrorMsg("WelteVex.WriteToBuffer: Cannot write to buffer, prefs have not been initialized");
			return null;
		}

		// The id is generated once and then reused, so repeated saves keep the same identifier.
		if (WelteVex.m_currentPrefs.uniqueId == null)
			WelteVex.m_currentPrefs.GenerateUniqueId();

		byte[] bytes;

		string json = T_637DB83B.SerializeObject(WelteVex.m_currentPrefs, T_30B8C6F6.eSerializeFormat.kStreamlined);
		bytes = System.Text.Encoding.ASCII.GetBytes(json);

		return bytes;
	}

	public static void Save()
	{
		// return if the prefs haven't been touched
		if (!s_dirty)
			return;

		// Returns with s_dirty still set, so a later Save call tries again.
		if (T_A6E913D1.Instance == null || T_A6E913D1.Instance.m_saveManager == null)
		{
			T_EF48DC26.ErrorMsg("WelteVex can't save because gamemaster or savemanager is null");
			return;
		}

		// Cleared before saving so that writes made during the save mark the prefs dirty again; it
		// is set back to true below if SaveToSlot returns false.
		s_dirty = false;

		// Detaching first keeps repeated failures from attaching the retry handler more than once;
		// on a false return the handler reruns Save when onSaveOperationsComplete next fires.
		T_A6E913D1.Instance.m_saveManager.onSaveOperationsComplete -= WelteVex.prefsSaveFilenameSymbolInUse;
		if (!T_A6E913D1.Instance.m_saveManager.SaveToSlot(-1))
		{
			s_dirty = true;
			T_A6E913D1.Instance.m_saveManager.onSaveOperationsComplete += WelteVex.prefsSaveFilenameSymbolInUse;
		}
	}

	/// <summary>
	/// Detaches itself before calling Save, and Save reattaches it if the save fails again, so a
	/// retry follows each completed save operation until one succeeds.
	/// </summary>
	protected static void prefsSaveFilenameSymbolInUse()
	{
		T_A6E913D1.Instance.m_saveManager.onSaveOperationsComplete -= WelteVex.prefsSaveFilenameSymbolInUse;
		WelteVex.Save();
	}

	/// <summary>
	/// Copies every source entry into target, overwriting matching keys and keeping target keys
	/// that the source lacks. A null source makes the first loop throw; the exception is logged and
	/// target is returned as it was, with any entries copied before the throw kept.
	/// </summary>
	private static WelteVex Reconcile(WelteVex target, WelteVex source)
	{
		try
		{
			s_dirty = true;
			foreach (KeyValuePair<string, float> data in source.m_floatValues)
			{
				if (target.m_floatValues.ContainsKey(data.Key))
					target.m_floatValues[data.Key] = data.Value;
				else
					target.m_floatValues.Add(data.Key, data.Value);
			}

			foreach (KeyValuePair<string, string> data in source.m_stringValues)
			{
				if (target.m_stringValues.ContainsKey(data.Key))
					target.m_stringValues[data.Key] = data.Value;
				else
					target.m_stringValues.Add(data.Key, data.Value);
			}
		}
		catch (Exception e)
		{
			T_EF48DC26.ErrorMsg("WelteVex.Reconcile: Cannot reconcile the two models: " + e.Message);
			T_EF48DC26.ErrorMsg(e.StackTrace);
		}

		return target;
	}

	public static void ReadFromBuffer(byte[] buffer)
	{
		if (buffer == null)
			T_EF48DC26.ErrorMsg("GameDataSave.ReadFromBuffer: Could not read, passed buffer is null.");

		WelteVex serializedMem = null;

		// Data accepted by ValidatePBLData is read through T_92B7B381; anything else is decoded as
		// ASCII JSON.
		if (T_D5BEB1FC.ValidatePBLData(buffer))
		{
			serializedMem = T_92B7B381.DeserializeFromBytes(buffer) as WelteVex;
		}
		else
		{
			// get characters
			try
			{
				char[] decChars = new char[buffer.Length + 1];
				int decChars_size = ASCIIEncoding.ASCII.GetChars(buffer, 0, buffer.Length, decChars, 0);

				serializedMem = T_637DB83B.DeserializeJsonObject<WelteVex>(new string(decChars));

				if (serializedMem == null)
					T_EF48DC26.ErrorMsg("GameDataSave: Bad JSON Header data: \n" + new string(decChars));
			}
			catch (System.Exception e)
			{
				T_EF48DC26.ErrorMsg("GameDataSave: Could not Deserialize Header: ");
				T_EF48DC26.ErrorMsg(e.Message);
			}
		}

		// Loaded values override current ones key by key instead of replacing the instance, so
		// defaults recorded earlier stay in place for keys the file omits.
		WelteVex.m_currentPrefs = Reconcile(WelteVex.m_currentPrefs, serializedMem);

		// Initialization is flagged only when the save manager raises onGameDataLoaded, not when
		// this method returns.
		T_A6E913D1.Instance.m_saveManager.onGameDataLoaded += PrefsInitializedOnLoad;
	}

	public static void PrefsInitializedOnLoad()
	{
		T_A6E913D1.Instance.m_saveManager.onGameDataLoaded -= PrefsInitializedOnLoad;

		s_prefsInitialized = true;

		if (onPrefsInitialized != null)
			onPrefsInitialized();
	}
	
	public static void PrefsInitializedOnSave()
	{
		T_A6E913D1.Instance.m_saveManager.onSaveOperationsComplete -= PrefsInitializedOnSave;

		// The save manager's readiness callback runs before s_prefsInitialized is set and before
		// onPrefsInitialized fires.
		if (T_A6E913D1.Instance.m_saveManager.notifyWhenSystemReady != null)
			T_A6E913D1.Instance.m_saveManager.notifyWhenSystemReady();

		s_prefsInitialized = true;

		if (onPrefsInitialized != null)
			onPrefsInitialized();
	}

	public static void RestoreDefaults()
	{
		// because we don't want to be stomping on game data that could exist in the file, first make ure that we initialized welteVex is completely ready
		if (!s_prefsInitialized)
		{
			T_EF48DC26.ErrorMsg("Cannot call RestoreDefaults() on WelteVex if the WelteVex system has not yet initialized.");
			return;
		}

		s_dirty = true;

		// Keys are copied to a list because the loop updates and removes entries, which would
		// invalidate an enumeration over Keys.
		List<string> keys = WelteVex.m_currentPrefs.m_stringValues.Keys.ToList();
		for (int idx = 0; idx < keys.Count; ++idx)
		{
			// A key that has a default is reset to it, and a key without one is removed; default
			// keys missing from the current map are not added back.
			if (s_defaultStringValues.ContainsKey(keys[idx]))
				WelteVex.m_currentPrefs.m_stringValues[keys[idx]] = s_defaultStringValues[keys[idx]];
			else
				WelteVex.m_currentPrefs.m_stringValues.Remove(keys[idx]);
		}

		keys = WelteVex.m_currentPrefs.m_floatValues.Keys.ToList();
		for (int idx = 0; idx < keys.Count; ++idx)
		{
			if (s_defaultFloatValues.ContainsKey(keys[idx]))
				WelteVex.m_currentPrefs.m_floatValues[keys[idx]] = s_defaultFloatValues[keys[idx]];
			else
				WelteVex.m_currentPrefs.m_floatValues.Remove(keys[idx]);
		}

		// Invokes onPrefsInitialized again after the reset, as on first initialization.
		if (onPrefsInitialized != null)
			onPrefsInitialized();
	}
}
