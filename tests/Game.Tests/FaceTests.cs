using System.Collections.Generic;
using ALDELIX;
using ALRALIA;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>The face: lip sync onto the mouth's additive clips, emotion poses, wrinkles on the material.</summary>
    public class FaceTests : EngineTest
    {
        private class Persona : T_FD77464D { public void MakeInstance() => _1DF89EC9C(); }

        [Fact]
        public void AFaceWithoutItsRootOrSetIsLeftAlone()
        {
            var actor = new T_FD77464D { nodeName = "Max" };
            var model = new GameObject("Max");
            var anim = model.AddComponent<Animation>();
            var infos = new List<Blackboard.AnimationTrack>();
            // No mouth root on the rig nor at either fixed path: the mouth is never asked for weights.
            var mouth = new StoryEngine.MouthAnimator(ref infos, model, anim, actor);
            float feather = 0f;
            mouth.HandleDialog(ref infos, ref feather, (t, w) => throw new System.Exception("asked"), 0f);
            Assert.Equal(0f, feather);
            // No face root: an emotion event passes its share on untouched.
            var face = new Gameplay.FaceEmotionController(ref infos, model, anim, actor);
            Assert.Equal(0.7f, face.HandleEmotionEvent(ref infos, new T_2188093C { crossFade = 1f, weights = new List<float> { 1f } }, 0f, 0.7f));
            Assert.Empty(infos);
            // A mouth root but two viseme sets under the actor: setup refuses.
            new GameObject("Mouth_Root").transform.parent = model.transform;
            model.AddComponent<T_FBE2EFC2>().m_mouthRoot = model.transform.Find("Mouth_Root");
            actor.AddChild(new T_A12C79C4 { Visemes = new T_29D6BE04[0] });
            actor.AddChild(new T_A12C79C4 { Visemes = new T_29D6BE04[0] });
            Assert.Throws<System.InvalidOperationException>(() => new StoryEngine.MouthAnimator(ref infos, model, anim, actor));
        }

        [Fact]
        public void WrinkleWeightsReachTheCharactersMaterial()
        {
            var actor = new Persona { nodeName = "Max" };
            actor.MakeInstance();
            var character = actor.Instance.AddComponent<VibrantEffect>();
            character.m_wrinkleMaterial = new Material();
            var wrinkles = new FaceWrinkleProperties { owner = actor };
            wrinkles.WrinkleWeight1 = 0.5f;
            wrinkles.WrinkleWeight6 = -0.25f;
            Engine.Frame();
            Assert.Equal(new Vector4(0f, 0.5f, 0f, 0f), character.m_wrinkleMaterial.GetVector("_WrinkleWeights03"));
            Assert.Equal(new Vector4(0f, 0f, -0.25f, 0f), character.m_wrinkleMaterial.GetVector("_WrinkleWeights47"));
        }
    }
}
