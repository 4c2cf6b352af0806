/*
 * Drives the game through its free-roam level and checks what the player sees and what the state
 * model records. Every test starts with PlayFreeRoam, which builds the first scene, switches the
 * level manager to the free-roam bundle and waits, within fixed frame budgets, for loading and
 * then for free-roam mode. Tests then move the main character, set values or flags on the current
 * state model, or press keys through Input. They advance frames so the game's update loops react,
 * then assert on windows fetched from WindowManager by name, on the graph manager's current node
 * and on saved data. Many checks read the static trigger list s_currentTriggers on the window type
 * T_F8FE3E1C.
 */
using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>Free roam: hot spots, the journal, the phone, posters, graffiti and the inventory.</summary>
    public class FreeRoamTests : LevelTest
    {
        /// <summary>Starts the program and switches to the free-roam level (its bundle), as the episode window does.</summary>
        private GameManager PlayFreeRoam()
        {
            // The two frames run before GameManager.Instance is read, so the game manager and its
            // managers have had updates before the level switch.
            Program.BuildFirstScene();
            Frames(2);
            GameManager game = GameManager.Instance;
            // The level record names the level, its level bundle and its localization bundle;
            // SwitchToLevel starts a load that the next loop watches through LoadInProgress.
            game.m_levelManager.SwitchToLevel(new T_BC4FDA9D { Name = "E1_FreeRoam", BundleFilename = "e1_freeroam.unity3d", BundleLocFilename = "e1_freeroam_loc.unity3d" });
            // Waits at most 300 frames and stops as soon as LoadInProgress is false; hitting the
            // cap raises nothing here, so a stuck load shows up later as a failed mode assert.
            for (int i = 0; i < 300 && game.m_levelManager.LoadInProgress; i++) Frames(1);
            // Gives the mode up to 60 more frames to become kFreeRoam; as with the load, running
            // out of frames falls through without an error.
            for (int i = 0; i < 60 && game.m_gameModeManager.CurrentMode != eGameMode.kFreeRoam; i++) Frames(1); // the level's start sequence
            // Two more frames so the free-roam UI has updated before any test reads it.
            Frames(2);
            return game;
        }

        /// <summary>
        /// The door hotspot triggers at z = 2.5 and not at z = -5. Leaving its range clears the
        /// trigger list and hides the interact UI, and pressing A takes the Open verb so the graph
        /// reaches EndOpen.
        /// </summary>
        [Fact]
        public void WalkingIntoAHotspotShowsItsNameAndVerbsAndTheVerbRunsItsNode()
        {
            GameManager game = PlayFreeRoam();
            Assert.Equal(eGameMode.kFreeRoam, game.m_gameModeManager.CurrentMode);
            var window = WindowManager.Singleton.GetWindow<T_F8FE3E1C>("FreeRoamWindow");
            var hotspot = GameObject.Find("Door").GetComponent<ALRALIA.T_6FD30C1C>();
            game.m_mainCharacter.transform.position = new Vector3(0, 0, -5f); // the level starts the character at the door
            Frames(2);
            // The empty trigger list out of range is the baseline the later in-range checks are
            // compared against.
            Assert.Empty(T_F8FE3E1C.s_currentTriggers);

            game.m_mainCharacter.transform.position = new Vector3(0, 0, 2.5f);
            Frames(2);
            // Two frames at z = 2.5 are enough to register the trigger; the name label, the
            // interact UI's hotspot and the left choice's label all come from this one hotspot.
            Assert.Equal("Door", hotspot.m_nameUI.m_name.text);
            Assert.Same(hotspot, window.m_interactUI.hotSpotObj);
            Assert.Equal("Open", window.m_interactUI.m_choiceUI.m_choices[(int)eInteractMenu.kLeft].m_label.text);

            game.m_mainCharacter.transform.position = new Vector3(0, 0, -5f);
            Frames(2);
            Assert.Empty(T_F8FE3E1C.s_currentTriggers);
            // Leaving the range also deactivates the interact UI, not only the static trigger
            // list.
            Assert.False(window.m_interactUI.gameObject.activeSelf);

            game.m_mainCharacter.transform.position = new Vector3(0, 0, 2.5f);
            Frames(2);
            Input.Press(KeyCode.A);
            // 120 frames give the verb's node sequence time to play through to EndOpen.
            Frames(120);
            Assert.Equal("EndOpen", game.m_graphManager.CurrentGraphNode.nodeName);

            // Free roam over, the hot spot gives its verb back and stays out of range.
            Assert.Null(hotspot.m_hotspotObj);
            Assert.Empty(T_F8FE3E1C.s_currentTriggers);
            // Stepping out and back in does not register the hotspot again once its m_hotspotObj
            // is null.
            game.m_mainCharacter.transform.position = new Vector3(0, 0, -5f);
            Frames(2);
            game.m_mainCharacter.transform.position = new Vector3(0, 0, 2.5f);
            Frames(2);
            Assert.Empty(T_F8FE3E1C.s_currentTriggers);
        }

        /// <summary>
        /// At z = -6 the character stands in a leave area, which shows the interactToLeave prompt
        /// with its label and adds no hotspot trigger; the leave input then runs the graph to
        /// EndLeave.
        /// </summary>
        [Fact]
        public void ALeaveAreaPromptsToLeaveAndTheLeaveInputTakesItsOneVerb()
        {
            GameManager game = PlayFreeRoam();
            var window = WindowManager.Singleton.GetWindow<T_F8FE3E1C>("FreeRoamWindow");
            Assert.False(window.m_interactToLeave.gameObject.activeSelf);

            game.m_mainCharacter.transform.position = new Vector3(0, 0, -6f);
            Frames(2);
            Assert.True(window.m_interactToLeave.gameObject.activeSelf);
            Assert.Equal("Leave the street", window.m_interactToLeave.m_label.text);
            Assert.Empty(T_F8FE3E1C.s_currentTriggers); // a trigger only: no name label, no verb menu

            // A left click acts as the leave input here, and two frames are enough because no verb
            // menu has to open first.
            Input.Press(KeyCode.Mouse0);
            Frames(2);
            Assert.Equal("EndLeave", game.m_graphManager.CurrentGraphNode.nodeName);
        }

        /// <summary>
        /// Setting the graffiti value reveals the wall with the matching material, counts toward
        /// the achievement and the graffiti totals, raises the alert and writes the value to the
        /// save slot.
        /// </summary>
        [Fact]
        public void AGraffitiSpotShowsTheVariantItsValueNamesCountsTowardItsAchievementAndSavesInCollectableMode()
        {
            GameManager game = PlayFreeRoam();
            // The achievement record with idKey E1_GRAFFITI1 is added up front so the find has an
            // achievement to count toward; its progress is read back below as the float value of
            // the same key.
            game.m_gameDataManager.achievements.Add(new _1C948E24B.T_B29E3980 { idKey = "E1_GRAFFITI1" });
            var window = WindowManager.Singleton.GetWindow<T_F8FE3E1C>("FreeRoamWindow");
            var renderer = GameObject.Find("GraffitiWall").GetComponent<MeshRenderer>();
            Assert.False(renderer.enabled);

            // collectableMode is turned on before the value changes, because the save file checked
            // below depends on this mode.
            game.m_gameModeManager.collectableMode = true;
            // Value 2 names the variant whose material is E1_Graffiti1_Skull; the renderer was
            // disabled until then.
            game.m_gameStateManager.GetCurrentModel().SetValue("E1_Graffiti1", 2);
            Frames(10);
            Assert.True(renderer.enabled);
            Assert.Equal("E1_Graffiti1_Skull", renderer.sharedMaterial.name);
            // One find gives 1 for the achievement, 1 for i32_Tgraffiti and 1 for
            // m_graffitiSinceLastBoundary; the defaults -1 and 0 make a missing value fail these
            // asserts.
            Assert.Equal(1f, game.m_gameStateManager.GetFloatValue("E1_GRAFFITI1", -1));
            Assert.Equal(1f, game.m_gameStateManager.GetFloatValue("i32_Tgraffiti", 0));
            Assert.Equal(1, game.m_gameStateManager.GetCurrentModel().m_graffitiSinceLastBoundary);
            Assert.True(window.m_graffitiAlertNotification.gameObject.activeSelf);
            // The save is read from Persistent/Saves/Slot_<currentSlot>/data.bytes and parsed with
            // GameStateModel.ReadFromBuffer, so this checks the written file rather than memory;
            // First throws if the variable was not saved.
            string saved = System.IO.Path.Combine(Persistent, "Saves", "Slot_" + game.m_gameStateManager.currentSlot, "data.bytes");
            Assert.Equal(2, GameStateModel.ReadFromBuffer(System.IO.File.ReadAllBytes(saved)).variables.First(v => v.Name() == "E1_Graffiti1").currentValue);

            Input.Press(KeyCode.Tab); // the journal opens on the graffiti found
            Frames(3);
            var journal = WindowManager.Singleton.GetWindow<T_7F8868E>("JournalWindow");
            Assert.True(journal.m_tabs[(int)eJournalTab.kGraffiti].gameObject.activeSelf);
            // The found graffiti's entry under Graffiti/Page becomes active in the journal's
            // hierarchy.
            Assert.True(journal.transform.Find("Graffiti/Page/E1_Graffiti1").gameObject.activeInHierarchy);
        }

        /// <summary>
        /// Once an item is owned, the inventory window opens by itself with the item in the first
        /// slot; taking the item back empties that slot and closes the window.
        /// </summary>
        [Fact]
        public void TheInventoryShowsTheItemsChloeOwnsAndFollowsGiveAndTake()
        {
            GameManager game = PlayFreeRoam();
            var inventory = WindowManager.Singleton.GetWindow<InventoryWindow>("InventoryWindow");
            Assert.False(inventory.gameObject.activeSelf);

            // Ten frames after Give, the window is open with the photo texture in slot 0 and slot
            // 1 still hidden.
            game.m_gameStateManager.GetCurrentModel().Give("Photo", "Chloe");
            Frames(10);
            Assert.True(WindowManager.Singleton.IsWindowOpen(inventory));
            Assert.True(inventory.m_inventoryTextures[0].gameObject.activeSelf);
            Assert.Equal("photo", inventory.m_inventoryTextures[0].mainTexture.name);
            Assert.False(inventory.m_inventoryTextures[1].gameObject.activeSelf);

            game.m_gameStateManager.GetCurrentModel().Take("Photo");
            Frames(2);
            Assert.False(inventory.m_inventoryTextures[0].gameObject.activeSelf);
            Assert.False(WindowManager.Singleton.IsWindowOpen(inventory));
        }

        [Fact]
        public void TheJournalKeyOpensTheDiaryOnItsUnlockedPagesWhichPageAndKeepTheLastRead()
        {
            GameManager game = PlayFreeRoam();
            // The Show_Page flag unlocks diary page E1_Diary_03 while E1_Diary_02 stays locked, so
            // the diary counts two pages.
            game.m_gameStateManager.GetCurrentModel().SetFlag("Show_PageE1_Diary_03", true);
            Input.Press(KeyCode.Tab);
            Frames(3);
            var journal = WindowManager.Singleton.GetWindow<T_7F8868E>("JournalWindow");
            Assert.True(WindowManager.Singleton.IsWindowOpen(journal));
            var diary = (JournalTab)journal.m_tabs[(int)eJournalTab.kDiary];
            Assert.Equal("Page 1/2", diary.m_pageNum.text); // the day-0 page and the unlocked one, not the locked E1_Diary_02
            // The unread marker is on because the unlocked page has no Seen_Page flag yet.
            Assert.True(diary.m_unreadSprite.gameObject.activeSelf);

            Input.Press(KeyCode.RightArrow);
            Frames(2);
            Assert.Equal("Page 2/2", diary.m_pageNum.text);
            // Turning onto the unlocked page sets its Seen_Page flag, and that flag turns the
            // unread marker off.
            Assert.True(game.m_gameStateManager.GetCurrentModel().GetFlag("Seen_PageE1_Diary_03"));
            Assert.False(diary.m_unreadSprite.gameObject.activeSelf);
            Input.Press(KeyCode.RightArrow);
            Frames(2);
            Assert.Equal("Page 1/2", diary.m_pageNum.text); // wraps

            // Escape closes the journal, which stores the page last shown as the float value
            // DiaryPage; the final assert expects 1 for it.
            Input.Press(KeyCode.LeftArrow);
            Frames(2);
            Input.Press(KeyCode.Escape);
            Frames(2);
            Assert.False(WindowManager.Singleton.IsWindowOpen(journal));
            Assert.Equal(1f, game.m_gameStateManager.GetFloatValue("DiaryPage", 0f));
        }

        /// <summary>
        /// Returns the texts of the phone's active message rows that have a sender, sorted by
        /// object name so the order does not depend on child order.
        /// </summary>
        private static string[] Shown(T_6BD5080F phone)
            => phone.GetComponentsInChildren<T_AD5CB3F7>().Where(m => m.gameObject.activeSelf && m.sender != null).OrderBy(m => m.name).Select(m => m.m_messageLabel.text).ToArray();

        [Fact]
        public void ANewMessageRaisesTheSMSNotificationAndThePhoneTypesItsMessages()
        {
            GameManager game = PlayFreeRoam();
            var window = WindowManager.Singleton.GetWindow<T_F8FE3E1C>("FreeRoamWindow");
            // ShowSMSNotification takes a message key, and the notification shows that message's
            // sender.
            game.m_dawnUI.ShowSMSNotification("E1_SMS_Max_01");
            Frames(1);
            Assert.True(window.m_smsNotification.gameObject.activeSelf);
            Assert.Equal("Max", window.m_smsSender.text);

            Input.Press(KeyCode.Tab); // the journal opens on the phone
            Frames(3);
            var journal = WindowManager.Singleton.GetWindow<T_7F8868E>("JournalWindow");
            var phone = (T_6BD5080F)journal.m_tabs[(int)eJournalTab.kSMS];
            Assert.True(phone.gameObject.activeSelf);
            // Only the first message is shown at once. After 40 frames the reply appears as a
            // typing mark ".", and within 120 more frames it shows its full text.
            Assert.Equal(new[] { "Are you home?" }, Shown(phone));
            Frames(40); // the reply is being typed
            Assert.Equal(new[] { "Are you home?", "." }, Shown(phone));
            Frames(120);
            Assert.Equal(new[] { "Are you home?", "Almost." }, Shown(phone));

            Input.Press(KeyCode.Escape); // back to the contacts
            Frames(2);
            // The contacts list then has exactly one active row, for the notification's sender.
            Assert.Equal(new[] { "Max" }, phone.GetComponentsInChildren<T_EF99895D>().Where(c => c.gameObject.activeSelf).Select(c => c.m_name.text));
        }

        [Fact]
        public void TheLocationsTabPagesThroughTheUnlockedPostersWithTheTextOfTheirGraph()
        {
            GameManager game = PlayFreeRoam();
            // Show_Poster flags unlock two posters by name; the reader then pages through them as
            // missing first, then band.
            game.m_gameStateManager.GetCurrentModel().SetFlag("Show_Posterposter_missing", true);
            game.m_gameStateManager.GetCurrentModel().SetFlag("Show_Posterposter_band", true);
            Input.Press(KeyCode.Tab);
            Frames(3);
            var journal = WindowManager.Singleton.GetWindow<T_7F8868E>("JournalWindow");
            for (int i = 0; i < 3; i++) { Input.Press(KeyCode.Keypad4); Frames(2); } // diary, people, graffiti, locations
            var locations = (T_PosterWindow)journal.m_tabs[(int)eJournalTab.kLocations];
            Assert.True(locations.gameObject.activeSelf);
            var street = locations.GetComponentInChildren<T_PosterMap>();
            // With these posters unlocked, the street map's locked overlay stays hidden.
            Assert.False(street.m_locked.activeSelf);

            // Return opens the street's posters at the first one, showing its texture and the text
            // taken from that poster's graph.
            Input.Press(KeyCode.Return);
            Frames(2);
            Assert.Equal("poster_missing", locations.m_texture.mainTexture.name);
            Assert.Equal("Missing: have you seen this girl?", locations.m_readLabel.text);
            Input.Press(KeyCode.RightArrow);
            Frames(2);
            Assert.Equal("poster_band", locations.m_texture.mainTexture.name);
            Assert.Equal("Live tonight at the old mill.", locations.m_readLabel.text);
            Input.Press(KeyCode.RightArrow); // the last poster: no further
            Frames(2);
            Assert.Equal("poster_band", locations.m_texture.mainTexture.name);

            // A poster node whose group names a poster the data does not hold opens on the others.
            var group = new ALRALIA.T_951AB390 { posters = new System.Collections.Generic.List<string> { "E1_Poster_Nowhere", "E1_Poster_Band" } };
            // SetNextAndExitCurrent leaves free roam for a poster node whose modeObject is the
            // group; within 5 frames the mode is kPosterView and the window fetched as
            // PosterWindow shows the band poster.
            game.m_graphManager.SetNextAndExitCurrent(new ALRALIA._14FDF87F1.T_292E8302 { nodeName = "Posters", modeObject = group });
            Frames(5);
            Assert.Equal(eGameMode.kPosterView, game.m_gameModeManager.CurrentMode);
            Assert.Equal("poster_band", WindowManager.Singleton.GetWindow<PosterWindow>("PosterWindow").m_displayImage.mainTexture.name);
        }
    }
}
