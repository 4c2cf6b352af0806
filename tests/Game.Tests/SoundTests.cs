/*
 * Exercises the audio manager on a freshly built first scene. Cues are played into a pool of 32
 * voices, and each voice is tracked by a token together with the id PlaySound returns. Emitters,
 * and the zone components parented under them, are driven by trigger messages and event-manager
 * callbacks. Category volumes, cue sheets, the mixtape and global stop, pause and exemption are
 * checked too. Every test starts with StartGame, and Frames advances the engine so fades, playback
 * lengths and deferred stops can finish.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using Token = CriAudioManager.PlayBackToken;
using Params = CriAudioManager.CriPlayParams;
using Priority = CriAudioManager.ePriorityLevel;

namespace Game.Tests
{
    public class SoundTests : EngineTest
    {
        /// <summary>
        /// Runs one engine frame after building the first scene before the singleton is read; the
        /// tests then find the global cue sheet already loaded.
        /// </summary>
        private static CriAudioManager StartGame()
        {
            Program.BuildFirstScene();
            Engine.Frame();
            return CriAudioManager.Singleton;
        }

        /// <summary>
        /// Uses the global sheet and low priority unless told otherwise; isSoundPlaying is asked
        /// with parameters built here too, so only name, sheet and priority vary across the tests.
        /// </summary>
        private static Params Cue(string name, Priority priority = Priority.Low, string sheet = "Global")
        {
            return new Params(name, sheet, null, priority, 1f, 0, 1f, false);
        }

        /// <summary>
        /// Clears the token before PlaySound fills it through ref. Later calls on the voice must
        /// pass both the token and the returned id. An id of 0 means no voice was given: the pool
        /// is full at that priority, sounds are stopped, or the cue is unknown.
        /// </summary>
        private static uint Play(CriAudioManager audio, string name, out Token token, Priority priority = Priority.Low)
        {
            token = null;
            return audio.PlaySound(Cue(name, priority), ref token, 0);
        }

        /// <summary>
        /// Registers a new T_C3DD66D9 as the game manager's main character; the BoxCollider is what
        /// GetComponent&lt;Collider&gt;() returns when the tests send OnTriggerEnter to a zone, so
        /// without it the message would carry null.
        /// </summary>
        private static T_C3DD66D9 MainCharacter()
        {
            var character = new GameObject("Character").AddComponent<T_C3DD66D9>();
            character.gameObject.AddComponent<BoxCollider>();
            GameManager.Instance.m_mainCharacter = character;
            return character;
        }

        private static CriAudioEmitter Emitter(string name, string cue, bool playOnStart = true)
        {
            var go = new GameObject(name);
            // Unity defers a component's Awake and OnEnable while its object is inactive. Creating
            // the object inactive lets m_cueName and isPlayOnStart be set before those run, at
            // activation below.
            go.SetActive(false);
            var emitter = go.AddComponent<CriAudioEmitter>();
            emitter.m_cueName = cue;
            emitter.isPlayOnStart = playOnStart;
            go.SetActive(true);
            return emitter;
        }

        private static T Zone<T>(CriAudioEmitter emitter) where T : Component
        {
            var zone = new GameObject("Zone");
            // Parents the zone without keeping its world position, so its local transform stays
            // identity and it sits exactly on the emitter.
            zone.transform.SetParent(emitter.transform, false);
            return zone.AddComponent<T>();
        }

        [Fact]
        public void ACueTakesAFreeVoicePlaysForItsLengthAndFreesItsVoice()
        {
            CriAudioManager audio = StartGame();
            // A cue on a free voice gets a non-zero id, and the token resolves that id to the
            // voice and to its source.
            uint id = Play(audio, "UI_Click", out Token token);
            Assert.NotEqual(0u, id);
            Assert.Equal("UI_Click", token.GetVoice(id).cueInfo.name);
            Assert.Equal(CriAtomSource.Status.Playing, token.getSource(id).status);
            Assert.True(audio.isSoundPlaying(Cue("UI_Click")));
            // Twenty frames outlast UI_Click; its voice is then released and the token no longer
            // resolves the id.
            Frames(20);
            Assert.Null(token.GetVoice(id));
            Assert.False(audio.isSoundPlaying(Cue("UI_Click")));
        }

        [Fact]
        public void WhenAllVoicesAreBusyAHigherPriorityCueStealsALowOne()
        {
            CriAudioManager audio = StartGame();
            var tokens = new List<(Token token, uint id)>();
            // Thirty-two low rain cues fill every voice, so a 33rd low cue is refused with id 0.
            for (int i = 0; i < 32; i++)
            {
                uint id = Play(audio, "Ambience_Rain", out Token token);
                tokens.Add((token, id));
            }
            Assert.Equal(0u, Play(audio, "UI_Click", out _, Priority.Low));
            // The high cue takes the voice of the first rain cue played, while the second rain cue
            // keeps its voice.
            uint high = Play(audio, "UI_Click", out Token highToken, Priority.High);
            Assert.NotEqual(0u, high);
            Assert.Null(tokens[0].token.GetVoice(tokens[0].id));
            Assert.NotNull(tokens[1].token.GetVoice(tokens[1].id));
        }

        [Fact]
        public void StopPauseUnpauseAndVolumeActPerTokenAndPerCue()
        {
            CriAudioManager audio = StartGame();
            uint id = Play(audio, "MainMenu_Music", out Token token);
            Frames(2);
            // Pausing freezes the source's playback time across ten frames; after unpausing, six
            // frames are expected to add exactly 100 to it.
            audio.PauseSound(ref token, id);
            long pausedAt = token.getSource(id).time;
            Frames(10);
            Assert.True(token.GetVoice(id).isPaused());
            Assert.Equal(pausedAt, token.getSource(id).time);
            audio.UnpauseSound(ref token, id);
            Frames(6);
            Assert.Equal(pausedAt + 100, token.getSource(id).time);

            // Volume is set first for one voice through its token and id.
            audio.SetSoundVolume(token, id, 0.25f);
            Assert.Equal(0.25f, token.getSource(id).volume);
            // Then it is set for every voice of a cue by name; the lowercase name still reaches
            // MainMenu_Music, so the name lookup ignores case.
            audio.SetSoundVolume("mainmenu_music", 0.5f);
            Assert.Equal(0.5f, token.getSource(id).volume);

            // Stopping by cue name does not release the voice at once; within six frames the token
            // no longer resolves it.
            audio.StopSound("MainMenu_Music");
            Frames(6);
            Assert.Null(token.GetVoice(id));
        }

        [Fact]
        public void MasterAndCategoryVolumesSetTheCategoriesThePlayingCuesBelongTo()
        {
            CriAudioManager audio = StartGame();
            // Each category volume is expected to be its slider times the master: music 0.8 × 0.5
            // = 0.4, voices 0.6 × 0.5 = 0.3 for both voice categories, effects 0.4 × 0.5 = 0.2.
            // The movie volume is expected at 0.4, like music. Setting the master last shows the
            // products are recomputed when it changes.
            audio.MusicVolume = 0.8f;
            audio.VoicesVolume = 0.6f;
            audio.SFXVolume = 0.4f;
            audio.masterVolume = 0.5f;
            Assert.Equal(0.4f, CriAtomExCategory.GetVolume(CriAudioManager.MUSIC_CATEGORY), 4);
            Assert.Equal(0.3f, CriAtomExCategory.GetVolume(CriAudioManager.VO_CATEGORY), 4);
            Assert.Equal(0.3f, CriAtomExCategory.GetVolume(CriAudioManager.AMBIENT_VO), 4);
            Assert.Equal(0.2f, CriAtomExCategory.GetVolume(CriAudioManager.SFX_CATEGORY), 4);
            Assert.Equal(0.4f, audio.MovieVolume, 4);
        }

        [Fact]
        public void ACutsceneSilencesAmbientVoicesUntilItEnds()
        {
            CriAudioManager audio = StartGame();
            // The slider is changed to 0.9 during the cutscene. Ambient voices stay at 0 until
            // free roam returns, then take the latest setting, 0.9, not the 0.7 set before.
            audio.VoicesVolume = 0.7f;
            GameManager.Instance.m_gameModeManager.SetMode(eGameMode.kCutscene);
            audio.VoicesVolume = 0.9f;
            Assert.Equal(0f, CriAtomExCategory.GetVolume(CriAudioManager.AMBIENT_VO));
            GameManager.Instance.m_gameModeManager.SetMode(eGameMode.kFreeRoam);
            Assert.Equal(0.9f, CriAtomExCategory.GetVolume(CriAudioManager.AMBIENT_VO), 4);
        }

        [Fact]
        public void CueSheetsLoadAndUnloadByCategory()
        {
            CriAudioManager audio = StartGame();
            // CueSheetexists gives null for a sheet that is not loaded: the global sheet is there
            // at start, the mixtape sheet is not.
            Assert.NotNull(audio.CueSheetexists(CriAudioManager.GLOBAL_AUDIO));
            Assert.Null(audio.CueSheetexists(CriAudioManager.E1_MIXTAPE));
            // Once the mixtape category is loaded, its cue is found by name and sheet and reports
            // a length of 1500.
            audio.loadAll(CriAudioManager.E1_MIXTAPE);
            Assert.Equal("Song_02", audio.Exists("Song_02", "E1Mixtape"));
            Assert.Equal(1500, audio.getLength("Song_02", "E1Mixtape"));
            // unloadAll drops the mixtape sheet but keeps the global sheet and the poster voice
            // sheet.
            audio.unloadAll();
            Assert.Null(audio.CueSheetexists(CriAudioManager.E1_MIXTAPE));
            Assert.NotNull(audio.CueSheetexists(CriAudioManager.GLOBAL_AUDIO));
            Assert.NotNull(audio.CueSheetexists(CriAudioManager.E1_POSTER_VO));
        }

        [Fact]
        public void EnteringAZoneCrossfadesItsEmitterToTheZonesCue()
        {
            CriAudioManager audio = StartGame();
            CriAudioEmitter emitter = Emitter("Rain", "Ambience_Rain");
            var zone = Zone<ST_ZoneCrossfade>(emitter);
            zone.m_cueName = "Ambience_Wind";
            T_C3DD66D9 character = MainCharacter();
            Frames(1);
            Assert.True(audio.isSoundPlaying(Cue("Ambience_Rain")));
            // Entering the zone switches the emitter's cue at once and keeps it playing. Within 65
            // frames the rain has faded out and the wind plays, and the emitter's distances become
            // 1 and 10.
            zone.SendMessage("OnTriggerEnter", character.GetComponent<Collider>());
            Assert.Equal("Ambience_Wind", emitter.m_cueName);
            Assert.True(emitter.IsPlaying);
            Frames(65);
            Assert.False(audio.isSoundPlaying(Cue("Ambience_Rain")));
            Assert.True(audio.isSoundPlaying(Cue("Ambience_Wind")));
            Assert.Equal((1f, 10f), (emitter.m_minDistance, emitter.m_maxDistance));

            // A zone on another sheet takes its cue's limits from that sheet.
            zone.m_cueName = "Poster_Line01";
            zone.m_CueSheetName = CriAudioEmitter.eCueSheet.E1PosterVO;
            zone.SendMessage("OnTriggerEnter", character.GetComponent<Collider>());
            Assert.Equal((0f, 0f), (emitter.m_minDistance, emitter.m_maxDistance));
        }

        [Fact]
        public void EmitterCommandsPlayStopAndSetTheVolumeOfTheNamedEmitter()
        {
            StartGame();
            CriAudioEmitter emitter = Emitter("Rain", "Ambience_Rain", false);
            var zone = Zone<ST_ZoneEmitterControl>(emitter);
            // The emitter was made with play-on-start off, so it stays silent until this command,
            // read as kind, emitter name and action, is run by the zone.
            zone.m_perams = "Emitter Rain Play";
            T_C3DD66D9 character = MainCharacter();
            Frames(1);
            Assert.False(emitter.IsPlaying);
            zone.SendMessage("OnTriggerEnter", character.GetComponent<Collider>());
            Assert.True(emitter.IsPlaying);
            // Event callbacks take the same form, accepting a lowercase kind and a trailing
            // number; a volume of 3 is expected to be held at 1.
            GameManager.Instance.m_eventManager.FireCallbacks("Emitter", "emitter Rain Volume 3");
            Assert.Equal(1f, emitter.m_volume);
            GameManager.Instance.m_eventManager.FireCallbacks("Emitter", "Emitter Rain Stop 0");
            Assert.False(emitter.IsPlaying);
        }

        [Fact]
        public void ZonesSetTheirEmittersSelectorLabelAndTheGameVariable()
        {
            StartGame();
            CriAudioEmitter emitter = Emitter("Rain", "Ambience_Rain");
            // Two zones under one emitter: one sets the selector Weather to the label Storm on the
            // emitter's source player, the other sets game variable 1, expected to be named
            // Intensity, to 0.75.
            var label = Zone<ST_ZoneSwitchChange>(emitter);
            label.m_GameSwitchSelector = "Weather";
            label.m_GameSwitchLabel = "Storm";
            var variable = Zone<ST_ZoneVariable>(emitter);
            variable.m_gameVariableID = 1;
            variable.m_gameVarValue = 0.75f;
            Collider character = MainCharacter().GetComponent<Collider>();
            Frames(1);
            label.SendMessage("OnTriggerEnter", character);
            variable.SendMessage("OnTriggerEnter", character);
            Assert.Equal("Storm", emitter.GetComponentInChildren<CriAtomSource>().player.GetSelectorLabel("Weather"));
            CriAtomEx.GetGameVariableInfo(1, out CriAtomEx.GameVariableInfo info);
            Assert.Equal("Intensity", info.name);
            Assert.Equal(0.75f, info.gameValue);
        }

        [Fact]
        public void TheAudioVolumeToggleSetsTheVolumeOfTheEmitterPlayingThatCue()
        {
            StartGame();
            CriAudioEmitter emitter = Emitter("Rain", "Ambience_Rain");
            Zone<T_6A572427>(emitter);
            Frames(1);
            // The toggle sets the volume of the emitter whose cue matches the name, ignoring case,
            // on both the emitter and its source. The Ambience_Wind call matches no emitter and
            // leaves the rain at 0.3.
            GameManager.Instance.m_eventManager.FireCallbacks("toggle", "audiovolume ambience_rain 0.3");
            GameManager.Instance.m_eventManager.FireCallbacks("toggle", "audiovolume Ambience_Wind 0.9");
            Assert.Equal(0.3f, emitter.m_volume);
            Assert.Equal(0.3f, emitter.GetComponentInChildren<CriAtomSource>().volume);
        }

        [Fact]
        public void EventNumbersReadTheSameUnderACommaDecimalCulture()
        {
            StartGame();
            CriAudioEmitter emitter = Emitter("Rain", "Ambience_Rain");
            Zone<T_6A572427>(emitter);
            Frames(1);
            // German culture writes decimals with a comma, yet 0.3 must still read as three
            // tenths. The finally block restores the earlier culture, so later tests do not run
            // under German culture.
            System.Globalization.CultureInfo culture = System.Globalization.CultureInfo.CurrentCulture;
            System.Globalization.CultureInfo.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            try
            {
                GameManager.Instance.m_eventManager.FireCallbacks("toggle", "audiovolume ambience_rain 0.3");
            }
            finally
            {
                System.Globalization.CultureInfo.CurrentCulture = culture;
            }
            Assert.Equal(0.3f, emitter.m_volume);
        }

        [Fact]
        public void TheMixtapePlaysItsSongsInOrderAndFollowsThePause()
        {
            CriAudioManager audio = StartGame();
            var songs = new List<_1C948E24B.BacktalkCue>
            {
                new _1C948E24B.BacktalkCue { cueName = "Song_01", sheetName = "E1Mixtape" },
                new _1C948E24B.BacktalkCue { cueName = "Song_02", sheetName = "E1Mixtape" },
            };
            // Starting the jukebox switches to video mode and plays the first song at once; within
            // 70 frames the second has replaced it.
            GameManager.Instance.m_zenJukebox.Start(songs);
            Assert.Equal(eGameMode.kVideo, GameManager.Instance.m_gameModeManager.CurrentMode);
            Assert.True(audio.isSoundPlaying(Cue("Song_01")));
            Frames(70);
            Assert.True(audio.isSoundPlaying(Cue("Song_02")));
            Assert.False(audio.isSoundPlaying(Cue("Song_01")));

            // A pause for the pause window pauses the playing song's source within one frame, and
            // unpausing resumes it. Ninety-five frames later the list has come round to Song_01
            // again.
            GameManager.Instance.PauseGame(true, GameManager.ePauseCause.kPauseWindow, false);
            Frames(1);
            CriAtomSource song = System.Array.Find(Object.FindObjectsOfType<CriAtomSource>(), s => s.cueName == "Song_02");
            Assert.True(song.IsPaused());
            GameManager.Instance.PauseGame(false, GameManager.ePauseCause.kPauseWindow, false);
            Frames(1);
            Assert.False(song.IsPaused());
            Frames(95);
            Assert.True(audio.isSoundPlaying(Cue("Song_01")));

            // Stopping the jukebox unloads the mixtape sheet.
            GameManager.Instance.m_zenJukebox.Stop();
            Assert.Null(audio.CueSheetexists(CriAudioManager.E1_MIXTAPE));
        }

        [Fact]
        public void AnEmitterWhoseVoiceWasStolenPlaysAgainWhenAVoiceComesFree()
        {
            CriAudioManager audio = StartGame();
            // The emitter's voice is taken first, so 31 more rain cues fill the pool and the high
            // click steals that voice. Once the click has ended, within 25 frames, the freed voice
            // lets the emitter play again.
            CriAudioEmitter emitter = Emitter("Rain", "Ambience_Rain");
            Frames(1);
            for (int i = 0; i < 31; i++) Play(audio, "Ambience_Rain", out _);
            Play(audio, "UI_Click", out _, Priority.High);
            Assert.False(emitter.IsPlaying);
            Frames(25);
            Assert.True(emitter.IsPlaying);
        }

        [Fact]
        public void StoppingAllSoundsSparesAnExemptVoiceLineAndHoldsNewSoundsUntilStartedAgain()
        {
            CriAudioManager audio = StartGame();
            Play(audio, "MainMenu_Music", out _);
            Token line = null;
            audio.PlaySound(Cue("Poster_Line01", Priority.Low, "E1PosterVO"), ref line, 0);
            // The poster line is made exempt through the exemptaudio event by its lowercase name.
            // StopAllSounds then stops the music but spares the line, and PlaySound returns 0
            // until startAllSounds is called.
            GameManager.Instance.m_eventManager.FireCallbacks("exemptaudio", "poster_line01");
            audio.StopAllSounds();
            Assert.False(audio.isSoundPlaying(Cue("MainMenu_Music")));
            Assert.True(audio.isSoundPlaying(Cue("Poster_Line01")));
            Assert.Equal(0u, Play(audio, "UI_Click", out _));
            audio.startAllSounds();
            // A cue started after PauseAllSounds starts paused, and UnpauseAllSounds resumes it.
            audio.PauseAllSounds(false, true);
            uint id = Play(audio, "UI_Click", out Token click);
            Assert.True(click.GetVoice(id).isPaused());
            audio.UnpauseAllSounds();
            Assert.False(click.GetVoice(id).isPaused());
        }

        // Faults the jobs rest on.

        [Fact]
        public void EachBandStealsOnlyFromLessImportantBandsLowestFirst()
        {
            // A medium cue cannot take a voice from another medium cue, but a high cue takes the
            // oldest medium voice.
            CriAudioManager audio = StartGame();
            var medium = new List<(Token token, uint id)>();
            for (int i = 0; i < 32; i++)
            {
                uint id = Play(audio, "Ambience_Rain", out Token token, Priority.Medium);
                medium.Add((token, id));
            }
            Assert.Equal(0u, Play(audio, "UI_Click", out _, Priority.Medium));
            Assert.NotEqual(0u, Play(audio, "UI_Click", out _, Priority.High));
            Assert.Null(medium[0].token.GetVoice(medium[0].id));

            // StopAllSounds holds new sounds, so startAllSounds must follow before each phase.
            // With 31 medium voices and one low voice, a medium cue takes the low voice even
            // though it was played last.
            audio.StopAllSounds();
            audio.startAllSounds();
            for (int i = 0; i < 31; i++) Play(audio, "Ambience_Rain", out _, Priority.Medium);
            uint low = Play(audio, "Ambience_Rain", out Token lowToken, Priority.Low);
            Assert.NotEqual(0u, Play(audio, "UI_Click", out _, Priority.Medium));
            Assert.Null(lowToken.GetVoice(low));

            // An exempt global line is passed over: the next voice of its band is taken.
            audio.StopAllSounds();
            audio.startAllSounds();
            Token line = null;
            audio.PlaySound(Cue("Poster_Line01", Priority.Low, "E1PosterVO"), ref line, 0);
            GameManager.Instance.m_eventManager.FireCallbacks("exemptaudio", "poster_line01");
            // The exempt line is the oldest low voice, so without the exemption it is the one that
            // would be taken.
            for (int i = 0; i < 31; i++) Play(audio, "Ambience_Rain", out _);
            Assert.NotEqual(0u, Play(audio, "UI_Click", out _, Priority.High));
            Assert.True(audio.isSoundPlaying(Cue("Poster_Line01")));
        }

        [Fact]
        public void OnlyTheHolderOfTheCurrentIdActsOnAVoice()
        {
            // Calls with the wrong id (id + 1) neither pause the voice nor free the token's hold
            // on it. KillSound with the right id clears the token through ref. An unknown cue gets
            // id 0 and leaves the token null.
            CriAudioManager audio = StartGame();
            uint id = Play(audio, "MainMenu_Music", out Token token);
            audio.PauseSound(ref token, id + 1);
            CriAudioManager.FreeToken(ref token, id + 1);
            Assert.False(token.GetVoice(id).isPaused());
            Assert.Null(token.GetVoice(id + 1));
            audio.KillSound(ref token, id);
            Assert.Null(token);
            Assert.Equal(0u, Play(audio, "No_Such_Cue", out Token none));
            Assert.Null(none);
        }
    }
}
