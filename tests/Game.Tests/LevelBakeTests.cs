/*
 * Runs the game with the bake-animations build option, switches to level E1_Level1 and waits for
 * the bake to request quit. It then reads the two files written to persistent storage: the scene
 * data lists the intro sequence, the actor and its bones, and the stream header gives the frame
 * count. Loaded back as baked data and sampled at two times, they move the actor's mouth bone.
 * Dispose clears the object registry that the level load fills.
 */
using System.IO;
using AnimationBaking;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>Animation baking (-bakeAnimations) through the level switch.</summary>
    public class LevelBakeTests : EngineTest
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
            // Save data is marked loaded and two frames pass before the build option is set and
            // the level switch begins.
            game.m_gameDataManager.SaveDataLoaded();
            Frames(2);
            game.SetBuildOptions(GameManager.eBuildOptions.kBakeAnimations, true);
            game.m_levelManager.SwitchToLevel(game.m_gameDataManager.GetLevel("E1_Level1"));
            // At most 2000 frames, stopping as soon as the bake asks to quit.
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

            // The frames hold the clips' curves as the voice line and the emotion weighted them: read back, the mouth moves.
            ALRALIA.T_8BE82202 project = game.m_levelManager.CurrentLoadedLevel.m_sceneProjects[0];
            // Both files are loaded and bound to the level's first scene project before sampling.
            IBakedAnimDataProvider baked = BundledBakedAnimData.LoadFromBytes(File.ReadAllBytes(path + ".bytes"), File.ReadAllBytes(path + ".str.bytes"));
            Assert.True(baked.Initialize(project));
            var intro = (ALRALIA.T_58A5E6E2)BRAROTOR.DataObjectRegistry.GetRegisteredObject("e1-intro");
            Transform mouth = ((ALRALIA.T_FD77464D)BRAROTOR.DataObjectRegistry.GetRegisteredObject("e1-max")).Instance.transform.Find("Head/Mouth_Root");
            // Sampling the intro at 0.5 s and then at 1.7 s must leave the mouth bone in a
            // different place.
            baked.Sample(intro, 0.5f);
            Vector3 before = mouth.localPosition;
            baked.Sample(intro, 1.7f);
            Assert.NotEqual(before, mouth.localPosition);
        }
    }
}
