/*
 * Drives the save-slot panel end to end through clicks and key presses sent with Program.Run, then
 * checks three places: the slot files under Persistent, the save manager's m_currentHeaderSlots
 * and the game state manager's currentSlot. Each test begins with ToSaves, which resets static
 * state left by an earlier test, builds the first scene and walks the menus to the panel. Starting
 * or loading a slot closes the panel. Tests that act on the panel again therefore call Saves to
 * reopen it. A second used slot comes from clicking the empty Slot1, which starts a new game
 * there.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>The save-slot screen inside the settings window: choose, start, load and trash a slot.</summary>
    public class SaveSlotTests : EngineTest
    {
        /// <summary>
        /// The path prefix for the UI camera that holds every window and popup. Window and Popup
        /// are built from it by concatenation, so each part keeps its trailing slash.
        /// </summary>
        private const string Root = "UIRoot(Clone)/Camera/";
        private const string Window = Root + "SettingsWindow/";
        /// <summary>
        /// In these tests Button1 of the popup confirms and Button2 declines, as the trash test
        /// shows by the file surviving Button2 and going after Button1.
        /// </summary>
        private const string Popup = Root + "ModalPopup/Message/Buttons/";

        /// <summary>
        /// xUnit builds a new instance for each test, so this constructor runs before every test.
        /// It empties KeyButton's static lists and clears UICamera's static handler and selection,
        /// which would otherwise still point at the previous test's scene.
        /// </summary>
        public SaveSlotTests()
        {
            KeyButton.s_AllKeys = new List<KeyButton>();
            KeyButton.s_OpenKeys = new List<KeyButton>();
            UICamera.onSchemeChange = null;
            UICamera.selectedObject = null;
        }

        /// <summary>From the start, Continue (slot 0 written), then Settings, then Saves.</summary>
        private static GameManager ToSaves()
        {
            // s_currentAlpha is private and static, so it is reached through reflection. It is set
            // to 0 because static values survive from one test to the next in the same process.
            typeof(T_EDB11480).GetField("s_currentAlpha", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, 0f);
            // Puts the save setup state back to kUnInitialized, its value before any setup,
            // because the static field keeps whatever an earlier test left.
            T_BF041472.s_savesSetup = T_BF041472.eSaveSetupState.kUnInitialized;
            Program.BuildFirstScene();
            // 1400 frames carry the program to the title screen, where Continue exists. 60 frames
            // after Continue let the game load, and 2 after Settings let the window open before
            // its Saves button is clicked.
            Frames(1400);
            Program.Run("click " + Root + "MainMenuWindow/Title/Continue");
            Frames(60);
            Program.Run("click " + Root + "MainMenuWindow/MainMenu/Buttons/Settings");
            Frames(2);
            Saves();
            return GameManager.Instance;
        }

        private static void Saves()
        {
            Program.Run("click " + Window + "Buttons/Saves");
            Frames(2);
        }

        /// <summary>
        /// The frame count is how long the click's result gets to settle: 120 for starting or
        /// loading a slot, 3 for a trash button or popup answer.
        /// </summary>
        private static void Click(string path, int frames)
        {
            Program.Run("click " + path);
            Frames(frames);
        }

        /// <summary>
        /// GameObject.Find returns null when the panel is closed, so this throws a
        /// NullReferenceException unless the Saves panel is open.
        /// </summary>
        private static T_B64094DE Slot(int i) => GameObject.Find(Window + "Saves/Slot" + i).GetComponent<T_B64094DE>();
        /// <summary>
        /// A slot counts as saved on disk only when its header file exists, for example
        /// Persistent/Saves/Slot_1/header.bytes for slot 1.
        /// </summary>
        private bool SlotSaved(int i) => File.Exists(Path.Combine(Persistent, "Saves", "Slot_" + i, "header.bytes"));

        [Fact]
        public void TheArrowKeysChooseASlotAndDeleteIsOfferedOnlyOnAUsedOne()
        {
            ToSaves();
            var menu = GameObject.Find(Window + "Saves").GetComponent<T_51AF6A60>();
            Assert.Equal(0, menu.SelectedButtonIndex);
            Assert.True(Slot(0).HasData());
            Assert.NotNull(GameObject.Find(Window + "Options/Delete"));
            // One DownArrow moves the selection from index 0 to 1. GameObject.Find also returns
            // null for inactive objects, so the null check passes whether the Delete option is
            // removed or only deactivated.
            Program.Run("key DownArrow");
            Assert.Equal(1, menu.SelectedButtonIndex);
            Assert.False(Slot(1).HasData());
            Assert.Null(GameObject.Find(Window + "Options/Delete"));
        }

        [Fact]
        public void AnEmptySlotStartsANewGameThere()
        {
            GameManager game = ToSaves();
            Assert.Equal("New Game", GameObject.Find(Window + "Saves/Slot1/New").GetComponent<UILabel>().text);
            // Slot1 is empty after ToSaves, so this click starts a new game there. The 120 frames
            // give time for the new header to be written, and the checks then look at both the
            // file on disk and the in-memory header.
            Click(Window + "Saves/Slot1", 120);
            Assert.Equal(1, game.m_gameStateManager.currentSlot);
            Assert.True(SlotSaved(1));
            Assert.NotNull(game.m_saveManager.m_currentHeaderSlots[1]);
            // The Saves panel is gone but the settings window's own Saves button remains, so
            // starting a game leaves the settings window open.
            Assert.Null(GameObject.Find(Window + "Saves"));
            Assert.NotNull(GameObject.Find(Window + "Buttons/Saves"));
        }

        [Fact]
        public void AUsedSlotLoadsItsGame()
        {
            GameManager game = ToSaves();
            // Slot 1 is made current first, so loading slot 0 later is a real switch away from the
            // current slot.
            Click(Window + "Saves/Slot1", 120);
            GameStateModel model = game.m_gameStateManager.GetCurrentModel();
            float saved = model.gameTime;
            // gameTime is raised by 100 only in memory. Loading slot 0 must not keep this unsaved
            // change, so its time is expected to equal the value read before the change.
            model.gameTime = saved + 100f;
            Saves();
            // A used slot shows a non-empty Date label.
            Assert.NotEmpty(GameObject.Find(Window + "Saves/Slot0/Date").GetComponent<UILabel>().text);
            Click(Window + "Saves/Slot0", 120);
            Assert.Equal(0, game.m_gameStateManager.currentSlot);
            Assert.Equal(saved, game.m_gameStateManager.GetCurrentModel().gameTime);
            Assert.Null(GameObject.Find(Window + "Saves"));
        }

        [Fact]
        public void ASlotIsTrashedOnlyOnceItsPopupIsConfirmed()
        {
            GameManager game = ToSaves();
            // Slot 1 is used first so that the trash button has saved data to remove.
            Click(Window + "Saves/Slot1", 120);
            Saves();
            Click(Window + "Saves/Slot1/Trash", 3);
            // Declining leaves the file in place. The panel is then reopened before the trash is
            // tried a second time.
            Click(Popup + "Button2", 3);
            Assert.True(SlotSaved(1));
            Saves();
            Click(Window + "Saves/Slot1/Trash", 3);
            Click(Popup + "Button1", 3);
            Assert.False(SlotSaved(1));
            // Confirming removes both the file and the cached header for slot 1, while slot 0
            // stays on disk.
            Assert.Null(game.m_saveManager.m_currentHeaderSlots[1]);
            Assert.True(SlotSaved(0));
            Saves();
            Assert.False(Slot(1).HasData());
        }

        [Fact]
        public void TrashingAnEmptySlotLeavesTheSavesAsTheyWere()
        {
            GameManager game = ToSaves();
            Click(Window + "Saves/Slot1", 120);
            Saves();
            // Two DownArrows and Delete point the trash at a slot without data. Confirming it must
            // leave both used slots, their headers and the current slot 1 unchanged.
            Program.Run("key DownArrow");
            Program.Run("key DownArrow");
            Program.Run("key Delete");
            Frames(3);
            Click(Popup + "Button1", 3);
            Assert.True(SlotSaved(0) && SlotSaved(1));
            Assert.NotNull(game.m_saveManager.m_currentHeaderSlots[0]);
            Assert.NotNull(game.m_saveManager.m_currentHeaderSlots[1]);
            Assert.Equal(1, game.m_gameStateManager.currentSlot);
        }
    }
}
