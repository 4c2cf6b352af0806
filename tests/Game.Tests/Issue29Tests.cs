using System.IO;
using _18B699770;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>Animation baking (-bakeAnimations) through the level switch.</summary>
    public class Issue29Tests : EngineTest
    {
        public override void Dispose()
        {
            BRAROTOR.DataObjectRegistry.Clear();
            base.Dispose();
        }

        [Fact]
        public void SwitchingToALevelWithAnActorBakesItsScenesFramesThenQuits()
        {
            Program.BuildFirstScene();
            Frames(5);
            GameManager game = GameManager.Instance;
            game.m_gameDataManager.SaveDataLoaded();
            Frames(2);
            game.SetBuildOptions(GameManager.eBuildOptions.kBakeAnimations, true);
            game.m_levelManager.SwitchToLevel(game.m_gameDataManager.GetLevel("E1_Level1"));
            for (int i = 0; i < 2000 && !Engine.QuitRequested; i++) Frames(1);
            Assert.True(Engine.QuitRequested);

            string path = Path.Combine(Persistent, "ANIM_E1_Level1");
            var scene = new BakedSceneData();
            scene.Read(new BinaryBufferReader(File.ReadAllBytes(path + ".bytes")));
            Assert.Equal(new[] { "e1-intro" }, scene.m_sequenceIds);
            Assert.Equal("e1-max", scene.m_objects[0].m_objectId);
            Assert.Contains("Mouth_Root", scene.m_objects[0].m_boneNames);
            var header = new AnimSequenceFileHeader();
            header.Read(new BinaryBufferReader(File.ReadAllBytes(path + ".str.bytes")));
            Assert.InRange(header.m_numFrames, 180, 181); // the intro's 3 s at 60 frames a second
        }
    }
}
