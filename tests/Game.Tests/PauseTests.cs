/*
 * Checks that the pause window freezes the first level's intro timeline and its game-state changes
 * while the pause music plays, and that closing the window lets both carry on.
 */
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>The pause menu over the first level's intro: the intro holds while paused and goes on after.</summary>
    public class PauseTests : EngineTest
    {
        public override void Dispose()
        {
            // The data objects registered during the level are cleared before the base cleanup, so
            // the next test does not start with them.
            BRAROTOR.DataObjectRegistry.Clear();
            base.Dispose();
        }

        [Fact]
        public void EscapePausesTheIntroWithItsMusicAndEscapeAgainCarriesOn()
        {
            TimelineTests.StartLevel();
            GameStateModel model = GameManager.Instance.m_gameStateManager.GetCurrentModel();
            Frames(36);
            Program.Run("key Escape");
            Assert.True(WindowManager.Singleton.IsWindowOpen("PauseWindow"));
            // The timeline time and the pause music voice are captured as the window opens. 240
            // frames later the time must be unchanged and the neighbour value still 0.
            float paused = TimelineManager.GetTimeline(null).CurrentTime;
            T_F95A4243 music = T_E7AEA2C5.m_pauseMenuToken.GetVoice(T_E7AEA2C5.s_pauseMenuTokenID);
            Frames(240);
            Assert.Equal(paused, TimelineManager.GetTimeline(null).CurrentTime);
            Assert.Equal(0, model.GetVal("E1_TalkedToNeighbour"));
            Assert.Equal(T_F95A4243.ePlayStatus.kPlaying, music.PlayState);

            Program.Run("key Escape");
            Assert.False(WindowManager.Singleton.IsWindowOpen("PauseWindow"));
            // Closing the window moves the music to stopping, not stopped. 130 frames of resumed
            // play then bring the neighbour value to 2.
            Assert.Equal(T_F95A4243.ePlayStatus.kStopping, music.PlayState);
            Frames(130);
            Assert.Equal(2, model.GetVal("E1_TalkedToNeighbour"));
        }
    }
}
