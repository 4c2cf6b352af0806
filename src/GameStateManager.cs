using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// State manager for the game, handles saving and loading of the game as well as distribution of inital game state and
/// interfaces to the running game state
/// </summary>
public class GameStateManager
{
    private const string c_dataFileExtension = ".et.bytes";
    private const string c_altFileExtension = ".pwg";
    public const string c_currentSlotKey = "CurrentSaveSlot";

    private GameStateModel m_currentModel;

    /// <summary>
    /// Whether or not the game has finished loading the story scripts for the game
    /// </summary>
    public bool m_initialDataLoaded = false;

    public System.Action onModelLoaded;

    private bool m_bModelLoaded = false;

    public bool m_waitingForCheckpoint = false;

    /// <summary>
    /// Initialize resets this to 0, and the stored preference replaces it once preferences are
    /// ready.
    /// </summary>
    private int m_currentSlot = 1;
    private List<EpisodePlaythroughModel> m_gameplayCache = new List<EpisodePlaythroughModel>();

    public GameStateManager()
    {
        m_currentModel = new GameStateModel();
        m_bModelLoaded = false;
    }

    public int currentSlot
    {
        get { return m_currentSlot; }
    }

    /// <summary>
    /// Start should set up the system that this manager will be operating on top of;
    /// </summary>
    public void Initialize()
    {
        // Set a unique ID for the model so that callbacks can be made to the correct model
        if (m_currentModel.uniqueId == null)
        {
            m_currentModel.GenerateUniqueId();
            // Registered only once, when the id is first generated, so the model is not registered
            // twice.
            CallbackHandler.RegisterObject(m_currentModel);
        }

        PlayerPreferencesManager.onPrefsInitialized += PreferencesInitialized;
        // Slot 0 is written to preferences here, before PreferencesInitialized reads the stored
        // slot back.
        SetCurrentSaveSlot(0);

        // Loads the initial data, which we will us to generate the initial game state
        ResetGameState();
    }

    public void PreferencesInitialized()
    {
        // Falls back to slot 0 when no slot has been stored; out-of-range values are corrected in
        // LoadCurrentSlotAtStart.
        m_currentSlot = (int) PlayerPreferencesManager.ReadNumber(c_currentSlotKey, 0);

        //Dirty, but we will attempt to load the current save slot after the save system prefs have been initialized
        DawnEngineManager.Instance.m_saveManager.onHeadersLoaded -= LoadCurrentSlotAtStart;
        DawnEngineManager.Instance.m_saveManager.onHeadersLoaded += LoadCurrentSlotAtStart;
    }

    public void LoadCurrentSlotAtStart()
    {
        // Unsub from this event once it fires
        DawnEngineManager.Instance.m_saveManager.onHeadersLoaded -= LoadCurrentSlotAtStart;

        // A stored slot outside 0 to c_numSlots-1 falls back to slot 0.
        if (currentSlot < 0 || currentSlot >= SaveManager.c_numSlots)
        {
            SetCurrentSaveSlot(0);
        }

        if (DawnEngineManager.Instance.m_saveManager.SlotExists(currentSlot))
        {
            // A corrupt slot is left alone: no load, no overwrite and no SaveDataLoaded
            // notification.
            if(DawnEngineManager.Instance.m_saveManager.RecentCheckResultedInCorrupt)
            return;

            // Removing before adding ensures SaveDataLoaded is subscribed only once.
            DawnEngineManager.Instance.m_saveManager.onGameDataLoaded -= DawnEngineManager.Instance.m_gameDataManager.SaveDataLoaded;
            DawnEngineManager.Instance.m_saveManager.onGameDataLoaded += DawnEngineManager.Instance.m_gameDataManager.SaveDataLoaded;
            if (m_initialDataLoaded)
            {
                LoadCurrentModel(currentSlot);
            }
            else
            {
                // Loading needs the initial model bound first, so the load is deferred until
                // onModelLoaded fires.
                onModelLoaded += LoadCurrentSlotAfterInitialModel;
            }
        }
        else if(SaveCurrentModel())
        {
            // Data source will be saved if there is no save file, because this code was triggered we will tell the data source it was loaded
            LogSystem.Msg("Game Data Save has been generated new because there was no data to be loaded in the current slot");
            DawnEngineManager.Instance.m_gameDataManager.SaveDataLoaded();
        }
        else if(!CurrentModelExists())
        {
            // Wait around until the inital model is loaded or there is a failure
            onModelLoaded += SaveCurrentSlotAtStart;
        }
        else
        {
            // A model exists but saving failed; the data manager is still told loading finished so
            // startup does not stall.
            DawnEngineManager.Instance.m_gameDataManager.SaveDataLoaded();
        }
    }

    public void CallLoadOnModelLoad()
    {
        onModelLoaded -= CallLoadOnModelLoad;
        DawnEngineManager.Instance.m_gameDataManager.SaveDataLoaded();
    }

    public void AttemptToSaveTestSave()
    {
    }

    public void SaveCurrentSlotAtStart()
    {
        // One-shot handler: it unsubscribes first so later model loads do not save again.
        onModelLoaded -= SaveCurrentSlotAtStart;

        if (SaveCurrentModel())
        {
            LogSystem.Msg("Game Data Save has been generated new because there was no data to be loaded in the current slot");
        }
        else
        {
            LogSystem.ErrorMsg("GameStateManager: Could not make initial new save for active slot!");
        }

        // Data source will be saved if there is no save file, because this code was triggered we will tell the data source it was loaded
        DawnEngineManager.Instance.m_gameDataManager.SaveDataLoaded();
    }

    public void LoadCurrentSlotAfterInitialModel()
    {
        //Valid save, fire the callback to indicate the current save slot was changed
        onModelLoaded -= LoadCurrentSlotAfterInitialModel;
        LoadCurrentModel(currentSlot);
    }

    /// <summary>
    /// Simple call to get the initial data from the streaming assets folder, either through the asset loader or
    /// directly, before the current model is generated.
    /// </summary>
    public void ResetGameState(bool useAssetLoader = false)
    {
        if (useAssetLoader)
        {
            // The asset-loader path finishes asynchronously through GameStateLoaded.
            AssetLoader.Singleton.LoadAsset(Application.streamingAssetsPath + "/Data/InitialData.et.bytes", GameStateLoaded, null, false, true, true);
        }
        else
        {
            TJsonStoryBible initialData = null;
            string loadedJson = DawnTools.LoadDataFile(Application.streamingAssetsPath + "/Data/InitialData.et.bytes");
            if (loadedJson != null)
            {
                initialData = JsonTools.DeserializeJsonObject<TJsonStoryBible>(loadedJson);
            }

            if(initialData != null)
            {
                // PostLoad builds the character lookup before pointers are fixed and the model is
                // bound.
                initialData.PostLoad(null);
                // Pointer references are resolved before binding so the model sees linked objects
                // rather than unresolved names.
                CallbackHandler.FixupPointers();
                BuildFromStoryExport(initialData);
                m_initialDataLoaded = true;
                // Listeners waiting on the initial model, such as deferred slot loads, run here.
                onModelLoaded?.Invoke();
            }
            else
            {
                // A missing or unreadable file leaves m_initialDataLoaded false, so the model
                // stays unusable.
                LogSystem.Msg("Could not find initial data file in streaming assets. There will be no characters, items, or variables.");
            }
        }
    }

    public void SetGraphFromModel()
    {
        if(CheckCurrentModelForReadReadiness())
        {
            m_currentModel.SetGraphFromModel();
        }
    }

    #region Events
    /// <summary>
    /// Method call passed to the asset loader, this wll be called when the load process for the data file contained with the
    /// game state json is finished. Callback is then past to the game state model
    /// </summary>
    protected bool GameStateLoaded(DataFile _asset, System.Object obj)
    {
        if(_asset == null)
        {
            LogSystem.Msg("Could not find initial data file in resources. There will be no characters, items, or variables.");
            // The callback returns true even on failure.
            return true;
        }

        if (_asset.m_asset == null)
        {
            LogSystem.ErrorMsg("GameStateManager.GameStateLoaded: GameStateLoaded call was made, but passed asset.m_asset appears to be unloaded meaning this call was made from an unload queue. This call will be ignored, but why is this callback being made from an unload queue?");
            return true;
        }

        TJsonStoryBible initialData = _asset.Deserialize<TJsonStoryBible>();
        if(initialData == null)
        {
            LogSystem.Msg("Could not find initial data file in resources. There will be no characters, items, or variables.");
            return true;
        }

        initialData.PostLoad(null);
        CallbackHandler.FixupPointers();
        BuildFromStoryExport(initialData);
        m_initialDataLoaded = true;

        onModelLoaded?.Invoke();
        return true;
    }

    /// <summary>
    /// Event triggered when a value changes in the model
    /// </summary>
    public event System.Action<GameStateModelCallback> OnValueChange;

    /// <summary>
    /// Event triggered when an objective changes in the model
    /// </summary>
    public event System.Action OnObjectiveChange;

    /// <summary>
    /// Event triggered when a flag changes in the model
    /// </summary>
    public event System.Action<string, bool> OnFlagChange;

    /// <summary>
    /// Called by the model when the value changes, will then trigger the event
    /// </summary>
    public void InternalTriggerValueChanged(GameStateModel model, GameStateModelCallback value)
    {
        // Events from a model other than the current one are logged and dropped.
        if(model == m_currentModel)
        {
            if(OnValueChange != null)
            {
                OnValueChange.Invoke(value);
            }
        }
        else
        {
            LogSystem.ErrorMsg("Error in GameStateManager.InternalTriggerFlagChanged - event called for wrong save file!");
        }
    }

    /// <summary>
    /// Called by the model when an objective changes, will then trigger the event
    /// </summary>
    public void InternalTriggerObjectiveChanged(GameStateModel model)
    {
        if(model == m_currentModel)
        {
            if(OnObjectiveChange != null)
            {
                OnObjectiveChange.Invoke();
            }
        }
        else
        {
            LogSystem.ErrorMsg("Error in GameStateManager.InternalTriggerFlagChanged - event called for wrong save file!");
        }
    }


    /// <summary>
    /// Called by the model when the value changes, will then trigger the event
    /// </summary>
    public void InternalTriggerFlagChanged(GameStateModel model, string valueChanged, bool value)
    {
        if(model == m_currentModel)
        {
            if(OnFlagChange != null)
            {
                OnFlagChange.Invoke(valueChanged, value);
            }
        }
        else
        {
            LogSystem.ErrorMsg("Error in GameStateManager.InternalTriggerFlagChanged - event called for wrong save file!");
        }
    }
    #endregion Events

    #region Model and Save Management
    /// <summary>
    /// Set the active save slot and store it in the player preferences
    /// </summary>
    public void SetCurrentSaveSlot(int newSlot)
    {
        m_currentSlot = newSlot;
        PlayerPreferencesManager.WriteNumber(c_currentSlotKey, m_currentSlot);
    }

    /// <summary>
    /// Generate a save model based on an initial data source.
    /// </summary>
    public void BuildFromStoryExport(TJsonStoryBible initialData)
    {
        // Binding the initial data marks the model loaded even before any save slot has been read.
        m_currentModel.Bind(initialData);
        m_bModelLoaded = true;
    }

    bool CheckCurrentModelForSaveReadiness()
    {
        if(!CurrentModelExists())
        {
            LogSystem.ErrorMsg("GameStateManager.CheckCurrentModelForSaveReadiness: No current model to save or model is loading");
            return false;
        }

        // A model that is locked for serialization is mid-save or mid-load, so writing it again is
        // refused.
        if(m_currentModel.IsLocked)
        {
            LogSystem.Msg("GameStateManager.CheckCurrentModelForSaveReadiness: Current model is locked for serialization and should not be re-saved.");
            return false;
        }

        // A negative slot means no slot has been chosen.
        if(m_currentSlot<0)
        {
            LogSystem.ErrorMsg("GameStateManager.CheckCurrentModelForSaveReadiness: No slot selected to save to");
            return false;
        }

        if(!CurrentUserData.HasValidUser())
        {
            LogSystem.Msg("GameStateManager.CheckCurrentModelForSaveReadiness: No valid user is selected");
            return false;
        }

        return true;
    }

    bool CheckCurrentModelForReadReadiness()
    {
        if(!CurrentModelExists())
        {
            LogSystem.Msg("GameStateManager.CheckCurrentModelForReadReadiness: Current model is null or has not finished loading");
            return false;
        }

        if(m_currentModel.IsLocked)
        {
            LogSystem.Msg("GameStateManager.CheckCurrentModelForReadReadiness: Current model is locked for serialization and should not be loaded.");
            return false;
        }
        
        if(!CurrentUserData.HasValidUser())
        {
            LogSystem.Msg("GameStateManager.CheckCurrentModelForReadReadiness: No valid user is selected");
            return false;
        }

        return true;
    }

    /// <summary>
    /// Save the current model to the current slot, then wait for a save complete event from the save manager (two events due to header and data)
    /// </summary>
    public bool SaveCurrentModel()
    {
        if(!CheckCurrentModelForSaveReadiness())
        {
            return false;
        }

        // SaveFinished is subscribed only after the save has started successfully.
        if(DawnEngineManager.Instance.m_saveManager.SaveToSlot(m_currentSlot))
        {
            // Add to the save finish event
            DawnEngineManager.Instance.m_saveManager.onSaveOperationsComplete += SaveFinished;
            return true;
        }
        else
        {
            return false;
        }
    }

    public void SaveFinished()
    {
        // The flag stays raised for 2.5 seconds after a save, blocking checkpoint work during that
        // window.
        m_waitingForCheckpoint = true;
        DawnEngineManager.Instance.StartCoroutine(SaveWaitRoutine(2.5f));
        DawnEngineManager.Instance.m_saveManager.onSaveOperationsComplete -= SaveFinished;
        SaveBackupWrapper.SaveBackup(m_currentSlot);
    }

    private IEnumerator SaveWaitRoutine(float duration)
    {
        yield return new WaitForSeconds(duration);
        m_waitingForCheckpoint = false;
    }

    public void CheckpointCurrentModel(string identifier, string spawnerID, bool isTempOverride)
    {
        if(!CurrentModelExists())
        {
            return;
        }

        m_waitingForCheckpoint = true;
        CheckpointTracker.PerformCheckpoint();
        
        // Without save readiness, the checkpoint is still taken in memory but nothing is written
        // to disk.
        if (!CheckCurrentModelForSaveReadiness() && !m_currentModel.IsLocked)
        {
            // Current model can be checkpointed but cannot save to disk, the checkpoint result only
            // clears the waiting state
            m_currentModel.CheckpointCurrentModel(identifier, spawnerID, isTempOverride, 
                () =>
                {
                    m_waitingForCheckpoint = false;
                });
        }
        else if(!m_currentModel.IsLocked)
        {
            // When save readiness holds, ModelCheckpointCompleted writes the checkpoint to the
            // current slot once it is done.
            m_currentModel.CheckpointCurrentModel(identifier, spawnerID, isTempOverride, ModelCheckpointCompleted);
        }
        else
        {        
            // m_waitingForCheckpoint stays true on this path.
            LogSystem.WarningMsg("GameStateManager.CheckpointCurrentModel: could not perform the checkpoint because the model is locked for serialization");
        }
    }

    /// <summary>
    /// An edit on the game state manager to allow for different behavior when saving scene checkpoints. The scene checkpoint is
    /// performed on the model if it is not locked, and the model is then saved to the current slot if it is ready to be saved.
    /// </summary>
    /// <param name="identifier"></param>
    /// <param name="spawnerID"></param>
    /// <param name="isTempOverride"></param>
    public void SceneCheckpointCurrentModel(string identifier, string spawnerID, bool isTempOverride)
    {
        if(!CurrentModelExists())
        {
            return;
        }

        m_waitingForCheckpoint = true;

        if(!m_currentModel.IsLocked)
        {
            m_currentModel.SceneCheckpointCurrentModel(identifier, spawnerID, isTempOverride);
        }
        else
        {        
            LogSystem.WarningMsg("GameStateManager.SceneCheckpointCurrentModel: could not perform the checkpoint because the model is locked for serialization");
        }

        // Automatically save checkpoints after they are performed
        if(!CheckCurrentModelForSaveReadiness())
        {
            m_waitingForCheckpoint = false;
        }
        else
        {
            ModelCheckpointCompleted();
        }
    }

    public void ModelCheckpointCompleted()
    {
        m_waitingForCheckpoint = false;
        // Clearing the flag first lets SaveFinished raise it again for the post-save wait.
        SaveCurrentModel();
    }

    public void LoadSceneCheckpoint(string sceneIdentifier)
    {
        if(!CheckCurrentModelForReadReadiness())
        {
            return;
        }

        m_currentModel.SetModelFromCheckpoint(sceneIdentifier);
    }

    /// <summary>
    /// Load the last checkpoint that was created againg the current model, if the current model is null this will quit
    /// </summary>
    public void LoadLastCheckpoint(bool isTempOverride = false)
    {
        // First, make sure the current model is not in a state of reloading
        if(!CheckCurrentModelForReadReadiness())
        {
            return;
        }

        // Then, check if there is a history to replace the current model with
        if(m_currentModel.currentCheckpoint == null)
        {
            LogSystem.WarningMsg("GameStateManager.LoadLastCheckpoint: No current checkpoint exists to be loaded");
            return;
        }

        m_currentModel.SetModelFromLastCheckpoint(isTempOverride);
    }
    #endregion Model and Save Management

    #region Game State Model Access
    /// <summary>
    /// Attempt to load the save from the file at number and set it to the current game state
    /// </summary>
    public bool LoadCurrentModel(int saveNumber)
    {
        // Only one slot load may run at a time.
        if(DawnEngineManager.Instance.m_saveManager.m_waitingForLoadCallback)
        {
            LogSystem.ErrorMsg("GameStateManager.LoadCurrentModel: Cannot load because another load is currently executing");
            return false;
        }

        if(!CheckCurrentModelForReadReadiness())
        {
            return false;
        }

        // An out-of-range slot is clamped, not rejected; for example, -3 becomes 0.
        if(saveNumber<0 || saveNumber>=SaveManager.c_numSlots)
        {
            LogSystem.ErrorMsg(string.Format("GameStateManager.LoadCurrentModel: An invalid savenumber was provided, it will be clamped to a valid range, currently {0} to {1}", 0, SaveManager.c_numSlots - 1));
            saveNumber = Mathf.Clamp(saveNumber, 0, SaveManager.c_numSlots - 1);
        }

        // The model counts as unloaded until GameDataFinishedLoading runs, unless the initial data
        // has already loaded.
        m_bModelLoaded = false;
        // The requested slot is stored in preferences before the load is known to succeed.
        SetCurrentSaveSlot(saveNumber);

        if(DawnEngineManager.Instance.m_saveManager.LoadFromSlot(m_currentSlot))
        {
            // We hook into the save data finished loading method, which is called after the data is available, but before the header is reloaded
            DawnEngineManager.Instance.m_saveManager.onGameDataLoaded += GameDataFinishedLoading;
            return true;
        }
        else
        {
            return false;
        }
    }



    /// <summary>
    /// callback triggered from the save manager onGameDataLoaded to indicate that the current model has finished loading
    /// </summary>
    public void GameDataFinishedLoading()
    {
        m_bModelLoaded = true;

        DawnEngineManager.Instance.m_saveManager.onGameDataLoaded -= GameDataFinishedLoading;
    }

    /// <summary>
    /// If possible, reset the game state back to initial data
    /// </summary>
    public void ResetStateToInitial()
    {
        if(!CurrentModelExists())
        {
            return;
        }

        LogSystem.Msg("GameDataStateManager: Resetting Game State to initial data!");

        m_currentModel.ResetToInitial();
        DawnEngineManager.Instance.m_dawnUI.ResetWindowsForUserDataChange();
    }

    /// <summary>
    /// Whether the current game state has loaded and exists as an object
    /// </summary>
    public bool CurrentModelExists()
    {
        // Counts as existing once either a save or the initial data has loaded.
        return (GetCurrentModel() != null && (m_bModelLoaded || m_initialDataLoaded));
    }

    /// <summary>
    /// If a current model exists, get that current model
    /// </summary>
    public GameStateModel GetCurrentModel()
    {
        return m_currentModel;
    }

    /// <summary>
    /// Attempt to check the current model for the checkpoint
    /// </summary>
    public bool CurrentModelHasCheckpoint(string identifier)
    {
        if(!CurrentModelExists())
        {
            return false;
        }

        return m_currentModel.HasCheckpoint(identifier);
    }

    public string GetLastCheckpointIdentifier()
    {
        if(!CurrentModelExists())
        {
            return null;
        }

        return m_currentModel.GetCurrentCheckpointIdentifier();
    }

    public int GetCompletedEpisodes()
    {
        if(!CurrentModelExists())
        {
            return 0;
        }

        int finishedEpisodes = 0;
        // Reuses a cached list to avoid allocating on every call.
        m_currentModel.GetEpisodeListCopy(ref m_gameplayCache);
        for(int i=0; i<m_gameplayCache.Count; i++)
        {
            if(m_gameplayCache[i].episodeState == EpisodePlaythroughModel.eEpisodePlayState.kFinished)
            {
                finishedEpisodes++;
            }
        }

        return finishedEpisodes;
    }

    public void FinishCurrentEpisode(int episodeNum)
    {
        string episodeName = m_currentModel.GetCurrentEpisodeName();
        // Execution continues after this error, so the state lookup below runs on the empty name.
        if(string.IsNullOrEmpty(episodeName))
        {
            LogSystem.ErrorMsg("Could not mark the current episode finished, no current episode found");
        }

        if(m_currentModel.GetEpisodeStateByName(episodeName) == EpisodePlaythroughModel.eEpisodePlayState.kInProgress)
        {
            m_currentModel.SetEpisodeStateByName(episodeName, EpisodePlaythroughModel.eEpisodePlayState.kFinished);
            // Marked finished before the checkpoint, so the saved checkpoint records the episode
            // as complete.
            CheckpointCurrentModel(string.Format("Episode{0}End", episodeNum), null, false);

            DawnEngineManager.Instance.m_levelManager.UnloadCurrentLevel(false);

            DawnEngineManager.Instance.m_gameDataManager.LoadCurrentMenu();
        }
        else
        {
            LogSystem.ErrorMsg("Could not mark the current episode finished, episode is not currently in progress.");
        }
    }
    #endregion Game State Model Access

    #region Story and Data Access

    #region Conditionals
    /// <summary>
    /// Whether a specific conditional evaluates true according to the conditions and the current state of the model.
    /// </summary>
    public bool EvaluateConditional(StateConditional conditional)
    {
        // A null conditional evaluates false.
        return conditional != null && conditional.InternalEvaluate(m_currentModel);
    }

    /// <summary>
    /// This absolutley needs to be called for any conditional that evaluates TRUE that 
    /// means decisions were made and should be taken
    /// </summary>
    public void ConsumeConditional(StateConditional conditional)
    {
        if(conditional != null)
        {
            conditional.Consume();
        }
    }

    /// <summary>
    /// Evaluate the first valid conditional from the set of conditions. 
    /// </summary>
    public StateConditional EvaluateMultipleConditionals(params StateConditional[] conds)
    {
        // Returns the first match in argument order, or null if none match; a null entry would
        // throw.
        for(int i=0; i<conds.Length; i++)
        {
            if(conds[i].InternalEvaluate(m_currentModel))
            {
                return conds[i];
            }
        }

        return null;
    }
    #endregion Conditionals

    #region Apply and Evalute Story Operation Data
    /// <summary>
    /// Execute a comnand, wrapper for internal model
    /// </summary>
    public void ExecuteCommand(StateCommand command)
    {
        if(command!=null)
        {
            command.Do(m_currentModel);
        }
    }

    /// <summary>
    /// Directly set a variable in the current game state, may cause an exception if the variable given does
    /// not exist in the current game state
    /// </summary>
    public void SetFloatValue(string key, float value)
    {
        // Writes go to the current model only when it exists; otherwise they are logged and
        // dropped.
        if(!CurrentModelExists())
        {
            LogSystem.ErrorMsg("GameStateManager.SetFloatValue: Cannot set float because the current model does not exist");
            return;
        }

        m_currentModel.ModifyAddFloatDictValue(key, value);
    }

    /// <summary>
    /// Get a variable from the current game state, needs to be provided a valid name 
    /// </summary>
    public float GetFloatValue(string key, float defaultValue = float.PositiveInfinity)
    {
        if(!CurrentModelExists())
        {
            LogSystem.ErrorMsg("GameStateManager.GetFloatValue: Cannot get float because the current model does not exist");
            return defaultValue;
        }

        return m_currentModel.GetFloatDictValue(key, defaultValue);
    }

    /// <summary>
    /// Cast a quote cache string from the current info cache, if no model is available it will instead just return the default quote
    /// </summary>
    /// <param name="key"></param>
    /// <returns></returns>
    public string GetInfocastCache(string key)
    {
        // The default text is fetched even when the model exists, so it can serve as the fallback
        // value.
        string defaultCast = LocalizationManager.Get("INFOCAST_DEFAULT");

        if(!CurrentModelExists())
        {
            return defaultCast;
        }

        return m_currentModel.GetInfoCastValue(key, defaultCast);
    }
    #endregion Apply and Evaluate Story Operation Data
    #endregion Story and Data Access
}
