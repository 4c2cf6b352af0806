/// <summary>
/// The central manager's ways out of play that the menus take: reloading the last checkpoint (the
/// pause menu's reload) and returning to the main menu, optionally straight into one of its menus
/// (the end-of-episode screen and the jukebox).
/// </summary>
public partial class GameManager
{
    /// <summary>
    /// Reloads the current level from the last checkpoint: the game state goes back to the
    /// checkpoint, then the level loads again. While it loads, m_RestartingFromCheckpoint tells the
    /// scene's objects that they are being restarted; it is cleared once the level is up.
    /// </summary>
    public void Restart()
    {
        if (m_levelManager.CurrentLoadedLevel == null || m_levelManager.LoadInProgress)
        {
            return;
        }
        m_RestartingFromCheckpoint = true;
        m_gameStateManager.LoadLastCheckpoint();
        m_levelManager.SwitchToLevel(m_levelManager.CurrentLoadedLevel, true, () => m_RestartingFromCheckpoint = false);
    }

    /// <summary>
    /// Leaves play for the main menu: the jukebox and collector modes end, the level is unloaded
    /// (when unloadLevel is set) and the game goes into main-menu mode, which opens the main menu;
    /// then the chosen menu opens over it: the episode select, the current episode's scene select,
    /// or the jukebox's playlist.
    /// </summary>
    public void ReturnToSpecificMenu(eReturnToMenuOptions option, bool unloadLevel)
    {
        if (m_gameModeManager.zenJukeboxMode)
        {
            m_zenJukebox.Stop();
        }
        m_gameModeManager.zenJukeboxMode = false;
        m_gameModeManager.collectableMode = false;

        if (unloadLevel)
        {
            m_levelManager.UnloadCurrentLevel(true);
        }
        if (m_gameModeManager.CurrentMode != eGameMode.kMainMenu)
        {
            m_gameModeManager.SetMode(eGameMode.kMainMenu);
        }

        switch (option)
        {
            case eReturnToMenuOptions.kEpisodeSelect:
                WindowManager.Singleton.OpenWindow("SceneSelectionWindow", false);
                break;
            case eReturnToMenuOptions.kSceneSelect:
                WindowManager.Singleton.OpenWindow("SceneSelectionWindow", false);
                WindowManager.Singleton.GetWindow<SceneSelectionWindow>("SceneSelectionWindow").OpenSceneSelect();
                break;
            case eReturnToMenuOptions.kZenJukebox:
                // Still open from before the zen level: closed and opened again, its playlist shown anew.
                WindowManager.Singleton.CloseWindow("JukeboxWindow");
                WindowManager.Singleton.OpenWindow("JukeboxWindow", false);
                break;
        }
    }
}
