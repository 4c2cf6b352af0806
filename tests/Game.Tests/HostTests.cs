/*
 * Runs host commands on the first scene: frames advances Time.frameCount, key leaves a key-up,
 * show writes each object with its components (and label text) to the log, and quit sets the
 * engine's quit flag. A popup opened through UIController is then checked the same way, through
 * its listed title, message and button labels.
 */
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class HostTests : EngineTest
    {
        [Fact]
        public void FramesKeyShowAndQuitRunOnTheFirstScene()
        {
            Program.BuildFirstScene();
            Program.Run("frames 3");
            Assert.Equal(3, Time.frameCount);
            Program.Run("key Escape");
            // The key command has already released the key when it returns, so no extra frame is
            // needed before the check.
            Assert.True(Input.GetKeyUp(KeyCode.Escape));
            Program.Run("show");
            Assert.Contains("GameManager [GameManager, Output, MouseInput, SteamManager, CriAudioManager, TimelineManager, TimelineRenderer]", Log.ToString());
            Assert.Contains("UIRoot(Clone) [UIRoot]\n  Camera [Camera, UICamera]\n    SplashScreenWindow [UIPanel, T_EDB11480]", Log.ToString().Replace("\r", ""));
            Program.Run("quit");
            Assert.True(Engine.QuitRequested);
        }

        [Fact]
        public void ThePopupOpensOverTheStartWithItsTitleMessageAndButton()
        {
            Program.BuildFirstScene();
            Program.Run("frames 2");
            UIController.Singleton.EnablePopup("Saved", "All done", "Okay", () => { });
            // One frame lets the popup appear before show lists it.
            Program.Run("frames 1");
            Program.Run("show");
            string shown = Log.ToString();
            Assert.Contains("ModalPopup [UIPanel, BadgeCheckPopup]", shown);
            Assert.Contains("Title [UILabel] \"Saved\"", shown);
            Assert.Contains("Text [UILabel] \"All done\"", shown);
            Assert.Contains("Label [UILabel] \"Okay\"", shown);
            Assert.True(UIController.Singleton.PopupEnabled());
        }
    }
}
