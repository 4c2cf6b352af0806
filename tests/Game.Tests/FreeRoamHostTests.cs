using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>Free roam reached from the start as the player does, through the host's commands: the
    /// journal and a hotspot's verb, and the door's verbs whose sequences give and take, text, unlock a diary page
    /// and posters and set a graffiti.</summary>
    public class FreeRoamHostTests : LevelTest
    {
        private const string Root = "UIRoot(Clone)/Camera/";
        private const string Journal = Root + "JournalWindow/";

        private static bool Shown(string path) => GameObject.Find(path) != null;

        private static string Text(string path) => GameObject.Find(path).GetComponent<UILabel>().text;

        /// <summary>What `show` prints: the screen.</summary>
        private string Screen()
        {
            Log.GetStringBuilder().Clear();
            Program.Run("show");
            return Log.ToString();
        }

        /// <summary>From the start through the title, Play and collector mode into the episode's free-roam scene.</summary>
        internal static void ToFreeRoam()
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
        }

        [Fact]
        public void CollectorModeOnTheEpisodesSecondSceneLoadsFreeRoamWhereTheJournalKeyAndAHotspotsVerbWork()
        {
            ToFreeRoam();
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

        [Fact]
        public void KnockingAtTheDoorGivesThePhotoTextsUnlocksAPageAndPostersAndSetsAGraffitiAndSlippingThePhotoTakesIt()
        {
            ToFreeRoam();
            GameManager game = GameManager.Instance;
            string screen = Screen(); // the level starts the character at the door: its name and verbs show
            Assert.Contains("Name [UILabel, Jitter] \"Door\"", screen);
            Assert.Contains("Label [UILabel] \"Knock\"", screen);
            Assert.Contains("Label [UILabel] \"Slip the photo under\"", screen);
            Assert.False(Shown(Root + "InventoryWindow"));

            // Knocking plays the door's sequence, whose command events give Chloe the photo, unlock a diary page
            // and two posters, set the wall's graffiti and send Max's message; its end marker returns to free roam.
            Program.Run("key D");
            Program.Run("frames 240"); // the level's timeline goes on past the slip's take: it waits for its verb
            Assert.Equal("Roam", game.m_graphManager.CurrentGraphNode.nodeName);
            Assert.Equal("photo", GameObject.Find(Root + "InventoryWindow/Grid/Slot0").GetComponent<UITexture>().mainTexture.name);
            Assert.True(Shown(Root + "FreeRoamWindow/SMSNotification"));
            Assert.Equal("Max", Text(Root + "FreeRoamWindow/SMSNotification/Sender"));
            Assert.Equal("E1_Graffiti1_Skull", GameObject.Find("GraffitiWall").GetComponent<MeshRenderer>().sharedMaterial.name);
            Assert.True(Shown(Root + "FreeRoamWindow/GraffitiNotification"));

            // The journal key opens the phone on Max's message, which is typed in, then the reply.
            Program.Run("key Tab");
            Assert.False(Shown(Root + "FreeRoamWindow/SMSNotification"));
            Assert.Equal(new[] { "Are you home?" }, Messages());
            Program.Run("frames 160");
            Assert.Equal(new[] { "Are you home?", "Almost." }, Messages());
            Program.Run("key Keypad4"); // the diary has the unlocked page
            Assert.Equal("Page 1/2", Text(Journal + "Diary/PageNum"));
            Program.Run("key RightArrow");
            Assert.Equal("Page 2/2", Text(Journal + "Diary/PageNum"));
            Program.Run("key Keypad4");
            Program.Run("key Keypad4"); // the graffiti found
            Assert.True(Shown(Journal + "Graffiti/Page/E1_Graffiti1"));
            Program.Run("key Keypad4"); // the street is unlocked and pages through its posters
            Assert.False(Shown(Journal + "Locations/Selection/Street/Locked"));
            Program.Run("key Return");
            Assert.Equal("poster_missing", Poster());
            Program.Run("key Return"); // read it
            Assert.Equal("Missing: have you seen this girl?", Text(Journal + "Locations/Specific/Read/Text"));
            Program.Run("key Escape");
            Program.Run("key RightArrow");
            Assert.Equal("poster_band", Poster());
            Program.Run("key Return");
            Assert.Equal("Live tonight at the old mill.", Text(Journal + "Locations/Specific/Read/Text"));
            Program.Run("key Escape");
            Program.Run("key Escape");
            Program.Run("key Tab");
            Assert.False(WindowManager.Singleton.IsWindowOpen("JournalWindow"));

            // Slipping the photo under the door plays the other sequence, whose command event takes it.
            Program.Run("key S");
            Program.Run("frames 120");
            Assert.Equal("Roam", game.m_graphManager.CurrentGraphNode.nodeName);
            Assert.False(Shown(Root + "InventoryWindow"));
        }

        [Fact]
        public void TheDataScriptCommandRevealsItsSMSOnceAndRaisesNoBannerWhenAskedToHideIt()
        {
            Program.BuildFirstScene();
            Program.Run("frames 2");
            GameManager game = GameManager.Instance;
            game.m_levelManager.SwitchToLevel(new T_BC4FDA9D { Name = "E1_FreeRoam", BundleFilename = "e1_freeroam.unity3d", BundleLocFilename = "e1_freeroam_loc.unity3d" });
            Program.Run("frames 200");
            GameStateModel model = game.m_gameStateManager.GetCurrentModel();

            new T_C8E4A342 { dataScriptName = "E1_SMS_Max_01", hideNotification = true }.Do(model);
            Program.Run("frames 1");
            Assert.True(model.GetFlag("Show_E1_SMS_Max_01"));
            Assert.False(Shown(Root + "FreeRoamWindow/SMSNotification"));
            new T_C8E4A342 { dataScriptName = "E1_SMS_Max_01" }.Do(model); // already revealed: no banner
            new T_C8E4A342 { dataScriptName = "E1_Diary_03" }.Do(model); // no SMS of that name: nothing
            Program.Run("frames 1");
            Assert.False(Shown(Root + "FreeRoamWindow/SMSNotification"));
        }

        private static string Poster() => GameObject.Find(Journal + "Locations/Specific/Poster").GetComponent<UITexture>().mainTexture.name;

        /// <summary>The phone's messages on screen, in order.</summary>
        private static string[] Messages()
            => GameObject.Find(Journal + "SMS/Specific/Table").GetComponentsInChildren<T_AD5CB3F7>().Where(m => m.gameObject.activeSelf).OrderBy(m => m.name).Select(m => m.m_messageLabel.text).ToArray();

    }
}
