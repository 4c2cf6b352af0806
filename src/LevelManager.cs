/*
 * Runs level switching as one coroutine at a time: SwitchToLevel starts CR_SwitchToLevel only
 * while _loadRoutine is null, and that coroutine clears it on each exit, so LoadInProgress and
 * cancelling both key off that field. The coroutine unloads the current level and calls
 * LoadLevelData. That either requests a level bundle and its loc bundle, whose static callbacks
 * store the assets and mark the level kLoaded, or loads a project file. It then polls
 * m_currentLoadState each frame, loads loc contents, turns the manifest entries into scene and
 * referenced projects, runs their late post-load, and briefly activates every node before
 * restoring it. The menu level runs beside this through MenuLevel: it is hidden while a level
 * loads and shown again on unloading back to the main menu.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LevelManager
{
    /// <summary>
    /// Set while CR_SwitchToLevel runs and cleared at each of its exits; a non-null value makes
    /// SwitchToLevel ignore new requests.
    /// </summary>
    private          Coroutine _loadRoutine;
    /// <summary>
    /// Set by CancelCurrentLoadIfPossible and acted on at a single point in CR_SwitchToLevel,
    /// through ConsumeCancelRequest after the late post-load.
    /// </summary>
    private          bool      _cancelRequested;
    private          MenuLevel   _menuLevel;
    /// <summary>
    /// Last data passed to LoadMenuLevel; compared with != so that passing the same data again does
    /// not reload the menu bundle.
    /// </summary>
    private          _1C948E24B.T_224FE4D7 _menuLevelData;
    /// <summary>
    /// The level that UnloadCurrentLevel tears down; it is assigned at the start of a switch,
    /// before its data has loaded.
    /// </summary>
    private          T_BC4FDA9D _currentLoadedLevel;
    /// <summary>
    /// Cleared when the same level is switched into or a different one is loaded; when returning to
    /// the main menu, CR_UnloadLoadingLevel frees it once it reports kLoaded.
    /// </summary>
    private          T_BC4FDA9D _preloadLevel;

    /// <summary>
    /// Time budget for manifest parsing in CR_LevelInstantiate: once this much has elapsed on the
    /// timer, the loop yields one frame and restarts the timer.
    /// </summary>
    private const float MaxLoadSecondsPerFrame = .3f; 

    public LevelManager()
    {
    }

    public T_BC4FDA9D CurrentLoadedLevel
    {
        get { return _currentLoadedLevel; }
    }

    public T_BC4FDA9D PreloadLevel
    {
        get { return _preloadLevel; }
    }

    /// <summary>
    /// Null when no level is current or it has no scene projects; otherwise the first scene project
    /// in the order they were added, which is manifest order for bundle loads.
    /// </summary>
    public ALRALIA.T_8BE82202 GetFirstLoadedScene()
    {
        if(_currentLoadedLevel != null && _currentLoadedLevel.m_sceneProjects != null && _currentLoadedLevel.m_sceneProjects.Count>0)
        {
            return _currentLoadedLevel.m_sceneProjects[0];
        }
        return null;
    }

    /// <summary>
    /// Uses the same guards as GetFirstLoadedScene; with a single scene project both return the
    /// same object.
    /// </summary>
    public ALRALIA.T_8BE82202 GetLastLoadedScene()
    {
        if(_currentLoadedLevel != null && _currentLoadedLevel.m_sceneProjects != null && _currentLoadedLevel.m_sceneProjects.Count > 0)
        {
            return _currentLoadedLevel.m_sceneProjects[_currentLoadedLevel.m_sceneProjects.Count-1];
        }
        return null;
    }

    /// <summary>
    /// There is no queue: a call made while a load is running is dropped. Before the coroutine
    /// starts, it records the level's node name in upper case as the current scene stat and ensures
    /// the outfit is correct.
    /// </summary>
    public void SwitchToLevel( T_BC4FDA9D wantedLevel, bool fadeIn = true, System.Action postEventAction = null, bool holdStartScreen = false )
    {
        if (_loadRoutine == null)
        {
            _1C948E24B.T_D81BBCF4 levelObj = T_A6E913D1.Instance.m_gameDataManager.GetLevelObjectFromLoadLevel(wantedLevel);
            if(levelObj != null)
            {
                T_745393DF.SetCurrentSceneStat(levelObj.nodeName.ToUpper());
            }

            if (T_A6E913D1.Instance != null && T_A6E913D1.Instance.m_gameDataManager != null)
            {
                T_A6E913D1.Instance.m_gameDataManager.EnsureCorrectOutfit();
            }

            // The handle is stored here, and CR_SwitchToLevel sets it back to null itself when it
            // ends.
            _loadRoutine = T_A6E913D1.Instance.StartCoroutine(CR_SwitchToLevel(wantedLevel, fadeIn, postEventAction, holdStartScreen));
        }
    }

    public void StartPreloadLevel( T_BC4FDA9D level )
    {
    }

    /// <summary>
    /// Unloads the current level's scene projects, language sheets and assets, then empties the
    /// project registry. With returningToMainMenu and an existing menu level, it also resets mode,
    /// tags and selection and shows the menu. Resources.UnloadUnusedAssets and a full GC run at the
    /// end even when nothing was loaded.
    /// </summary>
    public void UnloadCurrentLevel( bool returningToMainMenu )
    {
        if(_currentLoadedLevel != null)
        {
            //Clear the static main camera
            T_34182F31.main = null;

            //Notify the workflow that the scene was unloaded for any cleanup
            T_A6E913D1.Instance.OnSceneUnloaded();

            for(int sceneIndex = 0; sceneIndex < _currentLoadedLevel.m_sceneProjects.Count; sceneIndex++)
            {
                T_E714B491.UnloadProject(_currentLoadedLevel.m_sceneProjects[sceneIndex]);
            }
            for( int sheetIndex = 0; sheetIndex < _currentLoadedLevel.m_localizationSheets.Count; sheetIndex++ )
            {
                T_A7F32A9D.UnloadLanguageSheet(_currentLoadedLevel.m_localizationSheets[sheetIndex]);
            }

            if(_currentLoadedLevel != null)
            {
                UnloadLevelAssets(_currentLoadedLevel);
                _currentLoadedLevel.Clear();
            }
            _currentLoadedLevel = null;
            // CR_LevelInstantiate re-adds projects to this registry by nodeName, so it is emptied
            // together with the asset list.
            T_E714B491.Singleton.ClearAssetList();
            T_E714B491.Singleton.m_loadedProjects.Clear();
        }
        //If we are returning to the main menu we need to clear out more.
        if( returningToMainMenu && _menuLevel != null )
        {
            T_E8819104.Singleton.unregisterListenerTransform();

            // A pending preload is not freed at once: CR_UnloadLoadingLevel waits until it reaches
            // kLoaded before releasing it.
            if( _preloadLevel != null )
            {
                T_A6E913D1.Instance.StartCoroutine( CR_UnloadLoadingLevel() );
            }

            T_A6E913D1.Instance.m_gameModeManager.SetMode( eGameMode.kMainMenu );
            T_A6E913D1.Instance.m_tagManager.ClearTags();
            T_EBF865AC.s_instance.ClearSelection();
            _menuLevel.Show( true );
        }

        Resources.UnloadUnusedAssets();
        System.GC.Collect();
    }

    /// <summary>
    /// Only records the request; the running coroutine checks it after the late post-load, so every
    /// earlier stage still completes.
    /// </summary>
    public void CancelCurrentLoadIfPossible()
    {
        if(LoadInProgress)
        {
            _cancelRequested = true;
        }
    }

    /// <summary>
    /// Reads and resets the flag in one step, so one request cancels at most one check.
    /// </summary>
    private bool ConsumeCancelRequest()
    {
        if(_cancelRequested)
        {
            _cancelRequested = false;
            return true;
        }
        return false;
    }

    public bool LoadInProgress
    {
        get { return _loadRoutine != null; }
    }

    /// <summary>
    /// Each yield return null gives up one frame, which lets the loading screen appear before heavy
    /// work starts. The order is fixed: the old level is unloaded before the new one becomes
    /// current, and the bundle must reach kLoaded before loc contents load and the manifest is
    /// parsed. Sounds restart only after the bake branch has had its chance to quit.
    /// </summary>
    private System.Collections.IEnumerator CR_SwitchToLevel( T_BC4FDA9D level, bool fadeIn, System.Action postEventAction, bool holdStartScreen )
    {
        if(T_E8819104.Singleton != null)
        {
            T_E8819104.Singleton.StopAllSounds(true);
            T_E8819104.Singleton.unregisterListenerTransform();
        }

        T_EBF865AC.s_instance.ShowLoading();
        // One frame passes after ShowLoading before the menu is hidden and the old level is
        // unloaded.
        yield return null;

        if(_menuLevel != null)
        {
            _menuLevel.Show( false );
        }
        T_34182F31.main = null;

        // A preload of this same level is consumed. A preload of a different level is logged as an
        // error and dropped, and its assets are not unloaded here.
        if(level == _preloadLevel)
        {
            _preloadLevel = null;
        }
        else if(_preloadLevel != null)
        {
            T_EF48DC26.ErrorMsg("Error in LevelManager.CR_SwitchToLevel - Loading into a level (" + level.Name + ") when a different level (" + _preloadLevel.Name + ") was preloaded ");
            _preloadLevel = null;
        }

        // Passing false leaves the menu hidden and the main-menu state untouched.
        UnloadCurrentLevel( false );
        // Becomes current before its data loads, so the scene-project list is filled in on the
        // current level.
        _currentLoadedLevel = level;
        yield return null;
        LoadLevelData(level);
        // wait for bundle to load
        while(level.m_currentLoadState != T_BC4FDA9D.eLoadState.kLoaded)
        {
            yield return null;
        }

        // Loc contents load and pointers are fixed up before instantiation, which parses the level
        // bundle's manifest.
        yield return T_A6E913D1.Instance.StartCoroutine(CR_LevelLocLoad(level));
        yield return T_A6E913D1.Instance.StartCoroutine(CR_LevelInstantiate(level));
        // Clears the shared current-asset reference that the loc callback and instantiation set
        // while loading.
        T_11E143C6.m_currentLoadedAsset = null;

        // lockit的语言支持
        for(int i = 0; i < level.m_localizationSheets.Count; i++)
        {
            T_A7F32A9D.LoadLanguageSheet(level.m_localizationSheets[i]);
        }

        // Checked after instantiation because, for bundle loads, the scene projects come from the
        // manifest. Leaving here clears _loadRoutine but keeps the level current and leaves the
        // loading screen up.
        if( level.m_sceneProjects == null || level.m_sceneProjects.Count == 0 )
        {
            T_EF48DC26.ErrorMsg("Error in LevelManager.CR_SwitchToLevel - loaded project doesn't have a scene project.");
            _loadRoutine = null;
            yield break;
        }

        // Late post-load runs on referenced projects first, then on scene projects.
        for(int i = 0; i < level.m_referencedProjects.Count; i++)
        {
            level.m_referencedProjects[i].PostLoadLate();
        }
        for(int i = 0; i < level.m_sceneProjects.Count; i++)
        {
            level.m_sceneProjects[i].PostLoadLate();
        }

        // A cancel leaves the level loaded and current, with the loading screen still showing and
        // sounds not restarted.
        if(ConsumeCancelRequest())
        {
            _loadRoutine = null;
            yield break;
        }

        // An animation bake (-bakeAnimations) bakes each scene project of a level with actors in turn, then quits:
        // the bake strips the scenes' other events, so the level can't be played after it. A level without actors
        // has nothing to bake and plays on (the story, on the way to the first level).
        List<ALRALIA.T_FD77464D> actors = new List<ALRALIA.T_FD77464D>();
        for(int i = 0; i < level.m_sceneProjects.Count; i++)
        {
            level.m_sceneProjects[i].GetChildrenOfTypeRecursively(actors);
        }
        if(T_A6E913D1.Instance.HasBuildOptions(T_A6E913D1.eBuildOptions.kBakeAnimations) && actors.Count > 0)
        {
            for(int i = 0; i < level.m_sceneProjects.Count; i++)
            {
                bool baked = false;
                // The callback sets the captured local, and the loop waits frame by frame, so the
                // scenes bake one after another.
                AnimationBaking.SceneAnimBaker.BakeScene(level.m_sceneProjects[i], () => baked = true);
                while(!baked)
                {
                    yield return null;
                }
            }
            _loadRoutine = null;
            Application.Quit();
            yield break;
        }

        // Restarts the sounds that were stopped when the switch began; StartPlayingLevel later
        // unpauses them and sets their time.
        if(T_E8819104.Singleton != null)
        {
            T_E8819104.Singleton.startAllSounds();
            T_E8819104.Singleton.PauseAllSounds(false, true);
        }

        T_EBF865AC.s_instance.camMgr.ToggleCameraMode(T_C6D8CC2E.eCameraMode.kScene, string.Empty, false);

        // Timelines play for one frame, then pause. The previous time is set one frame behind the
        // current time; with CurrentTime 0 and FrameRateInv 1/30, it becomes -0.0333, so that
        // update covers exactly one frame step.
        T_A6E913D1.Instance.m_graphManager.EnterSceneInPoint();
        T_14474339.UpdateTimelines(TimelineGamePlayState.Play, -1f, false);
        T_14474339.GetTimeline(null).SetPreviousTime(T_14474339.GetTimeline(null).CurrentTime - T_EBF865AC.FrameRateInv);
        T_14474339.UpdateCurrentTimelinesForFrame();

        yield return null;

        T_14474339.UpdateTimelines(TimelineGamePlayState.Pause, -1f, false);

        yield return null;

        // Collects the nodes of every scene project into the reused _graphNodes list. The two
        // state lists are cleared so their indices line up with the nodes that pass the check
        // below.
        _graphNodes.Clear();
        for(int i = 0; i < level.m_sceneProjects.Count; i++)
        {
            level.m_sceneProjects[i].GetChildrenOfTypeRecursively(_graphNodes);
        }
        _savedActiveStates.Clear();
        _savedControllerStates.Clear();

        // Store off the enabled state of the elements, then enable them so all of them get initialized
        for(int i = 0; i < _graphNodes.Count; i++)
        {
            ALRALIA.T_FD77464D node = _graphNodes[i] as ALRALIA.T_FD77464D;
            if(node != null && node.m_controller != null)
            {
                // A node without an Instance records false, which is never applied because the
                // restore loop also skips SetActive when there is no Instance.
                _savedActiveStates.Add(node.Instance != null ? node.Instance.gameObject.activeSelf : false);
                _savedControllerStates.Add(node.m_controller.enabled);

                if(node.Instance != null)
                {
                    node.Instance.SetActive( true );
                }
                node.m_controller.enabled = true;
            }
        }
        yield return null;

        // reset those enabled states back to where they should be
        int activeListTracker = 0;
        // Must apply the same type and controller test, in the same order, as the save loop so
        // that activeListTracker stays in step. For nodes A (controller), B (none) and C
        // (controller), A uses index 0 and C uses index 1.
        for(int i = 0; i < _graphNodes.Count; i++)
        {
            ALRALIA.T_FD77464D node = _graphNodes[i] as ALRALIA.T_FD77464D;
            if(node != null && node.m_controller != null)
            {
                if(node.Instance != null)
                {
                    node.Instance.SetActive( _savedActiveStates[activeListTracker] );
                }
                node.m_controller.enabled = _savedControllerStates[activeListTracker];
                activeListTracker++;
            }
        }

        yield return T_DAEEFD72.Seconds(1.0f);

        // With fadeIn false, the timelines stay paused from the step above; StartPlayingLevel is
        // public and starts play separately.
        if(fadeIn)
        {
            StartPlayingLevel();
        }

        yield return null;

        // holdStartScreen leaves the loading screen up after the load finishes.
        if(!holdStartScreen)
        {
            T_EBF865AC.s_instance.HideLoading();
        }
        // Cleared before postEventAction runs, so the action can itself call SwitchToLevel.
        _loadRoutine = null;

        if(postEventAction != null)
        {
            postEventAction();
        }
    }

    /// <summary>
    /// Acts only on a level in kNotLoaded, so a repeated call is ignored. A bundle is preferred
    /// over a prototype project. With neither, the level is marked kLoaded with no data, so the
    /// wait in CR_SwitchToLevel still ends and the scene-project check later reports the empty
    /// level.
    /// </summary>
    private void LoadLevelData( T_BC4FDA9D level )
    {
        if(level == null)
        {
            return;
        }
        if(level.m_currentLoadState != T_BC4FDA9D.eLoadState.kNotLoaded)
        {
            return;
        }

        level.m_currentLoadState = T_BC4FDA9D.eLoadState.kLoading;
        bool bundleFlag = false;
        if(level.BundleExists(out bundleFlag))
        {
            level.isStandalone = true;
            LoadLevelBundles(level.GetBundleFilename(false), level.GetBundleFilename(true), new BRAROTOR.T_372799F9<BRAROTOR.T_1C4E8E29>(), null, level, bundleFlag);
        }
        else if(level.PrototypeExists())
        {
            level.isStandalone = false;
            LoadLevelProject(level);
        }
        else
        {
            level.m_currentLoadState = T_BC4FDA9D.eLoadState.kLoaded;
            T_EF48DC26.WarningMsg("Game data not found for " + level.Name);
        }
    }

    /// <summary>
    /// Unloads the loc asset and then the level asset; null fields are skipped, so a partly loaded
    /// level can be passed.
    /// </summary>
    private static void UnloadLevelAssets( T_BC4FDA9D level )
    {
        if(level != null)
        {
            if(level.m_levelLocAsset != null)
            {
                T_317B260D.Singleton.Unload(level.m_levelLocAsset);
            }
            if(level.m_levelAsset != null)
            {
                T_317B260D.Singleton.Unload(level.m_levelAsset);
            }
        }
    }

    /// <summary>
    /// Set the clock, so it starts counting, and handle continous play mode settings.
    /// </summary>
    public void StartPlayingLevel()
    {
        T_A6E913D1.Instance.m_graphManager.m_continuousPlayMode = true;
        // As in CR_SwitchToLevel, the previous time is moved one frame back before switching to
        // Play, so the first update advances one frame.
        T_14474339.GetTimeline(null).SetPreviousTime(T_14474339.GetTimeline(null).CurrentTime - T_EBF865AC.FrameRateInv);
        T_14474339.UpdateTimelines(TimelineGamePlayState.Play, -1f, false);

        if (T_E8819104.Singleton != null)
        {
            ALRALIA.T_58A5E6E2 sequence = T_A6E913D1.Instance.m_graphManager.currentMode as ALRALIA.T_58A5E6E2;

            // Under a T_58A5E6E2 graph mode, sounds are placed relative to the sequence start: a
            // timeline at 12.5 with sequenceStartTime 10 puts them at 2.5. Any other mode puts
            // them at 0.
            float soundTime = (float)T_14474339.GetTimeline(null).CurrentTime;

            T_E8819104.Singleton.UnpauseAllSounds();

            if (sequence != null)
            {
                soundTime -= sequence.sequenceStartTime;

                T_E8819104.Singleton.SetTimeAllSounds(soundTime);
            }
            else
            {
                T_E8819104.Singleton.SetTimeAllSounds(0);
            }
        }
        
        T_38305457.LogPlayerEnteredGameWorld();
    }

    // Load

    private void LoadLevelBundles( string bundleName, string locBundleName, BRAROTOR.T_372799F9<BRAROTOR.T_1C4E8E29> project, BRAROTOR.T_1C4E8E29.ProjectLoadedCallback callback, T_BC4FDA9D level, bool bundleFlag = false )
    {
        // Reserves two parameter objects from the project param pool. The loc one gets a fresh
        // project container, and the level one carries the caller's container. Both hold the level
        // in m_param so the static callbacks can find it. The loc request is issued first; only
        // LevelBundleCallback marks the level kLoaded.
        T_E714B491.T_50967057 locParams = T_E714B491.Singleton.m_projectParamPool.ReserveObject().Value;
        locParams.m_callback = null;
        locParams.m_parent = null;
        locParams.m_project = new BRAROTOR.T_372799F9<BRAROTOR.T_1C4E8E29>();
        locParams.m_transform = null;
        locParams.m_param = level;

        T_317B260D.Singleton.LoadAsset(locBundleName, LevelLocCallback, locParams, false, bundleFlag, false);


        T_E714B491.T_50967057 levelParams = T_E714B491.Singleton.m_projectParamPool.ReserveObject().Value;
        levelParams.m_callback = null;
        levelParams.m_parent = null;
        levelParams.m_project = project;
        levelParams.m_transform = null;
        levelParams.m_param = level;

        T_317B260D.Singleton.LoadAsset(bundleName, LevelBundleCallback, levelParams, false, bundleFlag, true);
    }

    /// <summary>
    /// Stores the bundle asset and transform on the level taken from m_param and marks it kLoaded,
    /// which releases the wait in CR_SwitchToLevel. A null asset throws ArgumentNullException.
    /// </summary>
    private static bool LevelBundleCallback( T_299FBC5D asset, object param )
    {
        if(asset == null)
        {
            throw new System.ArgumentNullException( "asset is null" );
        }

        T_E714B491.T_50967057 callbackParams = param as T_E714B491.T_50967057;

        T_BC4FDA9D level = callbackParams.m_param as T_BC4FDA9D;
        if(level == null)
        {
            T_EF48DC26.ErrorMsg("Error in LevelManager.LevelBundleCallback - level not found from ProjectCallbackParams in bundle load callback");
        }

        level.m_levelAsset = asset;
        level.m_levelTransform = callbackParams.m_transform;

        level.m_currentLoadState = T_BC4FDA9D.eLoadState.kLoaded;
        return false;
    }

    /// <summary>
    /// Waits frame by frame for the preload to reach kLoaded, then frees its assets and clears it.
    /// The second null test is needed because CR_SwitchToLevel can clear _preloadLevel while this
    /// coroutine waits.
    /// </summary>
    private System.Collections.IEnumerator CR_UnloadLoadingLevel()
    {
        if(_preloadLevel != null)
        {
            while(_preloadLevel.m_currentLoadState != T_BC4FDA9D.eLoadState.kLoaded)
            {
                yield return null;
            }
        }

        if(_preloadLevel != null)
        {
            T_EF48DC26.Msg("Preload Loaded finished, now flushing memory");
            T_11E143C6.m_currentLoadedAsset = null;
            UnloadLevelAssets(_preloadLevel);
            _preloadLevel.Clear();
            _preloadLevel = null;
        }
        else
        {
            T_EF48DC26.ErrorMsg("Error in LevelManager.CR_UnloadLoadingLevel - m_preloadedLevel was null after waiting for it be finished loaded.");
        }
    }

    /// <summary>
    /// Reads the stManifest text asset from the level bundle and loads each named asset as protobuf
    /// (a name ending in pbl.bytes) or as JSON. Every result goes to m_maniEdos and is then sorted:
    /// non-project objects become separates, scene projects go to m_sceneProjects (with baked
    /// animation data when both baked assets exist), and other projects go to m_referencedProjects.
    /// Nothing happens when the level has no bundle asset.
    /// </summary>
    private System.Collections.IEnumerator CR_LevelInstantiate( T_BC4FDA9D level )
    {
        if(level.m_levelAsset != null)
        {
            ProfileUtil.StartProfile("CR_LevelInstantiate", true);

            T_11E143C6.m_currentLoadedAsset = level.m_levelAsset;

            TextAsset maniTA = level.m_levelAsset.m_assetBundle.LoadAsset("stManifest") as TextAsset;

            // Splitting on both characters with RemoveEmptyEntries handles both LF and CRLF
            // manifests: "a\r\nb" gives [a, b].
            string[] delims = { "\n", "\r" };
            string[] assets = maniTA.text.Split( delims, System.StringSplitOptions.RemoveEmptyEntries );

            level.m_maniEdos.Clear();
            List<T_C03E2C0> separates = new List<T_C03E2C0>();
            level.m_referencedProjects.Clear();
            T_E714B491.Singleton.InitAssetList();
            TimerObject to = default(TimerObject);
            to.Start();

            for(int assetIndex = 0; assetIndex < assets.Length; assetIndex++)
            {
                // Lines naming the manifest itself are skipped.
                if(assets[assetIndex].Contains("stManifest"))
                {
                    continue;
                }
                // Only the file name is kept, so "dir/x.json" is looked up as "x.json".
                string assetPath = System.IO.Path.GetFileName(assets[assetIndex]);

                // Snippit for dealing with protobuf assets
                // Format will be: $"{assetName}pbl.bytes"
                bool isProtoBuf = assetPath.EndsWith("pbl.bytes");
                TextAsset edoTA = level.m_levelAsset.m_assetBundle.LoadAsset(assetPath) as TextAsset;
                
                // A line whose asset is not a TextAsset in the bundle is skipped without a
                // message.
                if(edoTA != null)
                {
                    T_C03E2C0 edot = null;
                    if (isProtoBuf)
                    {
                        ProfileUtil.StartCumulativeProfile("PBDeserialize", "CR_LevelInstantiate", true);
                        edot = T_E1035FC4.DeserializeFromBytes(edoTA.bytes) as T_C03E2C0;
                        ProfileUtil.EndProfile("PBDeserialize");
                    }
                    else
                    {
                        ProfileUtil.StartCumulativeProfile("JsonDeserialize", "CR_LevelInstantiate", true);
                        edot = T_637DB83B.DeserializeJsonObject<T_C03E2C0>(edoTA.text);
                        ProfileUtil.EndProfile("JsonDeserialize");
                    }
                        
                    level.m_maniEdos.Add(edot);

                    BRAROTOR.T_1C4E8E29 edop = edot as BRAROTOR.T_1C4E8E29;
                    if(edop == null)
                    {
                        separates.Add(edot);
                    }
                    else if(edop is ALRALIA.T_8BE82202)
                    {
                        ALRALIA.T_8BE82202 sceneProject = edop as ALRALIA.T_8BE82202;
                        level.m_sceneProjects.Add(sceneProject);

                        // Bring in baked animation data if this scene project has it
                        TextAsset bakedSettingTA = level.m_levelAsset.m_assetBundle.LoadAsset(AnimationBaking.BundledBakedAnimData.GetBakedAnimationHeaderAssetName(edop.nodeName)) as TextAsset;
                        TextAsset bakedFrameDataTA = level.m_levelAsset.m_assetBundle.LoadAsset(AnimationBaking.BundledBakedAnimData.GetBakedAnimationAssetName(sceneProject.nodeName)) as TextAsset;
                        if(bakedSettingTA != null && bakedFrameDataTA != null)
                        {
                            sceneProject.m_bakedAnimDataProvider = AnimationBaking.BundledBakedAnimData.LoadFromBytes(bakedSettingTA.bytes, bakedFrameDataTA.bytes);
                            if(!sceneProject.m_bakedAnimDataProvider.Initialize(sceneProject))
                            {
                                sceneProject.m_bakedAnimDataProvider = null;
                                Debug.LogError("Error in LevelManager.CR_LevelInstantiate - unable to initialize baked anim data");
                            }
                        }
                    }
                    else
                    {
                        level.m_referencedProjects.Add(edop);
                    }

                    // Checked only after an asset has been parsed; once 0.3 s have passed since
                    // the timer started, the loop yields a frame, keeping each frame's parsing
                    // near that budget.
                    if(to.Elapsed(MaxLoadSecondsPerFrame))
                    {
                        to.Start();
                        yield return null;
                    }
                }
            }

            // Links are fixed up before PostLoad, which reads them (as ProjectManager.LoadProject does).
            T_FC8F80C9.FixupPointers();
            // Each separate is offered to the scene projects and then to the referenced projects.
            // The first project that accepts it consumes it, and the inner loops run backwards so
            // removing a matched entry does not skip the next one.
            for(int i = 0; i < level.m_sceneProjects.Count; i++)
            {
                for(int j = separates.Count - 1; j >= 0; j--)
                {
                    if(level.m_sceneProjects[i].ReplaceSeparate(separates[j], level.m_levelTransform))
                    {
                        separates.Remove(separates[j]);
                    }
                }

                level.m_sceneProjects[i].PostLoad(level.m_levelTransform);
                // Scene projects are registered by nodeName, and each receives GetAssetList() from
                // the list initialised before parsing.
                T_E714B491.Singleton.m_loadedProjects.Add(level.m_sceneProjects[i].nodeName, level.m_sceneProjects[i]);
                level.m_sceneProjects[i].m_referencedAssets = T_E714B491.Singleton.GetAssetList();
            }

            for(int i = 0; i < level.m_referencedProjects.Count; i++)
            {
                for(int j = separates.Count - 1; j >= 0; j--)
                {
                    if(level.m_referencedProjects[i].ReplaceSeparate(separates[j], level.m_levelTransform))
                    {
                        separates.Remove(separates[j]);
                    }
                }

                level.m_referencedProjects[i].PostLoad(level.m_levelTransform);

                T_E714B491.Singleton.m_loadedProjects.Add(level.m_referencedProjects[i].nodeName, level.m_referencedProjects[i]);
            }

            // Pointers left pending (to objects of the separates) are fixed up once more.
            T_FC8F80C9.FixupPointers();
            ProfileUtil.EndProfile("CR_LevelInstantiate");
        }
    }

    /// <summary>
    /// Stores the loc asset on the level and makes it the shared current asset. LoadLevelBundles
    /// passes a null m_callback, so the callback branch is not taken on that path. A null asset
    /// throws.
    /// </summary>
    private static bool LevelLocCallback( T_299FBC5D asset, object param )
    {
        if(asset == null)
        {
            throw new System.ArgumentNullException("asset is null");
        }

        T_E714B491.T_50967057 callbackParams = param as T_E714B491.T_50967057;

        T_BC4FDA9D level = callbackParams.m_param as T_BC4FDA9D;
        if(level == null)
        {
            T_EF48DC26.ErrorMsg("Error in LevelManager.LevelLocCallback - level not found from ProjectCallbackParams in loc bundle load callback");
        }
        level.m_levelLocAsset = asset;
        T_11E143C6.m_currentLoadedAsset = level.m_levelLocAsset;

        if(callbackParams != null && callbackParams.m_callback != null)
        {
            callbackParams.m_callback(null, level.m_maniEdos);
        }

        return false;
    }

    /// <summary>
    /// Loads the loc bundle contents only when a loc asset arrived, then fixes up pointers in
    /// either case.
    /// </summary>
    private System.Collections.IEnumerator CR_LevelLocLoad( T_BC4FDA9D level )
    {
        if(level.m_levelLocAsset != null)
        {
            yield return T_A6E913D1.Instance.StartCoroutine(T_317B260D.Singleton.LoadBundleContentsAsync(level.m_levelLocAsset, level.m_levelLocAsset.m_bundleName));
        }

        T_FC8F80C9.FixupPointers();
    }

    public string MenuScene
    {
        get { return _menuLevel != null ? _menuLevel.sceneName : string.Empty; }
    }

    /// <summary>
    /// Reloads only when the data differs. The old menu scene is unloaded first, and null data
    /// unloads it without loading a replacement.
    /// </summary>
    public void LoadMenuLevel( _1C948E24B.T_224FE4D7 menuLevelData )
    {
        if(_menuLevelData != menuLevelData)
        {
            if(_menuLevel != null)
            {
                _menuLevel.UnloadScene();
            }
            _menuLevelData = menuLevelData;
            if(_menuLevelData != null)
            {
                LoadMenuBundle();
            }
        }
    }

    public void ShowMenuLevel( bool show )
    {
        if(_menuLevel != null)
        {
            _menuLevel.Show(show);
        }
    }

    /// <summary>
    /// Replaces _menuLevel with a new instance whose bundle name is the data's nodeName plus
    /// BUNDLE_POSTFIX; that instance's MenuBundleLoaded finishes the setup when the bundle arrives.
    /// </summary>
    private void LoadMenuBundle()
    {
        _menuLevel = new MenuLevel();
        _menuLevel.bundleObject = new AssetBundleLoadRequest();
        _menuLevel.bundleObject.bundleName = _menuLevelData.nodeName + T_317B260D.BUNDLE_POSTFIX;
        T_77F956D6.LoadBundle(_menuLevel.bundleObject.bundleName, _menuLevel.MenuBundleLoaded, null, false);
    }

    /// <summary>
    /// Passes the level as the callback parameter, so StandaloneBundleLoaded can mark it kLoaded.
    /// </summary>
    private void LoadLevelProject( T_BC4FDA9D level )
    {
        BRAROTOR.T_372799F9<BRAROTOR.T_1C4E8E29> project = new BRAROTOR.T_372799F9<BRAROTOR.T_1C4E8E29>();
        T_E714B491.LoadProject(level.ProjectFilename, StandaloneBundleLoaded, ref project, null, level, level.fullyPathed);
    }

    /// <summary>
    /// Adds the loaded project as a scene project and each non-null referenced pointer as a
    /// referenced project, then marks the level kLoaded. If param is not a level, only an error is
    /// logged and the state stays kLoading.
    /// </summary>
    private void StandaloneBundleLoaded( BRAROTOR.T_1C4E8E29 project, object param )
    {
        ALRALIA.T_8BE82202 sceneProject = project as ALRALIA.T_8BE82202;
        T_BC4FDA9D level = param as T_BC4FDA9D;
        if(level == null)
        {
            T_EF48DC26.ErrorMsg("Error in LevelManager.StandaloneBundleLoaded - level not found from param in bundle load callback");
        }
        else
        {
            level.m_sceneProjects.Add(sceneProject);
            for(int i = 0; i < sceneProject.m_referencedProjectObjects.Count; i++)
            {
                BRAROTOR.T_1C4E8E29 referenced = sceneProject.m_referencedProjectObjects[i].m_ptr;
                if(referenced != null)
                {
                    level.m_referencedProjects.Add(referenced);
                }
            }
            level.m_currentLoadState = T_BC4FDA9D.eLoadState.kLoaded;
        }
    }

    /// <summary>
    /// Scratch lists reused across loads; the two state lists are index-matched to the qualifying
    /// nodes in _graphNodes.
    /// </summary>
    private readonly List<bool>                                  _savedActiveStates      = new List<bool>();
    private readonly List<bool>                                  _savedControllerStates      = new List<bool>();
    private readonly List<BRAROTOR.T_4B84CB26> _graphNodes = new List<BRAROTOR.T_4B84CB26>();
}
