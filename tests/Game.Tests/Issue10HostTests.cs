using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>Free roam reached from the start as the player does (issue 10), through the host's commands.</summary>
    public class Issue10HostTests : EngineTest
    {
        private const string Root = "UIRoot(Clone)/Camera/";
        private const string Journal = Root + "JournalWindow/";

        public Issue10HostTests()
        {
            // A fresh program: no project loaded, no hot spot in range, the splash and the save headers not set up.
            ProjectManager.Singleton.m_loadedProjects.Clear();
            T_F8FE3E1C.s_currentTriggers.Clear();
            typeof(T_EDB11480).GetField("s_currentAlpha", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, 0f);
            T_BF041472.s_savesSetup = T_BF041472.eSaveSetupState.kUnInitialized;
        }

        public override void Dispose()
        {
            BRAROTOR.DataObjectRegistry.Clear();
            CheckpointEventLog.OnLevelUnload(); // the level's logged events go with it
            base.Dispose();
        }

        private static bool Shown(string path) => GameObject.Find(path) != null;

        private static string Text(string path) => GameObject.Find(path).GetComponent<UILabel>().text;

        /// <summary>What `show` prints: the screen.</summary>
        private string Screen()
        {
            Log.GetStringBuilder().Clear();
            Program.Run("show");
            return Log.ToString();
        }

        [Fact]
        public void CollectorModeOnTheEpisodesSecondSceneLoadsFreeRoamWhereTheJournalKeyAndAHotspotsVerbWork()
        {
            Program.BuildFirstScene();
            Program.Run("frames 1400");
            Program.Run("click " + Root + "MainMenuWindow/Title/Continue");
            Program.Run("frames 60");
            Program.Run("click " + Root + "MainMenuWindow/MainMenu/Buttons/Play");
            Program.Run("click " + Root + "SceneSelectionWindow/EpisodeSelect/Buttons/CollectorMode");
            Program.Run("click " + Root + "SceneSelectionWindow/SceneSelect/Slider/Grid/Scene02");
            Program.Run("click " + Root + "ModalPopup/Message/Buttons/Button1");
            Program.Run("frames 200");
            GameManager game = GameManager.Instance;
            Assert.Equal("E1_FreeRoam", game.m_levelManager.CurrentLoadedLevel.Name);
            Assert.Equal(eGameMode.kFreeRoam, game.m_gameModeManager.CurrentMode);
            Assert.Equal("Roam", game.m_graphManager.CurrentGraphNode.nodeName);

            // The journal key opens the diary on its one unlocked page; the tab keys go round the tabs to the phone.
            Program.Run("key Tab");
            Assert.Equal("Page 1/1", Text(Journal + "Diary/PageNum"));
            Program.Run("key RightArrow");
            Assert.Equal("Page 1/1", Text(Journal + "Diary/PageNum"));
            Program.Run("key Keypad4");
            Assert.True(Shown(Journal + "People/Selection"));
            Program.Run("key Keypad4");
            Assert.False(Shown(Journal + "Graffiti/Page/E1_Graffiti1")); // none found yet
            Program.Run("key Keypad4");
            Assert.True(Shown(Journal + "Locations/Selection/Street/Locked"));
            Program.Run("key Keypad4");
            Assert.True(Shown(Journal + "SMS/Specific"));
            Program.Run("key Escape"); // back to the contacts: none has a message yet
            Assert.DoesNotContain(GameObject.Find(Journal + "SMS/Selection/Grid").GetComponentsInChildren<T_EF99895D>(), c => c.gameObject.activeSelf);
            Program.Run("key Tab"); // the journal key closes it again, and opens nothing else
            Assert.False(WindowManager.Singleton.IsWindowOpen("JournalWindow"));
            Assert.False(WindowManager.Singleton.IsWindowOpen("PauseWindow"));

            // Nothing moves the character from input: it is put inside the door's trigger.
            game.m_mainCharacter.transform.position = new Vector3(0, 0, 2.5f);
            Program.Run("frames 2");
            string screen = Screen();
            Assert.Contains("Name [UILabel, Jitter] \"Door\"", screen);
            Assert.Contains("Label [UILabel] \"Open\"", screen);
            Program.Run("key A");
            Program.Run("frames 120");
            Assert.Equal("EndOpen", game.m_graphManager.CurrentGraphNode.nodeName);
        }
    }
}
