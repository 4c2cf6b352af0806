using System;
using System.Collections;
using System.IO;
using UnityEngine;

/// <summary>
/// Keeps the player's saves as files under persistentDataPath/Saves/: each slot, and each backup of
/// a slot (a folder named by GameDataBackupManager), is a folder holding the save header
/// (header.bytes, a GameDataSave) and the game state (data.bytes, the GameStateModel); slot -1 is
/// the player preferences (Prefs.bytes). A read or write is asked for, runs on the next frame as
/// the platform's save calls do, and then clears its waiting flag and fires its event:
/// onSaveOperationsComplete after a write, onGameDataLoaded after a state or preferences read
/// (before the headers are read again), onHeadersLoaded after the headers are read. The current
/// model stays locked for serialization while it is being written.
/// </summary>
public class SaveManager
{
    public const int c_numSlots = 3;

    private const string c_slotFolder = "Slot_";
    private const string c_headerFile = "header.bytes";
    private const string c_dataFile = "data.bytes";
    private const string c_prefsFile = "Prefs.bytes";

    /// <summary>
    /// Set on a platform whose saves are not reachable; the save menus then skip reading headers.
    /// </summary>
    public static bool s_SaveFunctionsBlocked = false;

    /// <summary>
    /// The header of each slot as last read; null for an empty or unreadable slot.
    /// </summary>
    public GameDataSave[] m_currentHeaderSlots = new GameDataSave[c_numSlots];

    public bool m_waitingForLoadCallback;
    public bool m_waitingForSaveCallback;

    /// <summary>
    /// Set when no preferences file was found at the start: the title screen writes the first one.
    /// </summary>
    public bool m_needsSaveOnTitleScreen;

    public Action onHeadersLoaded;
    public Action onGameDataLoaded;
    public Action onSaveOperationsComplete;
    public Action notifyWhenSystemReady;

    /// <summary>
    /// Whether the last slot check (SlotExists, LoadAllHeaders) found a slot that cannot be read.
    /// </summary>
    public bool RecentCheckResultedInCorrupt { get; private set; }

    /// <summary>
    /// The folder of all slots and backups, ending with a separator, so a folder path less this
    /// part is the folder's name.
    /// </summary>
    public string GenericSlotPath
    {
        get { return Path.Combine(Application.persistentDataPath, "Saves") + Path.DirectorySeparatorChar; }
    }

    /// <summary>
    /// Reads the preferences when a file of them exists (they report ready once read) and then the
    /// slot headers; without one the title screen writes the first preferences.
    /// </summary>
    public void Initialize()
    {
        Directory.CreateDirectory(GenericSlotPath);
        if (File.Exists(GenericSlotPath + c_prefsFile))
        {
            LoadFromSlot(-1);
            onGameDataLoaded += LoadHeadersAfterPrefs;
        }
        else
        {
            m_needsSaveOnTitleScreen = true;
        }
    }

    private void LoadHeadersAfterPrefs()
    {
        onGameDataLoaded -= LoadHeadersAfterPrefs;
        LoadAllHeaders();
    }

    public bool IsProcessingSaveOperation()
    {
        return m_waitingForSaveCallback || m_waitingForLoadCallback;
    }

    private string SlotPath(int slot)
    {
        return GenericSlotPath + c_slotFolder + slot;
    }

    /// <summary>
    /// Whether the slot holds a save; a save whose header or state cannot be read counts as there,
    /// is marked corrupt and the player is asked whether to restore it from a backup.
    /// </summary>
    public bool SlotExists(int slot)
    {
        RecentCheckResultedInCorrupt = false;
        string folder = SlotPath(slot);
        if (!File.Exists(Path.Combine(folder, c_dataFile)))
        {
            return false;
        }
        if (ReadHeader(folder) == null || ReadModel(folder) == null)
        {
            MarkCorrupt(slot);
        }
        return true;
    }

    private void MarkCorrupt(int slot)
    {
        RecentCheckResultedInCorrupt = true;
        SaveBackupWrapper.PromptUserOfDataCorrpution(slot);
    }

    private static byte[] ReadFile(string path)
    {
        try
        {
            return File.Exists(path) ? File.ReadAllBytes(path) : null;
        }
        catch (Exception e)
        {
            LogSystem.ErrorMsg("SaveManager: could not read " + path + ": " + e.Message);
            return null;
        }
    }

    private static GameDataSave ReadHeader(string folder)
    {
        byte[] buffer = ReadFile(Path.Combine(folder, c_headerFile));
        return buffer == null || buffer.Length == 0 ? null : GameDataSave.ReadFromBuffer(buffer);
    }

    private static GameStateModel ReadModel(string folder)
    {
        byte[] buffer = ReadFile(Path.Combine(folder, c_dataFile));
        return buffer == null || buffer.Length == 0 ? null : GameStateModel.ReadFromBuffer(buffer);
    }

    /// <summary>
    /// Reads the header of every slot into m_currentHeaderSlots, then fires onHeadersLoaded. False
    /// when another operation is running.
    /// </summary>
    public bool LoadAllHeaders()
    {
        if (IsProcessingSaveOperation())
        {
            return false;
        }
        m_waitingForLoadCallback = true;
        GameManager.Instance.StartCoroutine(LoadHeadersRoutine());
        return true;
    }

    private IEnumerator LoadHeadersRoutine()
    {
        yield return null;
        RecentCheckResultedInCorrupt = false;
        for (int slot = 0; slot < c_numSlots; slot++)
        {
            string folder = SlotPath(slot);
            m_currentHeaderSlots[slot] = ReadHeader(folder);
            if (m_currentHeaderSlots[slot] == null && File.Exists(Path.Combine(folder, c_headerFile)))
            {
                MarkCorrupt(slot);
            }
        }
        m_waitingForLoadCallback = false;
        onHeadersLoaded?.Invoke();
    }

    /// <summary>
    /// Writes the current game state and its header to the slot, or the preferences for slot -1.
    /// False when another operation is running, the slot is out of range or there is no state.
    /// </summary>
    public bool SaveToSlot(int slot)
    {
        if (slot == -1)
        {
            return StartSave(GenericSlotPath + c_prefsFile, null, null);
        }
        if (slot < 0 || slot >= c_numSlots)
        {
            LogSystem.ErrorMsg("SaveManager.SaveToSlot: no slot " + slot);
            return false;
        }
        return SaveToLocation(c_slotFolder + slot, false);
    }

    /// <summary>
    /// Writes the current game state and its header to the named folder under GenericSlotPath (a
    /// slot or a backup); a backup leaves the slot headers as they are.
    /// </summary>
    public bool SaveToLocation(string location, bool isBackup)
    {
        GameStateModel model = GameManager.Instance.m_gameStateManager != null ? GameManager.Instance.m_gameStateManager.GetCurrentModel() : null;
        if (model == null)
        {
            LogSystem.ErrorMsg("SaveManager.SaveToLocation: there is no game state to save");
            return false;
        }
        string folder = GenericSlotPath + location;
        return StartSave(Path.Combine(folder, c_dataFile), model, isBackup ? null : folder);
    }

    private bool StartSave(string dataPath, GameStateModel model, string headerFolder)
    {
        if (IsProcessingSaveOperation())
        {
            LogSystem.WarningMsg("SaveManager: cannot save while another save operation is running");
            return false;
        }
        SaveRequest request = new SaveRequest();
        GameDataSave header = null;
        byte[] headerData = null;
        if (model == null)
        {
            request.saveableData = PlayerPrefsManager.WriteToBuffer();
        }
        else
        {
            header = new GameDataSave();
            header.stateModel = model;
            request.saveableData = model.WriteToBuffer();
            headerData = header.WriteToBuffer();
            model.LockOutPropertyChanges();
        }
        m_waitingForSaveCallback = true;
        GameManager.Instance.StartCoroutine(SaveRoutine(request, dataPath, model, header, headerData, headerFolder));
        return true;
    }

    private IEnumerator SaveRoutine(SaveRequest request, string dataPath, GameStateModel model, GameDataSave header, byte[] headerData, string headerFolder)
    {
        yield return null;
        try
        {
            Directory.CreateDirectory(Path.GetDirectoryName(dataPath));
            if (header != null)
            {
                File.WriteAllBytes(Path.Combine(Path.GetDirectoryName(dataPath), c_headerFile), headerData);
            }
            using (request.fileStream = new FileStream(dataPath, FileMode.Create, FileAccess.Write))
            {
                request.fileStream.Write(request.saveableData, 0, request.saveableData.Length);
            }
            request.success = true;
        }
        catch (Exception e)
        {
            LogSystem.ErrorMsg("SaveManager: could not write " + dataPath + ": " + e.Message);
        }
        if (model != null)
        {
            model.UnLockPropertyChanges();
        }
        if (request.success && headerFolder != null)
        {
            int slot = SlotOfFolder(headerFolder);
            if (slot >= 0)
            {
                m_currentHeaderSlots[slot] = header;
            }
        }
        m_waitingForSaveCallback = false;
        onSaveOperationsComplete?.Invoke();
    }

    private int SlotOfFolder(string folder)
    {
        for (int slot = 0; slot < c_numSlots; slot++)
        {
            if (folder == SlotPath(slot))
            {
                return slot;
            }
        }
        return -1;
    }

    /// <summary>
    /// Reads the slot's game state into the current model (slot -1: the preferences), fires
    /// onGameDataLoaded and then reads the headers again. An empty, missing or unreadable slot is
    /// reported and leaves the state as it was.
    /// </summary>
    public bool LoadFromSlot(int slot)
    {
        if (IsProcessingSaveOperation())
        {
            LogSystem.WarningMsg("SaveManager: cannot load while another save operation is running");
            return false;
        }
        if (slot == -1)
        {
            byte[] prefs = ReadFile(GenericSlotPath + c_prefsFile);
            if (prefs == null || prefs.Length == 0)
            {
                LogSystem.ErrorMsg("SaveManager.LoadFromSlot: there are no preferences to load");
                return false;
            }
            PlayerPrefsManager.ReadFromBuffer(prefs);
            m_waitingForLoadCallback = true;
            GameManager.Instance.StartCoroutine(FinishLoad(false));
            return true;
        }
        if (slot < 0 || slot >= c_numSlots)
        {
            LogSystem.ErrorMsg("SaveManager.LoadFromSlot: no slot " + slot);
            return false;
        }
        GameStateModel loaded = ReadModel(SlotPath(slot));
        if (loaded == null)
        {
            LogSystem.ErrorMsg("SaveManager.LoadFromSlot: slot " + slot + " is empty or cannot be read");
            return false;
        }
        GameManager.Instance.m_gameStateManager.GetCurrentModel().SetFromExisting(loaded);
        m_waitingForLoadCallback = true;
        GameManager.Instance.StartCoroutine(FinishLoad(true));
        return true;
    }

    /// <summary>
    /// Reads a backup folder's game state and header into GameDataBackupManager.s_loadedGSM and
    /// s_loadedHeader (both null when it cannot be read); the current model is left alone.
    /// </summary>
    public bool LoadFromLocation(string location)
    {
        if (IsProcessingSaveOperation())
        {
            return false;
        }
        string folder = GenericSlotPath + location;
        SaveBackupWrapper.s_loadedGSM = ReadModel(folder);
        SaveBackupWrapper.s_loadedHeader = ReadHeader(folder);
        m_waitingForLoadCallback = true;
        GameManager.Instance.StartCoroutine(FinishLoad(false));
        return true;
    }

    private IEnumerator FinishLoad(bool reloadHeaders)
    {
        yield return null;
        m_waitingForLoadCallback = false;
        onGameDataLoaded?.Invoke();
        if (reloadHeaders)
        {
            LoadAllHeaders();
        }
    }

    /// <summary>
    /// Deletes the slot's save and forgets its header.
    /// </summary>
    public void TrashSlot(int slot)
    {
        if (slot < 0 || slot >= c_numSlots)
        {
            return;
        }
        TrashSlot(c_slotFolder + slot);
        m_currentHeaderSlots[slot] = null;
    }

    /// <summary>
    /// Deletes the named folder under GenericSlotPath (a slot or a backup).
    /// </summary>
    public void TrashSlot(string location)
    {
        string folder = GenericSlotPath + location;
        try
        {
            if (Directory.Exists(folder))
            {
                Directory.Delete(folder, true);
            }
        }
        catch (Exception e)
        {
            LogSystem.ErrorMsg("SaveManager.TrashSlot: could not delete " + folder + ": " + e.Message);
        }
    }
}
