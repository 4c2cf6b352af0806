/*
 * Starts the program to the main menu and checks what the host does with sound and movies: the
 * trailer from Extras switches the game mode to kVideo until Space skips it, and audio-panel
 * changes reach the music category while the menu music keeps playing. ToMainMenu advances with
 * "frames" commands rather than the Frames helper, and resets the statics that an earlier test in
 * the process may have changed.
 */
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>Sound and movies from the start, as the host drives them: the trailer from the main menu's extras and
    /// the audio settings' volumes on the menu's music.</summary>
    public class SoundAndMovieHostTests : EngineTest
    {
        private const string Root = "UIRoot(Clone)/Camera/";

        /// <summary>From the start through the splashes to the title, then Continue into the main menu.</summary>
        private static void ToMainMenu()
        {
            // The private static s_currentAlpha is set through reflection, and the save state and
            // prefs are replaced, because all of them survive from earlier tests.
            typeof(T_EDB11480).GetField("s_currentAlpha", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, 0f);
            T_BF041472.s_savesSetup = T_BF041472.eSaveSetupState.kUnInitialized;
            WelteVex.m_currentPrefs = new WelteVex();
            Program.BuildFirstScene();
            Program.Run("frames 1400");
            Program.Run("click " + Root + "MainMenuWindow/Title/Continue");
            Program.Run("frames 60");
        }

        [Fact]
        public void TheTrailerFromExtrasIsSkippedWithSpaceAndItsWindowClosesGivingTheButtonsBack()
        {
            ToMainMenu();
            Program.Run("click " + Root + "MainMenuWindow/MainMenu/Buttons/Extras");
            Program.Run("click " + Root + "ExtrasWindow/Buttons/Trailer");
            Assert.Equal(eGameMode.kVideo, GameManager.Instance.m_gameModeManager.CurrentMode);
            Program.Run("frames 30");
            // Space after 30 frames skips the trailer. The movie window closes, the mode leaves
            // kVideo and the Extras buttons are reachable again.
            Program.Run("key Space");
            Assert.False(WindowManager.Singleton.IsWindowOpen("MovieWindow"));
            Assert.NotEqual(eGameMode.kVideo, GameManager.Instance.m_gameModeManager.CurrentMode);
            Assert.NotNull(GameObject.Find(Root + "ExtrasWindow/Buttons/Trailer"));
        }

        [Fact]
        public void TheAudioSettingsVolumesReachTheMenuMusicWhilePlaying()
        {
            ToMainMenu();
            Assert.True(CriAudioManager.Singleton.isSoundPlaying(UIManager.s_menuMusicPerams));
            Program.Run("click " + Root + "MainMenuWindow/MainMenu/Buttons/Settings");
            Program.Run("click " + Root + "SettingsWindow/Buttons/Audio");
            // Two LeftArrows on the master row leave the music category at 0.75.
            Program.Run("key LeftArrow");
            Program.Run("key LeftArrow");
            Assert.Equal(0.75f, CriAtomExCategory.GetVolume(CriAudioManager.MUSIC_CATEGORY), 4);
            // One row down and a LeftArrow lower the music volume, so the category volume becomes
            // master times music, for example 0.75 × MusicVolume. A MusicVolume under 1 shows the
            // step really lowered it.
            Program.Run("key DownArrow");
            Program.Run("key LeftArrow");
            Assert.Equal(0.75f * CriAudioManager.Singleton.MusicVolume, CriAtomExCategory.GetVolume(CriAudioManager.MUSIC_CATEGORY), 4);
            Assert.True(CriAudioManager.Singleton.MusicVolume < 1f);
            Assert.True(CriAudioManager.Singleton.isSoundPlaying(UIManager.s_menuMusicPerams));
        }
    }
}
