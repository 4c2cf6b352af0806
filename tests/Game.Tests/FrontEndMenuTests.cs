/*
 * Plays the front end through Program.Run clicks and keys on scene paths, then checks windows,
 * game modes, loaded levels, checkpoints and the save state. The helpers chain: ToMainMenu resets
 * the statics and reaches the main menu, and ToEpisodes and ToPauseMenu build on it.
 * SceneCheckpoint writes a checkpoint into the current model as the story would. Shown uses
 * GameObject.Find, which sees only active objects, so false means hidden or absent alike. Frames
 * advances the engine wherever a step needs time, such as a level load.
 */
using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>The front end past the title: episode and scene selection, save slots, pause, credits.</summary>
    public class FrontEndMenuTests : EngineTest
    {
        private const string Root = "UIRoot(Clone)/Camera/";
        private const string Episodes = Root + "SceneSelectionWindow/";

        /// <summary>A fresh program: the splash's alpha and the save headers' setup are statics, once a run.</summary>
        private static void FreshStatics()
        {
            // The field is private, so reflection sets it. Doing this before BuildFirstScene makes
            // the first scene start from zero rather than from a value an earlier test in the same
            // process left.
            typeof(T_EDB11480).GetField("s_currentAlpha", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, 0f);
            T_BF041472.s_savesSetup = T_BF041472.eSaveSetupState.kUnInitialized;
        }

        /// <summary>From the start through the splashes to the title, then Continue into the main menu.</summary>
        private static GameManager ToMainMenu()
        {
            FreshStatics();
            Program.BuildFirstScene();
            Frames(1400);
            Program.Run("click " + Root + "MainMenuWindow/Title/Continue");
            Frames(60);
            return GameManager.Instance;
        }

        private static bool Shown(string path) => GameObject.Find(path) != null;

        private const string Pause = Root + "PauseWindow/";
        /// <summary>
        /// Button1 confirms and Button2 cancels, as the tests below use them: Button1 leaves for
        /// the main menu, quits or restarts, and Button2 keeps the game as it was.
        /// </summary>
        private const string Confirm = Root + "ModalPopup/Message/Buttons/Button1";
        private const string Cancel = Root + "ModalPopup/Message/Buttons/Button2";

        /// <summary>Play, then Start on the first episode, then in free roam with the pause menu open.</summary>
        private static GameManager ToPauseMenu()
        {
            GameManager game = ToMainMenu();
            Program.Run("click " + Root + "MainMenuWindow/MainMenu/Buttons/Play");
            Frames(2);
            Program.Run("click " + Episodes + "EpisodeSelect/Buttons/Start");
            Frames(120);
            // The mode is set directly instead of being played to. Escape then opens the pause
            // window from free roam, and the pause test expects free roam back after Cancel.
            game.m_gameModeManager.SetMode(eGameMode.kFreeRoam);
            Program.Run("key Escape");
            Frames(2);
            Assert.True(WindowManager.Singleton.IsWindowOpen("PauseWindow"));
            return game;
        }

        [Fact]
        public void PlayOpensTheEpisodeWindowWhoseStartLoadsTheEpisodesFirstLevel()
        {
            GameManager game = ToMainMenu();
            Program.Run("click " + Root + "MainMenuWindow/MainMenu/Buttons/Play");
            Frames(2);
            Assert.True(WindowManager.Singleton.IsWindowOpen("SceneSelectionWindow"));
            Assert.Equal("E1", game.m_gameDataManager.currentEpisode.nodeName);
            Assert.True(Shown(Episodes + "EpisodeSelect/Buttons/Start"));
            // With no checkpoint yet, the episode offers Start and not Continue.
            Assert.False(Shown(Episodes + "EpisodeSelect/Buttons/Continue"));
            Program.Run("click " + Episodes + "EpisodeSelect/Buttons/Start");
            Frames(120);
            Assert.False(WindowManager.Singleton.IsWindowOpen("SceneSelectionWindow"));
            Assert.Equal("E1_Story", game.m_levelManager.CurrentLoadedLevel.Name);
            // A false LoadInProgress shows that the 120 frames let the load finish, not merely
            // begin.
            Assert.False(game.m_levelManager.LoadInProgress);
        }
    
        [Fact]
        public void ThePauseMenuShowsHowToPlayAndLeavesForTheMainMenuOnlyAfterItsConfirmPopup()
        {
            GameManager game = ToPauseMenu();
            Program.Run("click " + Pause + "Options/Option2");
            Frames(1);
            Assert.True(Shown(Root + "HowToPlayWindow/Pages/Page0"));
            Program.Run("click " + Root + "HowToPlayWindow/Options/Previous");
            // Previous on the first page goes round to Page2, so the how-to-play pages wrap
            // backwards.
            Assert.True(Shown(Root + "HowToPlayWindow/Pages/Page2"));
            Program.Run("click " + Root + "HowToPlayWindow/Options/Back");
            Frames(1);
            Assert.False(WindowManager.Singleton.IsWindowOpen("HowToPlayWindow"));

            Program.Run("click " + Pause + "Buttons/MainMenu");
            Frames(1);
            Program.Run("click " + Cancel);
            Frames(1);
            // Cancel leaves both the mode and the loaded level untouched; only Confirm below
            // unloads the level and returns to the main menu.
            Assert.Equal(eGameMode.kFreeRoam, game.m_gameModeManager.CurrentMode);
            Assert.NotNull(game.m_levelManager.CurrentLoadedLevel);

            Program.Run("click " + Pause + "Buttons/MainMenu");
            Frames(1);
            Program.Run("click " + Confirm);
            Frames(5);
            Assert.Equal(eGameMode.kMainMenu, game.m_gameModeManager.CurrentMode);
            Assert.Null(game.m_levelManager.CurrentLoadedLevel);
            Assert.True(WindowManager.Singleton.IsWindowOpen("MainMenuWindow"));
        }

        [Fact]
        public void WhileASaveRunsThePauseMenuIgnoresReloadAndExitThenExitQuitsAfterItsPopupAndReloadReloadsTheLevel()
        {
            GameManager game = ToPauseMenu();
            Program.Run("click " + Pause + "Buttons/Resume");
            Frames(1);
            // The save is still running during the following clicks; only after Frames(5) does
            // IsProcessingSaveOperation report it finished.
            Assert.True(game.m_saveManager.SaveToSlot(0));
            Program.Run("key Escape");
            // The Exit label at half alpha marks the buttons as unavailable during the save.
            // Clicks on them then neither start a load nor raise the confirm popup.
            Assert.Equal(0.5f, GameObject.Find(Pause + "Buttons/ExitGame/Label").GetComponent<UILabel>().alpha);
            Program.Run("click " + Pause + "Buttons/ExitGame");
            Program.Run("click " + Pause + "Buttons/Reload");
            Assert.False(game.m_levelManager.LoadInProgress);
            Assert.False(Shown(Confirm));

            Frames(5);
            Assert.False(game.m_saveManager.IsProcessingSaveOperation());
            Program.Run("click " + Pause + "Buttons/ExitGame");
            Frames(1);
            // Exit asks first: QuitRequested stays false until Confirm.
            Assert.False(Engine.QuitRequested);
            Program.Run("click " + Confirm);
            Assert.True(Engine.QuitRequested);
            // Reload needs no popup: a single click starts the load.
            Program.Run("click " + Pause + "Buttons/Reload");
            Assert.True(game.m_levelManager.LoadInProgress);
        }
    
        /// <summary>The main menu's Play: the episode window on the first unfinished episode.</summary>
        private static GameManager ToEpisodes()
        {
            GameManager game = ToMainMenu();
            Program.Run("click " + Root + "MainMenuWindow/MainMenu/Buttons/Play");
            Frames(1);
            return game;
        }

        /// <summary>Records a scene checkpoint in the episode's first scene, as the story does on reaching one.</summary>
        private static void SceneCheckpoint(GameManager game, int episode, string name)
        {
            // The current episode and scene are set before the checkpoint call, so the checkpoint
            // is taken with that episode and its levels[0] current. They stay changed afterwards;
            // for example, SceneCheckpoint(game, 1, "E2_S01_A") leaves E2 as currentEpisode.
            game.m_gameDataManager.currentEpisode = game.m_gameDataManager.episodes[episode];
            game.m_gameDataManager.currentScene = game.m_gameDataManager.episodes[episode].levels[0];
            game.m_gameStateManager.GetCurrentModel().SceneCheckpointCurrentModel(name, name, true);
        }

        /// <summary>
        /// Returns the shown buttons in this fixed order, so the asserts compare against the order
        /// written here, not the layout on screen.
        /// </summary>
        private static string[] Buttons() => new[] { "Continue", "CollectorMode", "Start", "Restart", "Download", "PurchaseSeason" }
            .Where(b => Shown(Episodes + "EpisodeSelect/Buttons/" + b)).ToArray();

        [Fact]
        public void AnEpisodesButtonsFollowItsPlayStateAndWhetherItsContentIsOwnedAndBackReturnsToTheMainMenu()
        {
            GameManager game = ToEpisodes();
            Assert.Equal(new[] { "CollectorMode", "Start" }, Buttons());
            SceneCheckpoint(game, 0, "E1_S01_A");
            // Clicking Episode1 again makes the window show the buttons for the checkpoint that
            // was just written: Continue and Restart take Start's place.
            Program.Run("click " + Episodes + "EpisodeSelect/Episodes/Episode1");
            Assert.Equal(new[] { "Continue", "CollectorMode", "Restart" }, Buttons());
            Program.Run("click " + Episodes + "EpisodeSelect/Episodes/Episode2");
            Assert.Equal("E2", game.m_gameDataManager.currentEpisode.nodeName);
            // E2's content is not owned here, so Download shows where Start would be.
            Assert.Equal(new[] { "CollectorMode", "Download" }, Buttons());
            Program.Run("click " + Episodes + "Options/Back");
            Assert.False(WindowManager.Singleton.IsWindowOpen("SceneSelectionWindow"));
            Assert.True(Shown(Root + "MainMenuWindow/MainMenu/Buttons/Play"));
        }

        [Fact]
        public void RestartingAnEpisodeAfterItsPopupClearsItsAndLaterEpisodesCheckpointsAndStartsIt()
        {
            GameManager game = ToEpisodes();
            GameStateModel model = game.m_gameStateManager.GetCurrentModel();
            // Order matters here. E2's checkpoint is written first and E1's last, which leaves E1
            // current. Restarting E1 must then clear the later E2 checkpoint as well.
            SceneCheckpoint(game, 1, "E2_S01_A");
            SceneCheckpoint(game, 0, "E1_S01_A");
            Program.Run("click " + Episodes + "EpisodeSelect/Episodes/Episode1");
            Program.Run("click " + Episodes + "EpisodeSelect/Buttons/Restart");
            Program.Run("click " + Episodes + "RestartSlots/Slot1");
            Program.Run("click " + Cancel);
            Assert.True(model.HasCheckpoint("E1_S01_A"));
            Program.Run("click " + Episodes + "EpisodeSelect/Buttons/Restart");
            Program.Run("click " + Episodes + "RestartSlots/Slot1");
            Program.Run("click " + Confirm);
            // The model is fetched again after Confirm, so the asserts read whatever model is
            // current after the restart, not only the one fetched above.
            model = game.m_gameStateManager.GetCurrentModel();
            Assert.False(model.HasCheckpoint("E1_S01_A"));
            Assert.False(model.HasCheckpoint("E2_S01_A"));
            Assert.False(model.HasCurrentCheckpoint());
            Frames(120);
            Assert.Equal("E1_Story", game.m_levelManager.CurrentLoadedLevel.Name);
        }

        [Fact]
        public void CollectorModeReplaysAChosenSceneAfterItsPopup()
        {
            GameManager game = ToEpisodes();
            Program.Run("click " + Episodes + "EpisodeSelect/Buttons/CollectorMode");
            string card = Episodes + "SceneSelect/Slider/Grid/Scene00";
            // Scene00 is the first scene card, and its data names E1_Story, the level the replay
            // then loads.
            Assert.Equal("E1_Story", GameObject.Find(card).GetComponent<T_B7D5E671>().CurrentData.loadLevel.Name);
            Program.Run("click " + card);
            Program.Run("click " + Confirm);
            Frames(120);
            // collectableMode shows the level was entered through collector mode and not through
            // Start.
            Assert.True(game.m_gameModeManager.collectableMode);
            Assert.Equal("E1_Story", game.m_levelManager.CurrentLoadedLevel.Name);
        }

        [Fact]
        public void QuitOnTheMainMenuEndsTheProgramOnceItsPopupIsConfirmed()
        {
            ToMainMenu();
            Program.Run("click " + Root + "MainMenuWindow/MainMenu/Buttons/Exit");
            Assert.False(Engine.QuitRequested);
            Program.Run("click " + Confirm);
            Assert.True(Engine.QuitRequested);
        }
    
        [Fact]
        public void WithTheDebugKeysTheQuoteKeyOpensThePlaybackWindowWhichShowsTheVersionWhileHeld()
        {
            GameManager game = ToMainMenu();
            game.SetupDebugUI();
            Input.Press(KeyCode.Quote);
            Frames(1);
            var playback = WindowManager.Singleton.GetWindow<T_17C5D012>("PlaybackWindow");
            Assert.True(WindowManager.Singleton.IsWindowOpen(playback));
            Frames(1);
            Input.Press(KeyCode.Quote);
            Frames(1);
            // The version text appears on the frame after the second press and is empty again one
            // frame later, which is how "while held" plays out for a single press.
            Assert.Equal(GameManager.GAME_VERSION, playback.m_versionNumber.text);
            Frames(1);
            Assert.Equal(string.Empty, playback.m_versionNumber.text);
        }
    
        [Fact]
        public void ExtrasPlaysTheTrailerThenGivesItsButtonsBackAndContinuesToTheEpisodes()
        {
            ToMainMenu();
            const string Extras = Root + "ExtrasWindow/Buttons/";
            Program.Run("click " + Root + "MainMenuWindow/MainMenu/Buttons/Extras");
            Program.Run("click " + Extras + "Trailer");
            Assert.True(WindowManager.Singleton.IsWindowOpen("MovieWindow"));
            // While the movie plays, the Extras buttons are hidden. The 130 frames let the trailer
            // end and its window close, after which Continue can be clicked.
            Assert.False(Shown(Extras + "Trailer"));
            Frames(130);
            Assert.False(WindowManager.Singleton.IsWindowOpen("MovieWindow"));
            Program.Run("click " + Extras + "Continue");
            Assert.True(WindowManager.Singleton.IsWindowOpen("SceneSelectionWindow"));
            Assert.False(WindowManager.Singleton.IsWindowOpen("ExtrasWindow"));
        }
    
        [Fact]
        public void ACheckpointReachedWhileASaveRunsDoesNotSpoilThatSavesHeader()
        {
            GameManager game = ToEpisodes();
            // The save starts first, and then a checkpoint lands while it runs. The log must show
            // no write failure, and the checkpoint must still be recorded.
            Assert.True(game.m_saveManager.SaveToSlot(0));
            SceneCheckpoint(game, 0, "E1_S01_A");
            Frames(3);
            Assert.DoesNotContain("could not write", Log.ToString());
            Assert.True(game.m_gameStateManager.GetCurrentModel().HasCheckpoint("E1_S01_A"));
        }
    }
}
