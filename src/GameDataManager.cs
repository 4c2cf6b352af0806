/*
 * Loads the game's data project from streaming assets, collects its episode, outfit, achievement
 * and cue objects into lists, and keeps the current episode, scene, outfit and character asset
 * bundles in step with the saved game state. Initialize reads and deserializes the file through
 * LoadDataProject and LoadDataFile, then starts loading the default animation bundle.
 * SaveDataLoaded is the other entry point: if it arrives before Initialize has built the lists, it
 * is deferred through m_onSaveDataLoad and replayed at the end of Initialize. Outfit changes move
 * bundles between currentCharacterAsset and stashedCharacterAsset so a previous outfit can be
 * reused or unloaded. EnsureCurrentCharacterBundleValid must run before each character bundle load
 * so the name points at a mounted package or the built-in copy.
 */
using UnityEngine;

using SaveProjectTypes = BRAROTOR.T_1C4E8E29;


using System;
using System.IO;
using System.Collections.Generic;

public partial class GameDataManager
{
    //Data project file names
    private const string assetBundleFileName = "Data/DataScripts/GameData.et.bytes";
    /// <summary>
    /// Used both as the bundle name given to the loader and as the asset name read out of that
    /// bundle in DefAnimSetLoaded.
    /// </summary>
    private const string defaultAssetSetFileName = "defaultcharanimset.bytes";

    /// <summary>
    /// Game state variable whose integer value selects the outfit; GetPersistentOutfit matches it
    /// against each outfit's variableValue.
    /// </summary>
    public const string c_customizationVariable = "chloe_outfit";

    //data project object trees
    private SaveProjectTypes saveData = null;

    //states
    public enum eLoadedState
    {
        kNotLoaded,
        /// <summary>
        /// kAllDataLoaded is pinned to 2, so kCriticalDataLoaded follows as 3 and the value 1 has
        /// no name; any stored or cast integer must use these numbers.
        /// </summary>
        kAllDataLoaded = 2,
        kCriticalDataLoaded
    }

    /// <summary>
    /// Invoked at the very end of SaveDataLoaded, after episodes, the saved outfit and the DLC game
    /// state update have been handled.
    /// </summary>
    public static Action OnSaveDataLoaded = null;

    //data
    List<_1C948E24B.T_3502BF5D> m_episodes = null;
    List<_1C948E24B.T_50C082ED> m_outfits = null;
    List<_1C948E24B.T_B29E3980> m_achievements = null;
    List<_1C948E24B.BacktalkCue> m_songs = null;

    /// <summary>
    /// The getters hand out the stored list instances themselves, so callers share them; each is
    /// null until Initialize has read the data project.
    /// </summary>
    public List<_1C948E24B.T_3502BF5D> episodes { get { return m_episodes; } }
    public List<_1C948E24B.T_50C082ED> outfits { get { return m_outfits; } }
    public List<_1C948E24B.T_B29E3980> achievements { get { return m_achievements; } }
    public List<_1C948E24B.BacktalkCue> songs { get { return m_songs; } }

    /// <summary>
    /// Set only by SaveDataLoaded; until then OnDLCInstalled returns false, so DLC mapping waits
    /// for a loaded save.
    /// </summary>
    private bool m_hasLoadedAEpisode = false;

    //public variables
    [HideInInspector]
    public _1C948E24B.T_3502BF5D currentEpisode { get; set; }

    /// <summary>
    /// Gives -1 when no episode is current; after a successful Initialize it is the first episode's
    /// number until save data picks another.
    /// </summary>
    public int currentEpisodeNumber
    {
        get
        {
            if (currentEpisode != null)
            {
                return currentEpisode.episodeNumber;
            }
            return -1;
        }
    }

    [HideInInspector]
    public _1C948E24B.T_D81BBCF4 currentScene { get; set; }

    //asset related
    public T_CharacterAsset defaultAnimSet { get; set; }
    public T_CharacterAsset currentCharacterAsset { get; set; }
    /// <summary>
    /// currentCharacterAsset holds the outfit bundle in use; stashedCharacterAsset keeps the
    /// previous one after a swap so SwapOutfits or EnsureCorrectOutfit can reuse it, or
    /// UnloadOldAssetBundle can release it.
    /// </summary>
    public T_CharacterAsset stashedCharacterAsset { get; set; }
    /// <summary>
    /// Outfit whose bundle belongs in currentCharacterAsset; EnsureCurrentCharacterBundleValid may
    /// replace it with the outfit at index 2.
    /// </summary>
    public _1C948E24B.T_50C082ED currentOutfitObject { get; set; }

    public eLoadedState m_loadedState = eLoadedState.kNotLoaded;
    
    /// <summary>
    /// When true, CharacterBundleLoaded loads the outfit object as soon as the bundle arrives;
    /// SwapOutfits sets it from setInstantiated and CharLoad sets it true.
    /// </summary>
    private bool m_initialOutfitLoad = false;
    /// <summary>
    /// Set true by Initialize once the lists are built; SaveDataLoaded and OnDLCInstalled wait on
    /// it, and SetupEpisodes rebuilds only while it is false.
    /// </summary>
    private bool m_epsAreSetup = false;

    /// <summary>
    /// Records a SaveDataLoaded call made before the lists existed, so Initialize can replay it.
    /// </summary>
    private bool m_onSaveDataLoad = false;

    /// <summary>
    /// Public flag; if it is true when Initialize reaches its end, Initialize clears it and builds
    /// the graffiti ignore list.
    /// </summary>
    public bool m_waitingForGraffitiLoad = false;
    /// <summary>
    /// Filled by InitIgnoreList with lowercased graffiti node names from every level of every
    /// episode, cleared first on each call.
    /// </summary>
    public List<string> m_graffitiStrings = new List<string>();

    //properties
    public bool AreEpisodesLoaded { get { return m_epsAreSetup; } }

    /// <summary>
    /// Order matters here: the lists must be filled before the deferred SaveDataLoaded and
    /// InitIgnoreList calls at the end, since both read m_episodes.
    /// </summary>
    public void Initialize()
    {
        // On a missing or unreadable file LoadDataProject returns null and Initialize stops,
        // leaving every list null and m_epsAreSetup false.
        saveData = LoadDataProject(Application.streamingAssetsPath + "/" + assetBundleFileName) as SaveProjectTypes;

        if (saveData == null)
        {
            return;
        }

        //get our episodes
        m_episodes = new List<_1C948E24B.T_3502BF5D>();
        //build our recursive function---we need to get all scene from the game model list and then
        saveData.GetChildrenOfTypeRecursively<_1C948E24B.T_3502BF5D>(m_episodes);

        m_outfits = new List<_1C948E24B.T_50C082ED>();
        saveData.GetChildrenOfTypeRecursively<_1C948E24B.T_50C082ED>(m_outfits);

        m_achievements = new List<_1C948E24B.T_B29E3980>();
        saveData.GetChildrenOfTypeRecursively<_1C948E24B.T_B29E3980>(m_achievements);

        m_songs = new List<_1C948E24B.BacktalkCue>();
        saveData.GetChildrenOfTypeRecursively<_1C948E24B.BacktalkCue>(m_songs);

        // By default, these are not loaded from the data project, so this establishes the initial pointers.  This data will be
        // replaced when the saved game state is loaded.  For asset restore purposes, the default is used
        // should we not find a saved game state.
        currentEpisode = m_episodes[0];

        // The default animation set is filled in later by the DefAnimSetLoaded callback, which
        // stores the bundle and the loaded GameObject.
        defaultAnimSet = new T_CharacterAsset();

        defaultAnimSet.bundleName = defaultAssetSetFileName;
        AssetBundleLoader.LoadBundle(defaultAnimSet.bundleName, new AssetBundleLoader.BundleLoadedCallback(DefAnimSetLoaded), null, false);

        // Marked as set up before SetupEpisodes, so that call only returns true and neither
        // rebuilds the lists nor runs CheckAllAssetBundles.
        m_epsAreSetup = true;

        SetupEpisodes();

        // When a DLC manager exists it is asked to check for DLC changes now that the episode and
        // outfit lists exist.
        if (RARMManager.Instance.m_dlcManager != null)
        {
            RARMManager.Instance.m_dlcManager.CheckForDLCChanges();
        }

        
        // The flag is cleared before the replay so a deferred SaveDataLoaded runs once, now that
        // m_epsAreSetup is true.
        if (m_onSaveDataLoad)
        {
            m_onSaveDataLoad = false;
            SaveDataLoaded();
        }

        // Builds the graffiti ignore list if it was requested before the episodes were available.
        if (m_waitingForGraffitiLoad)
        {
            m_waitingForGraffitiLoad = false;
            InitIgnoreList();
        }
    }

    #region data project related functions

    /// <summary>
    /// Reads text via LoadDataFile, deserializes it as JSON, stores isDataProject on the result,
    /// then runs PostLoad, the global pointer fix-up and PostLoadLate in that order, so the late
    /// step sees fixed pointers. Returns null when the file is missing or could not be read.
    /// </summary>
    public static SaveProjectTypes LoadDataProject(string fileName, bool isDataProject = true )
    {
        string fileString = LoadDataFile ( fileName );
        if ( fileString != null )
        {
            SaveProjectTypes savedProject = RageUndoCommand.DeserializeJsonObject<SaveProjectTypes>(fileString);
            savedProject.m_isDataProject = isDataProject;
            savedProject.PostLoad ( null );
            ReflectionFunctions.FixupPointers ();
            savedProject.PostLoadLate ();
            return savedProject;
        }
        return null;

    }

    /// <summary>
    /// Returns the file's text, or null if the file does not exist or reading throws; exceptions
    /// are logged, not rethrown. Files ending in the encrypted postfix are read as bytes and
    /// decrypted; others are read as plain text.
    /// </summary>
    public static string LoadDataFile ( string fileName )
    {
        string fileString = null;
        if ( File.Exists ( fileName ) )
        {
            try
            {
                bool isEncrypted = fileName.EndsWith ( T_317B260D.ENCRYPTED_TEXT_POSTFIX );
                if ( isEncrypted )
                {
                    byte[] bytes = File.ReadAllBytes ( fileName );
                    // Decryption works on the same byte array, so bytes holds the plain content
                    // before it is turned into a string.
                    EncryptFunctions.DecryptFileBuffer ( bytes );
                    fileString = EncryptFunctions.BufferToString ( bytes );
                }
                else
                {
                    StreamReader reader = new StreamReader ( fileName );
                    fileString = reader.ReadToEnd ();
                    reader.Close ();
                }
            }
            catch ( Exception e )
            {
                DebugLogUtils.ErrorMsg ( "Error in GameDataManager - Exception thrown while loading file " + fileName );
                DebugLogUtils.ErrorMsg ( e.Message );
            }
        }
        return fileString;
    }

    #endregion

    #region DLC

    /// <summary>
    /// Returns false and does nothing until Initialize has set up episodes and a save has been
    /// loaded; otherwise walks every package, skipping ones with no manifest or package info, and
    /// returns true. An episode package makes its matching episode playable if the game state marks
    /// it unavailable, and each package's entries register outfit and level bundle filenames with
    /// the DLC manager.
    /// </summary>
    public bool OnDLCInstalled(List<DLCManager.DLCPackageInfo> packages)
    {
        //check if our episodes are set up first
        //load the installed save data first
        if (m_epsAreSetup)
        {
            if (!m_hasLoadedAEpisode)
            {
                return false;
            }
            // Holds the episode matched by the current package; reset for each package and left
            // null for non-episode packages, which sends the Level and LevelLoc cases to the mix
            // tape branch.
            _1C948E24B.T_3502BF5D epChecker = null;
            for (int j = 0; j < packages.Count; j++)
            {
                DLCManager.DLCPackageInfo dlcPackage = packages[j];
                if (dlcPackage == null) continue;
                if(dlcPackage.Manifest == null)continue;
                if (dlcPackage.Manifest.m_DLCPackageInfo == null) continue;

                epChecker = null;
                if (dlcPackage.Manifest.m_DLCPackageInfo.DlcType == DLCManifest.DLCEntry.DLCEntryType.Episode)
                {
                    for (int i = 0; i < m_episodes.Count; i++)
                    {
                        // Episode matching is an exact, case-sensitive node name comparison,
                        // unlike the case-insensitive lookups elsewhere in this class.
                        if (m_episodes[i].nodeName == dlcPackage.Manifest.m_DLCPackageInfo.TargetObjName)
                        {
                            epChecker = m_episodes[i];
                            if(epChecker != null)
                            { 

                                // Only an unavailable episode is promoted to not played, so a
                                // played or finished state is left as it is.
                                if(RARMManager.Instance.m_gameStateManager.GetCurrentModel().GetEpisodeStateByName(epChecker.nodeName) == EpisodePlaythroughModel.eEpisodePlayState.kUnavailable)
                                {
                                    RARMManager.Instance.m_gameStateManager.GetCurrentModel().SetEpisodeStateByName(epChecker.nodeName, EpisodePlaythroughModel.eEpisodePlayState.kNotPlayed);
                                }
                            }
                            break;
                        }
                    }
                }
                else if (dlcPackage.Manifest.m_DLCPackageInfo.DlcType == DLCManifest.DLCEntry.DLCEntryType.Debug)
                {
                    // A debug package switches on debug mode, resets input defaults and rebuilds
                    // the debug UI and version string; its entries are still processed below.
                    RARMManager.Instance.HasDebugPackage = true;
                    RARMManager.Instance.m_inputManager.RestoreDefaults();
                    RARMManager.Instance.SetupDebugUI();
                    RARMManager.BuildVersionString();
                }
                // Entries are walked for every package type, including debug packages and ones
                // whose episode was not found.
                foreach (DLCManifest.DLCEntry entry in dlcPackage.Manifest.m_DLCEntries)
                {
                    switch (entry.DlcType)
                    {
                        case DLCManifest.DLCEntry.DLCEntryType.Outfit:
                            //find the outfit target name
                            for (int i = 0; i < m_outfits.Count; i++)
                            {
                                // Case-insensitive substring test: target "coat" matches bundle
                                // "Winter_Coat"; only the first match in list order is registered.
                                if (m_outfits[i].bundleName.ToLowerInvariant().Contains(entry.TargetObjName.ToLowerInvariant()))
                                {
                                    //register the outfit ASAP!
                                    RARMManager.Instance.m_dlcManager.AddRegisteredFilename(m_outfits[i].bundleName, dlcPackage);
                                    break;
                                }
                            }
                            break;

                        case DLCManifest.DLCEntry.DLCEntryType.Level:
                            if (epChecker != null)
                            {
                                foreach (_1C948E24B.T_D81BBCF4 l in epChecker.levels)
                                {
                                    // Level entries match by case-insensitive substring of the
                                    // level bundle filename, only within the matched episode, and
                                    // the first hit wins.
                                    if (l.loadLevel.BundleFilename.ToLowerInvariant().Contains(entry.TargetObjName.ToLowerInvariant()))
                                    {
                                        //register the level data ASAP!
                                        RARMManager.Instance.m_dlcManager.AddRegisteredFilename(l.loadLevel.BundleFilename, dlcPackage);
                                        break;
                                    }
                                }
                            }
                            else if (dlcPackage.Manifest.m_DLCPackageInfo.DlcType == DLCManifest.DLCEntry.DLCEntryType.MixTape)
                            {
                                // Here the test runs the other way round: the fixed filename is
                                // registered when the entry's target name is a substring of it.
                                if ("zenjuke_price_house.bytes".Contains(entry.TargetObjName))
                                {
                                    RARMManager.Instance.m_dlcManager.AddRegisteredFilename("zenjuke_price_house.bytes", dlcPackage);
                                }
                            }
                            break;

                        case DLCManifest.DLCEntry.DLCEntryType.LevelLoc:
                            if (epChecker != null)
                            {
                                foreach (_1C948E24B.T_D81BBCF4 l in epChecker.levels)
                                {
                                    // Same matching as the Level case, but against each level's
                                    // localization bundle filename.
                                    if (l.loadLevel.BundleLocFilename.ToLowerInvariant().Contains(entry.TargetObjName.ToLowerInvariant()))
                                    {
                                        //register the level loc.dat file ASAP!
                                        RARMManager.Instance.m_dlcManager.AddRegisteredFilename(l.loadLevel.BundleLocFilename, dlcPackage);
                                        break;
                                    }
                                }
                            }
                            else if (dlcPackage.Manifest.m_DLCPackageInfo.DlcType == DLCManifest.DLCEntry.DLCEntryType.MixTape)
                            {
                                // Localization counterpart of the mix tape registration in the
                                // Level case.
                                if ("zenjuke_price_house_loc.bytes".Contains(entry.TargetObjName))
                                {
                                    RARMManager.Instance.m_dlcManager.AddRegisteredFilename("zenjuke_price_house_loc.bytes", dlcPackage);
                                }
                            }
                            break;

                        case DLCManifest.DLCEntry.DLCEntryType.Episode:
                            //  do nothing, the gamestate will handle this
                            break;
                        case DLCManifest.DLCEntry.DLCEntryType.MixTape:

                            break;
                        default:
                            break;
                    }                    
                }
            }

            return true;
        }
        return false;
    }

    #endregion

    #region get/set persistent data (held by others)
    //I'm using these functions to keep the dataManager as the keeper
    //of the current setup for the persistent data - we access them in this manager instead
    //of theirs, this also ensures we always get the gamestate the way we want it


    //this function ensures that we have the filename isn't the DLC one if the dlc is not installed. Call this before a call to LoadAssetBundle
    void EnsureCurrentCharacterBundleValid()
    {
        // Expects currentCharacterAsset to have been created already; only its bundleName is set
        // here, and nothing changes without a current outfit.
        if (currentOutfitObject == null)
        {
            return;
        }

        // A registered DLC name is mounted, and the bundle path becomes the mount location, a
        // slash, the bundle name and the bundle postfix.
        if (RARMManager.Instance.m_dlcManager != null && RARMManager.Instance.m_dlcManager.ValidateRegisteredName(currentOutfitObject.bundleName))
        {
            currentCharacterAsset.bundleName = RARMManager.Instance.m_dlcManager.MountPackageFromName(currentOutfitObject.bundleName) + "/" + currentOutfitObject.bundleName + T_317B260D.BUNDLE_POSTFIX;
        }
        //if the below case is false, the bundle already exists in assets, so we don't have to mount it, it's added at build time by default
        else if (RARMManager.Instance.m_dlcManager != null && currentOutfitObject.dlc && !RARMManager.Instance.m_dlcManager.ValidateRegisteredName(currentOutfitObject.bundleName))
        {
            //if the bundle DOES NOT EXIST, chloe 1 is the fallback!
            currentOutfitObject = m_outfits[2];
            // A DLC outfit with no registered package is swapped for the outfit at index 2, using
            // that outfit's built-in bundle name.
            currentCharacterAsset.bundleName = currentOutfitObject.bundleName + T_317B260D.BUNDLE_POSTFIX;
        }
        else
        {
            // Non-DLC outfits, and any outfit when there is no DLC manager, use the bundle name
            // plus postfix as shipped.
            currentCharacterAsset.bundleName = currentOutfitObject.bundleName + T_317B260D.BUNDLE_POSTFIX;
        }
    }

    /// <summary>
    /// Every known episode missing from the game state is added as unavailable, the current episode
    /// is taken from the model, and outside prototype builds the menu and the saved outfit bundle
    /// are loaded. When called before Initialize has built the lists, it only sets m_onSaveDataLoad
    /// and returns.
    /// </summary>
    public void SaveDataLoaded()
    {
        if (m_epsAreSetup == false)
        {
            m_onSaveDataLoad = true;
            return;
        }
        for (int i = 0; i < m_episodes.Count ; i++)
        {
            if (!RARMManager.Instance.m_gameStateManager.GetCurrentModel().HasEpisodeForName(m_episodes[i].nodeName))
            {
                RARMManager.Instance.m_gameStateManager.GetCurrentModel().AddEpisode(m_episodes[i].nodeName, EpisodePlaythroughModel.eEpisodePlayState.kUnavailable);
            }
        }


        GameStateModel model = RARMManager.Instance.m_gameStateManager.GetCurrentModel();
        string episode = model.GetCurrentCheckpointEpisode();
        currentEpisode = SetupEpisodeFromName();

        if(RARMManager.Instance.m_buildTarget != RARMManager.eBuildTarget.kPrototype)
        {
            //do we need to load our menu for the level setup for first character load?
            LoadCurrentMenu();

            // requiresReload stays true only when a saved outfit with a bundle name exists and
            // differs from the current one: saved "b" against current "a" reloads, saved "a"
            // against current "a" does not.
            bool requiresReload = true;
            _1C948E24B.T_50C082ED param = GetPersistentOutfit();
            if (param == null)
            {
                requiresReload = false;
            }

            if (param != null && String.IsNullOrEmpty(param.bundleName))
            {
                requiresReload = false;
            }

            if (requiresReload && currentOutfitObject != null && param.bundleName.Equals(currentOutfitObject.bundleName))
            {
                requiresReload = false;
            }

            // The saved outfit becomes current even when no reload is needed.
            if (param != null)
            {
                currentOutfitObject = param;
            }


            if (requiresReload)
            {
                // On this path the old bundle and its loaded objects are unloaded before a new
                // asset is made; nothing is stashed.
                if (currentCharacterAsset != null && currentCharacterAsset.assetBundle != null)
                {
                    currentCharacterAsset.assetBundle.Unload(true);
                }

                currentCharacterAsset = new T_CharacterAsset();
                EnsureCurrentCharacterBundleValid();
                
                AssetBundleLoader.LoadBundle(currentCharacterAsset.bundleName, new AssetBundleLoader.BundleLoadedCallback(CharacterBundleLoaded), null, false);
            }
        }

        // From here on OnDLCInstalled is allowed to map installed packages.
        m_hasLoadedAEpisode = true;

        // m_epsAreSetup is already true at this point, so this call only returns true.
        SetupEpisodes();

        if (RARMManager.Instance != null && RARMManager.Instance.m_dlcManager != null)
        {
            RARMManager.Instance.m_dlcManager.UpdateGamestateAgainstCurrentDLC();
        }

        if (OnSaveDataLoaded != null)
        {
            OnSaveDataLoaded();
        }
    }

    /// Get all outfit data from the gamestate and find the outfit that we should display
    _1C948E24B.T_50C082ED GetPersistentOutfit()
    {
        // Returns the outfit whose variableValue equals the saved variable; otherwise logs and
        // falls back to the first outfit, or null when the list is empty or missing.
        if (m_outfits == null)
        {
            return null;
        }
        GameStateModel model = RARMManager.Instance.m_gameStateManager.GetCurrentModel();
        if (model != null)
        {
            // The saved value is compared with each outfit's variableValue in list order, and the
            // first match wins.
            int currentID = model.GetVal(c_customizationVariable);
            for (int i = 0; i < m_outfits.Count; i++)
            {
                if (m_outfits[i].variableValue == currentID)
                {
                    return m_outfits[i];
                }
            }
        }
        DebugLogUtils.ErrorMsg("Didn't find the outfit in question, just using the first one");
        if (m_outfits.Count > 0)
        {
            return m_outfits[0];
        }
        return null;
    }

    /// <summary>
    /// Get all outfit data from the game state and find if the requested outfit is unlocked
    /// </summary>
    /// <param name="outfit">requested outfits unique ID</param>
    /// <returns></returns>
    public bool HasOutfit(int outfit)
    {

        // An outfit counts as owned when it exists, is not an unregistered DLC outfit, and either
        // has no unlock variable or that variable is above zero: unlock value 0 gives false, 1
        // gives true. An unknown ID or a missing model gives false.
        GameStateModel model = RARMManager.Instance.m_gameStateManager.GetCurrentModel();
        if (model != null)
        {
            int val = 0;
            _1C948E24B.T_50C082ED o = GetOutfitFromVariable(outfit);
            if (o != null)
            {
                //check for DLC
                if (o.dlc && RARMManager.Instance.m_dlcManager != null && !RARMManager.Instance.m_dlcManager.ValidateRegisteredName(o.bundleName))
                {
                    return false;
                }

                if (!String.IsNullOrEmpty(o.optionalVarName))
                {
                    val = model.GetVal(o.optionalVarName);
                }
                else
                {
                    val = 1;
                }
                return val > 0;
            }
        }
        return false;
    }


    /// <summary>
    /// Get all outfit data and find the human redable name of the outfit at requested index
    /// </summary>
    /// <param name="outfit">requested outfits unique id</param>
    /// <returns></returns>
    public string GetOutfitItemName(int outfit)
    {
        // Returns the outfit's nameKey, or an empty string when the ID is unknown or there is no
        // game state model.
        GameStateModel model = RARMManager.Instance.m_gameStateManager.GetCurrentModel();
        if (model != null)
        {
            _1C948E24B.T_50C082ED o  = GetOutfitFromVariable(outfit);
            if (o != null)
            {
                return o.nameKey;
            }
        }
        return String.Empty;
    }

    /// <summary>
    /// Returns the first outfit with this variableValue, or null when none matches or there is no
    /// game state model.
    /// </summary>
    private _1C948E24B.T_50C082ED GetOutfitFromVariable(int outfit)
    {
        GameStateModel model = RARMManager.Instance.m_gameStateManager.GetCurrentModel();
        if (model != null)
        {
            for (int i = 0; i < m_outfits.Count; i++)
            {
                if (m_outfits[i].variableValue == outfit)
                {
                    return m_outfits[i];
                }
            }
        }
        return null;
    }


    /// <summary>
    /// get the current selected outfit ID, set once the save data has been loaded
    /// </summary>
    /// <returns></returns>
    public int GetCurrentOutfitID()
    {
        // int.MinValue is returned when no outfit is current.
        int result = int.MinValue;
        if (currentOutfitObject != null)
        {
            result = currentOutfitObject.variableValue;
        }
        return result;
    }

    /// <summary>
    /// Load in an new outfit and set the data to the game state
    /// </summary>
    /// <param name="outfit">ID of the requested outfit</param>
    public void SwapOutfits(int outfit, bool setInstantiated = true)
    {
        //check the outfit.
        _1C948E24B.T_50C082ED param = GetOutfitFromVariable(outfit);
        // Nothing happens when the requested outfit is already current; an unknown ID only logs an
        // error.
        if (param != null && param != currentOutfitObject)
        {
            if (String.IsNullOrEmpty(param.bundleName))
            {
                DebugLogUtils.ErrorMsg("BAIL!  Outfit bundleName is invalid: " + param.nodeName);
                return;
            }

            // If the stash holds the requested outfit, the two swap without a load: the current
            // bundle is unloaded and the stash becomes current. Any other stashed bundle is
            // unloaded, because the current one will take its place.
            if (stashedCharacterAsset != null && stashedCharacterAsset.assetBundle != null)
            {
                if (stashedCharacterAsset.bundleName.Equals(param.bundleName + T_317B260D.BUNDLE_POSTFIX))
                {
                    if (currentCharacterAsset.assetBundle != null)
                    {
                        currentCharacterAsset.assetBundle.Unload(true);
                    }
                    currentCharacterAsset = stashedCharacterAsset;
                    stashedCharacterAsset = null;

                    currentOutfitObject = param;
                    return;
                }
                else
                {
                    stashedCharacterAsset.assetBundle.Unload(true);
                }
            }
            //DLC checking here for when loading a DLC game state and the DLC is not installed - defaults to Chloe-1
            else if(currentCharacterAsset != null && currentCharacterAsset.assetBundle != null && RARMManager.Instance.m_dlcManager != null && param.dlc && !RARMManager.Instance.m_dlcManager.ValidateRegisteredName(param.bundleName))
            {

                //if the bundle DOES NOT EXIST, chloe 1 is the fallback (EnsureCurrentCharacterBundleValid below loads it)!
                //ensure we're not already loading it, dont load it if it's already loading!
                if (currentCharacterAsset.bundleName.Equals(m_outfits[2].bundleName + T_317B260D.BUNDLE_POSTFIX))
                {
                    // When the fallback bundle is already current, only the outfit object is
                    // switched to it and no new load starts.
                    currentOutfitObject = m_outfits[2];
                    Debug.LogError("SwapOutfits() - currentCharacterAsset " + currentCharacterAsset.bundleName + " is already loaded, doing nothing.");
                    return;
                }
            }


            // The current bundle becomes the stash so a later swap back can reuse it;
            // UnloadOldAssetBundle releases it.
            if (currentCharacterAsset != null && currentCharacterAsset.assetBundle != null)
            {
                stashedCharacterAsset = currentCharacterAsset;
            }


            currentOutfitObject = param;
            currentCharacterAsset = new T_CharacterAsset();
            
            EnsureCurrentCharacterBundleValid();
            
            // Decides whether CharacterBundleLoaded loads the outfit object as soon as this bundle
            // arrives.
            m_initialOutfitLoad = setInstantiated;

            AssetBundleLoader.LoadBundle(currentCharacterAsset.bundleName, new AssetBundleLoader.BundleLoadedCallback(CharacterBundleLoaded), null, false);
        }
        else if (param == null)
        {
            Debug.LogError("SwapOutfits() _ outfit not found for " + outfit);
        }
    }

    /// <summary>
    /// Releases the stashed bundle together with its loaded objects, then clears the stash whether
    /// or not it held one.
    /// </summary>
    public void UnloadOldAssetBundle()
    {
        if(stashedCharacterAsset != null && stashedCharacterAsset.assetBundle != null)
        {
            stashedCharacterAsset.assetBundle.Unload(true);
        }
        stashedCharacterAsset = null;
    }


    /// <summary>
    /// Ensures the game state outfit and outfit and it's asset (if need be) is correct - used after you perform a delete call in the editor mode
    /// </summary>
    public void EnsureCorrectOutfit()
    {
        // Brings the current outfit in line with the game state. Unlike SwapOutfits it unloads the
        // current bundle first and stashes nothing, though it still reuses a stash that matches
        // the saved outfit.
        if (m_outfits == null)
        {
            return;
        }

        _1C948E24B.T_50C082ED param = GetPersistentOutfit();
        if (param != null && param != currentOutfitObject)
        {
            if (currentCharacterAsset != null && currentCharacterAsset.assetBundle != null)
            {
                currentCharacterAsset.assetBundle.Unload(true);
            }

            if (stashedCharacterAsset != null && stashedCharacterAsset.assetBundle != null)
            {
                if (stashedCharacterAsset.bundleName.Equals(param.bundleName + T_317B260D.BUNDLE_POSTFIX))
                {
                    currentCharacterAsset = stashedCharacterAsset;
                    stashedCharacterAsset = null;

                    currentOutfitObject = param;
                    return;
                }
                else
                {
                    stashedCharacterAsset.assetBundle.Unload(true);
                }
            }

            currentOutfitObject = param;
            currentCharacterAsset = new T_CharacterAsset();

            EnsureCurrentCharacterBundleValid();
            
            AssetBundleLoader.LoadBundle(currentCharacterAsset.bundleName, new AssetBundleLoader.BundleLoadedCallback(CharacterBundleLoaded), null, false);
        }
    }
    #endregion

    /// <summary>
    /// Nothing is loaded when no menu level object is found.
    /// </summary>
    public void LoadCurrentMenu()
    {
        _1C948E24B.T_224FE4D7 menu = GetCurrentMenuLevelObject();
        if (menu != null)
        {
            RARMManager.Instance.m_levelManager.LoadMenuLevel(menu);
        }
    }

    #region menufinder

    /// <summary>
    /// get our active menu
    /// </summary>
    /// <returns></returns>
    public _1C948E24B.T_224FE4D7 GetCurrentMenuLevelObject()
    {
        // A finished episode gets its finished-episode menu and the second ambience, any other
        // state the initial menu and the first ambience; with no saved episode name or no match,
        // the first episode's initial menu is returned without changing the ambience.
        string episode = RARMManager.Instance.m_gameStateManager.GetCurrentModel().GetCurrentEpisodeName();
        if (!String.IsNullOrEmpty(episode))
        {
            _1C948E24B.T_3502BF5D savedEp = SetupEpisodeFromName(episode);
            if (savedEp != null)
            {

                if (RARMManager.Instance.m_gameStateManager.GetCurrentModel().GetEpisodeStateByName(episode) == EpisodePlaythroughModel.eEpisodePlayState.kFinished)
                {
                    SoundManager.SetCurrentAmbientSound(SoundManager.eMenuAmbience.kMenu2);
                    return savedEp.finishedEpisodeMenu;
                }
                else
                {
                    SoundManager.SetCurrentAmbientSound(SoundManager.eMenuAmbience.kMenu1);
                    return savedEp.initialMenu;
                }
            }
        }

        if (m_episodes.Count > 0)
        {
            return m_episodes[0].initialMenu;
        }

        return null;
    }

    #endregion

    //Assert everything is hunky dory, all paths verified, no bad data
    bool SetupEpisodes()
    {
        // Rebuilds the episode and outfit lists and validates bundles only while not yet set up;
        // achievements and songs are not rebuilt here. An exception is logged and gives false,
        // otherwise the set-up flag is returned.
        if (m_epsAreSetup == false)
        {
            try
            {
                if (saveData == null)
                {
                    return false;
                }
                //get our episodes
                m_episodes = new List<_1C948E24B.T_3502BF5D>();
                //build our recursive function---we need to get all scene from the game model list and then
                saveData.GetChildrenOfTypeRecursively<_1C948E24B.T_3502BF5D>(m_episodes);

                // m_epsAreSetup takes CheckAllAssetBundles' result, so a failed check leaves the
                // flag false and a later call tries again.
                m_outfits = new List<_1C948E24B.T_50C082ED>();
                saveData.GetChildrenOfTypeRecursively<_1C948E24B.T_50C082ED>(m_outfits);


                //return CheckAllAssetBundles( the loadSaveData parameter destines if we need to check
                //for the save bundle path being valid - only the case if we have loaded the
                //save data from an external save already
                m_epsAreSetup = CheckAllAssetBundles();
            }
            catch (Exception e)
            {
                Debug.LogError(e.ToString());
                return false;
            }
        }

        return m_epsAreSetup;
    }


    //Use the current episode of the game state to find the on disk episode, falling back to the first one
    _1C948E24B.T_3502BF5D SetupEpisodeFromName()
    {
        // The first episode's name is only a default for when there is no game state model; a
        // model's current episode name always overrides it, and an empty one yields null.
        string name = String.Empty;
        if (episodes != null && episodes.Count > 0)
        {
            name = episodes[0].nodeName;
        }

        GameStateModel model = RARMManager.Instance.m_gameStateManager.GetCurrentModel();
        if (model != null)
        {
            name = model.GetCurrentEpisodeName();
        }

        return SetupEpisodeFromName(name);
    }

    //Use the scene name to find the on disk episode, from this we can get the required data
    _1C948E24B.T_3502BF5D SetupEpisodeFromName(string name)
    {
        // Empty names and unknown names give null; otherwise the first case-insensitive node name
        // match is returned.
        if (String.IsNullOrEmpty(name))
        {
            return null;
        }

        for (int i = 0; i < episodes.Count; i++)
        {
            if (episodes[i].nodeName.Equals(name, StringComparison.OrdinalIgnoreCase))
            {
                return episodes[i];
            }
        }

        return null;
    }

    /// <summary>
    /// Needs m_episodes to be filled, and each level's graffiti list to be present.
    /// </summary>
    public void InitIgnoreList()
    {
        GameStateModel model = RARMManager.Instance.m_gameStateManager.GetCurrentModel();

        m_graffitiStrings.Clear();
        for (int i = 0; i < m_episodes.Count; i++)
        {
            for (int j = 0; j < m_episodes[i].levels.Count; j++)
            {
                for (int k = 0; k < m_episodes[i].levels[j].graffitis.Count; k++)
                {
                    // Names are stored lowercase, so "Wall_A" is added as "wall_a".
                    m_graffitiStrings.Add(m_episodes[i].levels[j].graffitis[k].nodeName.ToLower());
                }
            }
        }

        model.CreateIgnoreList(m_graffitiStrings);
    }


    /// <summary>
    /// Case-insensitive lookup of an episode's nameKey; an empty string when nothing matches.
    /// </summary>
    public string GetEpisodeKeyFromName(string name)
    {
        for (int i = 0; i < episodes.Count; i++)
        {
            if (episodes[i].nodeName.Equals(name, StringComparison.OrdinalIgnoreCase))
            {
                return episodes[i].nameKey;
            }
        }
        return String.Empty;
    }

    /// <summary>
    /// Finds the episode first, then the level by case-insensitive node name; an empty string if
    /// either is missing.
    /// </summary>
    public string GetSceneKeyFromEpisodeAndName(string episodeName, string sceneName)
    {
        //get the episode object
        _1C948E24B.T_3502BF5D ep = SetupEpisodeFromName(episodeName);

        if (ep != null && ep.levels != null)
        {
            for (int i = 0; i < ep.levels.Count; i++)
            {
                if (ep.levels[i].nodeName.Equals(sceneName, StringComparison.OrdinalIgnoreCase))
                {
                    return ep.levels[i].nameKey;
                }
            }
        } 

        return String.Empty;
    }

    //from a loadlevel, find a level object for respawn process
    public LoadLevel GetLevel(string name)
    {
        // Looks only in the current episode's levelDict, using the lowercased name, so "Beach" is
        // looked up as "beach".
        _1C948E24B.T_D81BBCF4 result;
        if (!String.IsNullOrEmpty(name) && currentEpisode != null && currentEpisode.levelDict.TryGetValue(name.ToLower(), out result))
        {
            return result.loadLevel;
        }

        return null;
    }

    public void SetCurrentScene(string name)
    {
        _1C948E24B.T_D81BBCF4 result;
        // currentScene is left unchanged when the name is empty, there is no current episode or
        // the level is not found.
        if (!String.IsNullOrEmpty(name) && currentEpisode != null && currentEpisode.levelDict.TryGetValue(name.ToLower(), out result))
        {
            currentScene = result;
            return;
        }
    }

    /// <summary>
    /// Matches by reference to the LoadLevel object across every episode and returns the first
    /// level holding it.
    /// </summary>
    public _1C948E24B.T_D81BBCF4 GetLevelObjectFromLoadLevel(LoadLevel instLevel)
    {
        if (episodes != null)
        {
            for (int i = 0; i < episodes.Count; i++)
            {
                if (episodes[i].levels != null)
                {
                    for (int j = 0; j < episodes[i].levels.Count; j++)
                    {
                        if (episodes[i].levels[j].loadLevel == instLevel)
                        {
                            return episodes[i].levels[j];
                        }
                    }
                }
            }
        }
        return null;
    }

    //hardcoded video bank, hard set on start
    public List<_1C948E24B.T_217E2223> GetVideoData()
    {
        // Builds a new list on each call by walking the data project, so saveData must already
        // have been loaded by Initialize.
        List<_1C948E24B.T_217E2223> videoList = new List<_1C948E24B.T_217E2223>();

        saveData.GetChildrenOfTypeRecursively<_1C948E24B.T_217E2223>(videoList);

        return videoList;
    }
    #region asset loading

    //Anim anims
    public bool DefAnimSetLoaded(AssetBundle assetBundle, object user_data)
    {
        // The bundle is stored even when null; in that case the animation prefab is not loaded.
        defaultAnimSet.assetBundle = assetBundle;
        if (assetBundle == null)
        {
            return true;
        }
        defaultAnimSet.instantiated = defaultAnimSet.assetBundle.LoadAsset(defaultAssetSetFileName, typeof(GameObject)) as GameObject;
        return true;
    }


    public bool CharacterBundleLoaded(AssetBundle assetBundle, object user_data)
    {
        // The result is written to whatever currentCharacterAsset is when the callback runs.
        currentCharacterAsset.assetBundle = assetBundle;
        if (assetBundle == null)
        {
            return true;
        }

        // The outfit object is loaded here only when m_initialOutfitLoad is set; otherwise
        // CharLoad has to be called later.
        if (m_initialOutfitLoad == true)
        {
            CharLoad();
        }
        return true;
    }

    public void CharLoad()
    {
        // Loads the asset named after the outfit's bundle name from the current bundle, then sets
        // the flag so later bundle loads load their object at once.
        currentCharacterAsset.instantiated = currentCharacterAsset.assetBundle.LoadAsset(currentOutfitObject.bundleName, typeof(GameObject)) as GameObject;
        m_initialOutfitLoad = true;
    }
    #endregion
}
