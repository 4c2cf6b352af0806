/*
 * Checks the game data records, the switch into a level and the handling of downloadable packages,
 * each test starting the game through the Start helper. Start builds the first scene, lets a few
 * frames run, then calls SaveDataLoaded itself, so the data manager goes on as if the save system
 * had reported the state loaded. The data test reads the record lists that follow and swaps
 * outfits. The level tests drive the level manager's switch, then read its state, the window
 * manager and the timeline after fixed numbers of frames.
 */
using System.Linq;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Game.Tests
{
    /// <summary>Levels, asset bundles, game data and downloadable content.</summary>
    public class LevelsAndPackagesTests : EngineTest
    {
        /// <summary>The start, then the save system's word that the game state is loaded (the title screen gives it).</summary>
        private static GameManager Start()
        {
            Program.BuildFirstScene();
            Frames(5);
            // The frames before this call let the first scene create the GameManager instance used
            // here, and the two frames after it let the loaded state take effect before any test
            // reads the data.
            GameManager.Instance.m_gameDataManager.SaveDataLoaded();
            Frames(2);
            return GameManager.Instance;
        }

        [Fact]
        public void GameDataListsItsRecordsAndSwapsOutfits()
        {
            GameDataManager data = Start().m_gameDataManager;
            Assert.Equal(new[] { "E1", "E2" }, data.episodes.ConvertAll(e => e.nodeName));
            Assert.Equal(2, data.outfits.Count);
            Assert.Equal(new[] { "First Song", "Second Song" }, data.songs.ConvertAll(s => s.songName));
            Assert.Equal(new[] { "ACH_FIRST_LEVEL", "ACH_TALKATIVE" }, data.achievements.Select(a => a.idKey));
            Assert.True(data.HasOutfit(0));
            Assert.False(data.HasOutfit(1));
            // Outfit 1 counts as owned only once this value is set in the current game state
            // model, so HasOutfit reads the game state and not a fixed list.
            GameManager.Instance.m_gameStateManager.GetCurrentModel().SetValue("E1_DoorOpened", 1);
            Assert.True(data.HasOutfit(1));
            // Swapping changes both the current outfit ID and the instantiated character asset,
            // whose name shows that the second outfit was loaded.
            data.SwapOutfits(1);
            Assert.Equal(1, data.GetCurrentOutfitID());
            Assert.Equal("chloe_outfit2", data.currentCharacterAsset.instantiated.name);
        }

        [Fact]
        public void SwitchingToALevelLoadsItsBundleAndProjectsAndStartsPlay()
        {
            GameManager game = Start();
            Assert.Equal("E1_Menu", game.m_levelManager.MenuScene);
            Assert.Equal("E1_Menu", SceneManager.GetActiveScene().name);
            T_BC4FDA9D level = game.m_gameDataManager.GetLevel("E1_Level1");
            game.m_levelManager.SwitchToLevel(level);
            // One frame is enough for the loading window to open, and the next 120 give the load
            // time to finish and close it.
            Frames(1);
            Assert.True(WindowManager.Singleton.IsWindowOpen("LoadingWindow"));
            Frames(120);
            Assert.False(game.m_levelManager.LoadInProgress);
            Assert.False(WindowManager.Singleton.IsWindowOpen("LoadingWindow"));
            Assert.Same(level, game.m_levelManager.CurrentLoadedLevel);
            Assert.Equal("E1_Level1", game.m_levelManager.GetFirstLoadedScene().nodeName);
            // The level has exactly one referenced project. Its first child must be the same
            // object that a look-at event in the level's first scene project points to, so
            // references between projects are resolved by the load.
            BRAROTOR.T_1C4E8E29 props = Assert.Single(level.m_referencedProjects);
            var look = (ALRALIA.T_2AFDDAA6)((BRAROTOR.T_4B84CB26)level.m_sceneProjects[0].m_children[0]).eventTracks[0];
            Assert.Same(props.m_children[0], look.lookAtObject);
            Assert.Equal(TimelineGamePlayState.Play, TimelineManager.GetTimeline(null).PlayState);
        }

        [Fact]
        public void AnInstalledPackageIsFoundButItsUnownedEpisodeCannotBePlayed()
        {
            GameManager game = Start();
            DLCManager dlc = game.m_dlcManager;
            // The second episode's first level comes from a package. Its bundle name is registered
            // and mounts with an empty result, but its content is unpurchased, so CanLoad is
            // false.
            T_BC4FDA9D level = game.m_gameDataManager.episodes[1].levels[0].loadLevel;
            Assert.True(dlc.ValidateRegisteredName(level.BundleFilename));
            Assert.Equal(string.Empty, dlc.MountPackageFromName(level.BundleFilename));
            Assert.Equal(DLCManager.ContentState.Unpurchased, dlc.CheckStateOfContent("700002"));
            Assert.False(level.CanLoad());
            // Opening the store page goes through the Steam overlay, and the app ID the overlay
            // was asked to show is read back here.
            dlc.ShowStorePageForContent("700002");
            Assert.Equal(700002u, Steamworks.SteamFriends.OverlayStorePage.Value.m_AppId);
        }

        [Fact]
        public void SwitchingToALevelWithNoDataReportsItAndEndsTheLoad()
        {
            GameManager game = Start();
            // This level is built by hand and has no matching game data. Switching to it logs the
            // missing data and leaves no load in progress.
            var missing = new T_BC4FDA9D { Name = "Nowhere", BundleFilename = "nowhere.unity3d" };
            Assert.False(missing.CanLoad());
            game.m_levelManager.SwitchToLevel(missing);
            Frames(10);
            Assert.Contains("Game data not found for Nowhere", Log.ToString());
            Assert.False(game.m_levelManager.LoadInProgress);
        }
    }
}
