/*
 * Drives the game's preference store, game-state model, save slots, checkpoints and backups
 * through whole program runs, then checks what each run leaves in memory, in the log and in the
 * Saves folder under Persistent. Each test begins with StartProgram or StartSecondRun. A restart
 * is modelled as Engine.Reset plus clearing WelteVex's static preference state. A save request
 * returns at once and locks the model, and the work finishes over later frames, so disk checks and
 * lock checks follow Frames calls. Corruption is made by overwriting slot files directly and
 * restarting, so that the start-up check finds it.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>Preferences, the game state, save slots, checkpoints and backups, from the start (the host's first scene).</summary>
    public class SaveTests : EngineTest
    {
        /// <summary>
        /// The Title labels and Button1/Button2 that the corruption tests read and click live under
        /// this modal popup path.
        /// </summary>
        private const string Popup = "UIRoot(Clone)/Camera/ModalPopup/Message/";
        /// <summary>
        /// These accessors look up GameManager.Instance at each use, so after a StartProgram they
        /// reach the new run's objects and not the ones torn down by Engine.Reset.
        /// </summary>
        private static GameManager Game => GameManager.Instance;
        private static GameStateManager State => GameManager.Instance.m_gameStateManager;
        private static SaveManager Saves => GameManager.Instance.m_saveManager;
        private static GameStateModel Model => GameManager.Instance.m_gameStateManager.GetCurrentModel();
        private string SaveFolder => Path.Combine(Persistent, "Saves");

        /// <summary>A new run of the program: the preferences held in memory go with the old process.</summary>
        private static void StartProgram()
        {
            // The static preference fields are cleared by hand after the reset, so the new run
            // holds no preferences in memory and has to read them as a fresh process would.
            Engine.Reset();
            WelteVex.m_currentPrefs = new WelteVex();
            WelteVex.s_prefsInitialized = false;
            WelteVex.onPrefsInitialized = null;
            Program.BuildFirstScene();
            // Ten frames give the start-up sequence time to read preferences, headers and the slot
            // before any assertion.
            Frames(10);
        }

        /// <summary>A run after the first: the title screen has written the first preferences, so the start
        /// reads them, then the headers, then loads (or makes) the slot in use.</summary>
        private static void StartSecondRun()
        {
            StartProgram();
            // PrefsInitializedOnSave is hooked to the save manager's completion event before
            // WelteVex.Save, so the written preferences count as initialised once the write ends.
            Saves.onSaveOperationsComplete += WelteVex.PrefsInitializedOnSave;
            WelteVex.Save();
            // The flag is cleared because the title screen's first save has just been done here.
            Saves.m_needsSaveOnTitleScreen = false;
            // Five frames let the preference write complete before the process is restarted.
            Frames(5);
            StartProgram();
        }

        private static void SaveAndWait()
        {
            // The return value only says the save was accepted. The ten frames that follow let the
            // write land on disk and the model unlock.
            Assert.True(State.SaveCurrentModel());
            Frames(10);
        }

        [Fact]
        public void PreferencesSurviveARestartAndTheDefaultsComeBack()
        {
            StartProgram();
            // On a first run nothing has been saved yet, so the title screen still owes its save.
            Assert.True(Saves.m_needsSaveOnTitleScreen);
            // Every settings group wrote its values on the first run.
            foreach (string key in new[] { "CurrentSaveSlot", "Render_GeneralQuality", "MASTER_VOLUME", "USE_VIBRATION", "Player_ScreenScale", "BrightnessAdjust", "SubtitleToggle" })
                Assert.True(WelteVex.HasNumberKey(key), key);
            // KeyBind_Forward is stored as a string. Its default is "119", which RestoreDefaults
            // puts back later in this test.
            Assert.Equal("119", WelteVex.ReadString("KeyBind_Forward"));

            WelteVex.WriteNumber("MASTER_VOLUME", 0.25f);
            WelteVex.WriteString("KeyBind_Forward", "273");
            WelteVex.WriteString("LastProfile", "Max");
            // The same save path StartSecondRun uses. Without the restart at 140 the in-memory
            // values would be read back, and persistence would go untested.
            Saves.onSaveOperationsComplete += WelteVex.PrefsInitializedOnSave;
            WelteVex.Save();
            Frames(5);
            StartProgram();

            Assert.False(Saves.m_needsSaveOnTitleScreen);
            Assert.True(WelteVex.s_prefsInitialized);
            Assert.Equal(0.25f, WelteVex.ReadNumber("MASTER_VOLUME"));
            // The volume that was read back also reaches the audio side's master volume, not just
            // the store.
            Assert.Equal(0.25f, T_1005C221.T_C96F8B47.GetMasterVolume());
            Assert.Equal("273", WelteVex.ReadString("KeyBind_Forward"));
            Assert.Equal("Max", WelteVex.ReadString("LastProfile"));

            // RestoreDefaults puts the built-in values back (volume 1, forward key "119") and
            // drops keys that have no default, such as LastProfile.
            WelteVex.RestoreDefaults();
            Assert.Equal(1f, WelteVex.ReadNumber("MASTER_VOLUME"));
            Assert.Equal("119", WelteVex.ReadString("KeyBind_Forward"));
            Assert.False(WelteVex.HasStringKey("LastProfile"));
        }

        [Fact]
        public void ANewGameIsBuiltFromTheInitialDataAndReadsBackWhatIsWritten()
        {
            StartProgram();
            Assert.True(State.CurrentModelExists());
            // A fresh model starts from the initial data: the door variable is 0 and the Key is
            // owned by Player.
            Assert.Equal(0, Model.GetVal("E1_DoorOpened"));
            Assert.Equal("Player", Model.GetOwner("Key"));

            Model.SetValue("E1_DoorOpened", 2);
            // Variable names match regardless of case: 2 set, plus 3 added under "e1_dooropened",
            // gives 5 at 171.
            Model.AddValue("e1_dooropened", 3);
            Model.Take("Key");
            Model.SetFlag("MetWarren", true);
            Model.AddMajorChoice("SavedKate");
            Model.AddMinorChoice("WateredPlant");
            Model.SetCurrentObjective("FindTheKey");
            State.SetFloatValue("JournalPage", 4f);
            Assert.Equal(5, Model.GetVal("E1_DoorOpened"));
            // After Take the Key has no owner, which shows as "". HasItem at 174 also matches
            // "player" against the owner "Player".
            Assert.Equal("", Model.GetOwner("Key"));
            Model.Give("Key", "Player");
            Assert.True(Model.HasItem("player", "Key"));
            Assert.True(Model.GetFlag("MetWarren"));
            Assert.True(Model.HasMajorChoice("SavedKate"));
            Assert.True(Model.HasMinorChoice("WateredPlant"));
            Assert.Equal("FindTheKey", Model.GetCurrentObjective());
            Assert.Equal(4f, State.GetFloatValue("JournalPage"));
        }

        [Fact]
        public void WritesToALockedModelAreQueuedSeenAtOnceAndAppliedOnUnlockWithOneEventEach()
        {
            StartProgram();
            var changes = new List<string>();
            // Each change event is recorded by name, variables and items alike, and flags as
            // name=value, so the final list shows how many events each write raised.
            State.OnValueChange += value => changes.Add(value is GameStateVariableModel v ? v.Name() : ((GameStateItemModel)value).Name());
            State.OnFlagChange += (flag, on) => changes.Add(flag + "=" + on);

            // While the model is locked, writes are queued. Getters already return the queued
            // values, while the stored fields (variables, flags, gameTime) keep their old ones
            // until the unlock.
            Model.LockOutPropertyChanges();
            Model.SetValue("E1_TalkedToNeighbour", 1);
            // Set 1, then add 1, reads as 2 while locked. Each of the two writes raises its own
            // event at unlock.
            Model.AddValue("E1_TalkedToNeighbour", 1);
            Model.Take("Key");
            Model.SetFlag("MetWarren", true);
            State.SetFloatValue("JournalPage", 3f);
            Model.ModifyAddInfoCastValue("News", "Storm");
            Model.SetGameTime(12f);
            Assert.Equal(2, Model.GetVal("E1_TalkedToNeighbour"));
            Assert.Equal(3f, State.GetFloatValue("JournalPage"));
            Assert.Equal("Storm", Model.GetInfoCastValue("News", ""));
            Assert.Equal(12f, Model.GetGameTime());
            Assert.Equal(0f, Model.gameTime);
            Assert.Equal("", Model.GetOwner("Key"));
            Assert.True(Model.GetFlag("MetWarren"));
            // The stored variable is still 0 here, even though GetVal returned 2 above.
            Assert.Equal(0, Model.variables.First(v => v.Name() == "E1_TalkedToNeighbour").currentValue);
            Assert.DoesNotContain("MetWarren", Model.flags);

            Model.UnLockPropertyChanges();
            Assert.Equal(2, Model.GetVal("E1_TalkedToNeighbour"));
            Assert.Equal("", Model.GetOwner("Key"));
            Assert.Contains("MetWarren", Model.flags);
            Assert.Equal(3f, Model.floatValuesDict["JournalPage"]);
            Assert.Equal("Storm", Model.infoCastCache["News"]);
            Assert.Equal(12f, Model.gameTime);
            // Only the variable, item and flag writes raise events through these two handlers. The
            // float, info-cast and game-time writes are applied at unlock without adding to the
            // list.
            Assert.Equal(new[] { "E1_TalkedToNeighbour", "E1_TalkedToNeighbour", "Key", "MetWarren=True" }, changes);
        }

        [Fact]
        public void ASlotIsSavedListedLoadedTrashedAndContinuedAfterARestart()
        {
            // The second run has made and loaded slot 0, so its folder already exists.
            StartSecondRun();
            Assert.True(Directory.Exists(Path.Combine(SaveFolder, "Slot_0")));
            State.SetCurrentSaveSlot(1);
            Model.SetValue("E1_DoorOpened", 7);
            Model.SetFlag("MetWarren", true);
            Assert.True(State.SaveCurrentModel());
            // One frame into the save, the saving indicator is showing. Ten frames later it has
            // been turned off.
            Engine.Frame();
            GameObject saving = GameObject.Find("UIRoot(Clone)/Camera/ConsequenceWindow/Saving");
            Assert.True(saving.activeInHierarchy);
            Frames(10);
            Assert.False(saving.activeSelf);

            // The failure message shows whether a load or save callback is still pending, together
            // with the log.
            Assert.True(Saves.LoadAllHeaders(), Saves.m_waitingForLoadCallback + " " + Saves.m_waitingForSaveCallback + Log);
            Frames(2);
            GameDataSave header = Saves.m_currentHeaderSlots[1];
            // A slot saved before any episode starts records this code as its episode. saveDate
            // holds day, month and year in that order.
            Assert.Equal("GLOBAL_CODE_SAVEJUSTSTARTED", header.currentEpisode);
            Assert.Equal(new[] { System.DateTime.Now.Day, System.DateTime.Now.Month, System.DateTime.Now.Year }, header.saveDate);
            // Slot 2 was never saved, so it has no header.
            Assert.Null(Saves.m_currentHeaderSlots[2]);

            Model.SetValue("E1_DoorOpened", 1);
            Model.SetFlag("MetWarren", false);
            // Loading slot 1 replaces the values changed just above with the ones saved: 7 and
            // true.
            Assert.True(State.LoadCurrentModel(1));
            Frames(3);
            Assert.Equal(7, Model.GetVal("E1_DoorOpened"));
            Assert.True(Model.GetFlag("MetWarren"));

            // Saving the preferences stores slot 1 as the current slot, so the restart loads slot
            // 1 and reads back 7.
            WelteVex.Save();
            Frames(5);
            StartProgram();
            Assert.Equal(1, State.currentSlot);
            Assert.Equal(7, Model.GetVal("E1_DoorOpened"));

            // TrashSlot removes the slot and clears its cached header at once, with no frames in
            // between.
            Saves.TrashSlot(1);
            Assert.False(Saves.SlotExists(1));
            Assert.Null(Saves.m_currentHeaderSlots[1]);
        }

        [Fact]
        public void LoadingAnEmptyOrMissingSlotIsReportedAndLeavesTheState()
        {
            StartSecondRun();
            Model.SetValue("E1_DoorOpened", 3);
            // Slot 2 has no folder and slot 7 does not exist. Both loads are refused and report it
            // in the log, as checked at 270 and 271.
            Assert.False(Saves.LoadFromSlot(2));
            Assert.False(Saves.LoadFromSlot(7));
            Directory.CreateDirectory(Path.Combine(SaveFolder, "Slot_2"));
            // Once slot 2 has an empty data file, its load is refused as unreadable.
            File.WriteAllBytes(Path.Combine(SaveFolder, "Slot_2", "data.bytes"), new byte[0]);
            Assert.False(Saves.LoadFromSlot(2));
            Frames(3);
            // None of the refused loads touched the model, so the value set before them is still
            // 3.
            Assert.Equal(3, Model.GetVal("E1_DoorOpened"));
            Assert.Contains("slot 2 is empty or cannot be read", Log.ToString());
            Assert.Contains("no slot 7", Log.ToString());
        }

        [Fact]
        public void ACheckpointBringsBackItsValuesAndTheEventLogReplaysWhatWasLogged()
        {
            StartSecondRun();
            var door = new GameObject("Door");
            int doorState = -1;
            // The door's value 1 is logged before the checkpoint is taken. Replaying the log at
            // 297 sets doorState back to it.
            CheckpointEventLog.LogEvent(door, v => doorState = v, 1);
            Model.SetValue("E1_DoorOpened", 4);
            Model.SetFlag("MetWarren", true);
            Model.Take("Key");
            State.SetFloatValue("JournalPage", 2f);
            // The checkpoint captures the current values, item owners and floats. Ten frames let
            // it finish.
            State.CheckpointCurrentModel("E1_Start", null, false);
            Assert.True(Model.HasCurrentCheckpoint());
            Frames(10);

            Model.SetValue("E1_DoorOpened", 9);
            Model.SetFlag("MetWarren", false);
            Model.Give("Key", "Player");
            State.SetFloatValue("JournalPage", 5f);
            CheckpointEventLog.LogEvent(door, v => doorState = v, 2);
            // This entry is logged after the checkpoint. The checkpoint load drops it, so its
            // callback never sets 100, and only Door is left among the entries.
            CheckpointEventLog.LogEvent(new GameObject("Window"), v => doorState = 100, 1);

            // The state is restored first, then the event log is replayed. The assertions check
            // both.
            State.LoadLastCheckpoint(true);
            CheckpointEventLog.LoadLastCheckpoint();
            Assert.Equal(4, Model.GetVal("E1_DoorOpened"));
            Assert.True(Model.GetFlag("MetWarren"));
            Assert.Equal("", Model.GetOwner("Key"));
            Assert.Equal(2f, State.GetFloatValue("JournalPage"));
            Assert.Equal(1, doorState);
            Assert.Equal(new[] { "Door" }, CheckpointEventLog.s_currentEntryValues.Select(e => e.objectID));
            // Ends the test as a level unload would, since CheckpointEventLog's entries are
            // static.
            CheckpointEventLog.OnLevelUnload();
        }

        [Fact]
        public void EachSaveKeepsAtMostThreeBackupsAndACorruptSlotIsRestoredFromTheNewest()
        {
            StartSecondRun();
            // Four saves, with values 1 to 4, are made so that the backup count passes its limit
            // of three.
            for (int i = 1; i <= 4; i++)
            {
                Model.SetValue("E1_DoorOpened", i);
                SaveAndWait();
            }
            string[] backups = Directory.GetDirectories(SaveFolder, "BackupSave_00_*");
            Assert.Equal(3, backups.Length);

            // Writing text that does not parse into data.bytes leaves the slot corrupt for the
            // next start's check.
            File.WriteAllText(Path.Combine(SaveFolder, "Slot_0", "data.bytes"), "{ broken");
            StartProgram();
            Assert.True(Saves.RecentCheckResultedInCorrupt);
            Program.Run("show");
            Assert.Contains("Title [UILabel] \"Save possibly corrupted in slot 0\"", Log.ToString());
            // Button1 accepts recovery. After the restore, the popup reports it, and Button1
            // closes it.
            Program.Run("click " + Popup + "Buttons/Button1");
            Frames(30);
            Program.Run("show");
            Assert.Contains("Title [UILabel] \"Save recovered!\"", Log.ToString());
            Program.Run("click " + Popup + "Buttons/Button1");
            Assert.False(UIController.Singleton.PopupEnabled());
            // The newest backup holds the fourth save, so both the model and the restored file
            // read 4.
            Assert.Equal(4, Model.GetVal("E1_DoorOpened"));
            Assert.Equal(4, SaveManagerRead(0));
        }

        [Fact]
        public void ASaveIsRefusedWhileAnotherRunsOrTheModelIsLockedAndDefaultPreferencesStay()
        {
            StartSecondRun();
            // An accepted save locks the model. Until it ends, later saves and loads are refused.
            Assert.True(State.SaveCurrentModel());
            Assert.True(Model.IsLocked);
            Assert.False(State.SaveCurrentModel());
            Assert.False(Saves.SaveToSlot(2));
            Assert.False(Saves.LoadFromSlot(0));
            // This write to the locked model is queued. It shows up once the save unlocks the
            // model.
            Model.SetValue("E1_DoorOpened", 5);
            Frames(10);
            Assert.False(Model.IsLocked);
            Assert.Equal(5, Model.GetVal("E1_DoorOpened"));
            // The refused SaveToSlot(2) wrote nothing.
            Assert.False(Directory.Exists(Path.Combine(SaveFolder, "Slot_2")));

            // A number key that has a default cannot be removed. A key written by the test can.
            Assert.False(WelteVex.RemoveNumber("MASTER_VOLUME"));
            WelteVex.WriteNumber("Custom", 1f);
            Assert.True(WelteVex.RemoveNumber("Custom"));
        }

        [Fact]
        public void DecliningTheRecoveryTrashesTheCorruptSlotAndStartsOver()
        {
            StartSecondRun();
            Model.SetValue("E1_DoorOpened", 3);
            SaveAndWait();
            // An empty header file is also enough for the slot to be flagged corrupt.
            File.WriteAllText(Path.Combine(SaveFolder, "Slot_0", "header.bytes"), "");
            StartProgram();
            Assert.True(Saves.RecentCheckResultedInCorrupt);
            // Button2 declines recovery. The slot is trashed, the model starts again from the
            // initial data, and the game returns to the main menu.
            Program.Run("click " + Popup + "Buttons/Button2");
            Frames(5);
            Assert.False(Saves.SlotExists(0));
            Assert.Equal(0, Model.GetVal("E1_DoorOpened"));
            Assert.Equal(eGameMode.kMainMenu, Game.m_gameModeManager.CurrentMode);

            // Of two corrupt slots, the first one's prompt is the one answered; the second waits.
            foreach (string slot in new[] { "Slot_1", "Slot_2" })
            {
                Directory.CreateDirectory(Path.Combine(SaveFolder, slot));
                File.WriteAllText(Path.Combine(SaveFolder, slot, "header.bytes"), "");
            }
            StartProgram();
            // Straight after one Button2 click, only Slot_1 is gone and Slot_2 is still on disk.
            Program.Run("click " + Popup + "Buttons/Button2");
            Assert.False(Directory.Exists(Path.Combine(SaveFolder, "Slot_1")));
            Assert.True(Directory.Exists(Path.Combine(SaveFolder, "Slot_2")));
        }

        /// <summary>
        /// Reads the slot's data file straight from disk, bypassing the save manager, so the test
        /// checks what was written and not the model in memory.
        /// </summary>
        private int SaveManagerRead(int slot)
            => GameStateModel.ReadFromBuffer(File.ReadAllBytes(Path.Combine(SaveFolder, "Slot_" + slot, "data.bytes"))).variables.First(v => v.Name() == "E1_DoorOpened").currentValue;
    }
}
