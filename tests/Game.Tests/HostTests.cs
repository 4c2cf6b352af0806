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
            Assert.True(Input.GetKeyUp(KeyCode.Escape));
            Program.Run("show");
            Assert.Contains("GameManager [GameManager, Output, MouseInput, SteamManager, CriAudioManager]", Log.ToString());
            Program.Run("quit");
            Assert.True(Engine.QuitRequested);
        }
    }
}
