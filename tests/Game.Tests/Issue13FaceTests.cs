using System.Collections.Generic;
using ALDELIX;
using ALRALIA;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>The face: lip sync onto the mouth's additive clips, emotion poses, wrinkles on the material.</summary>
    public class Issue13FaceTests : EngineTest
    {
        private class Persona : T_FD77464D { public void MakeInstance() => _1DF89EC9C(); }

        private static T_8F32748D Clip(string name) =>
            new T_8F32748D { clipName = name, animAsset = new BRAROTOR.T_1FCDEA54 { m_asset = new AnimationClip { name = name, length = 1f } } };

        /// <summary>A frame of the lip-sync track: the viseme of the phoneme at full weight.</summary>
        private static T_E6DC38C8 Frame(float time, string phoneme)
        {
            var frame = new T_E6DC38C8 { Time = time };
            frame.Elements.Add(new T_7F406960 { VisemeIndex = T_7958B6D7.GetMSVisemeIndexFromPhoneme(phoneme), Weight = 1f });
            return frame;
        }

        [Fact]
        public void TheMouthTakesTheVisemeWeightsOfTheLineAtTheTime()
        {
            var actor = new T_FD77464D { nodeName = "Max" };
            actor.AddChild(new T_A12C79C4 { Visemes = new[] { new T_29D6BE04 { Animation = Clip("V_Rest") }, new T_29D6BE04 { Animation = Clip("V_AH"), featherSetModifier = 0.5f } } });
            var model = new GameObject("Max");
            var mouth = new GameObject("Mouth");
            mouth.transform.parent = model.transform;
            model.AddComponent<T_FBE2EFC2>().m_mouthRoot = mouth.transform;
            var anim = model.AddComponent<Animation>();
            var infos = new List<Blackboard.AnimationTrack>();
            var animator = new StoryEngine.MouthAnimator(ref infos, model, anim, actor);

            var track = new T_760B8346();
            track.AddFrame(Frame(0f, "x"));
            track.AddFrame(Frame(0.1f, "AH"));
            var line = new T_BDDE6CE0 { dialogClip = new T_F24F8B5F { AnimationTrack = track }, strength = 1f };
            float feather = 0f;
            animator.HandleDialog(ref infos, ref feather, line.GetVisemeWeights, 0.075f);

            Assert.Equal((0.25f, 0.75f), (infos[0].m_weight, infos[1].m_weight));
            Assert.Equal(0.25f + 0.375f, feather, 4);
            Assert.All(infos, i => Assert.Equal((62, AnimationBlendMode.Additive, mouth.transform), (i.m_state.layer, i.m_state.blendMode, i.m_state.mixingTransforms[0])));
        }

        [Fact]
        public void EmotionEventsBlendTheirPosesOverTheNeutralFace()
        {
            var actor = new T_FD77464D { nodeName = "Max" };
            actor.AddChild(new T_2DF7735C { poseAnimations = new[] {
                new T_A1DC6F28 { poseAnim = Clip("E_Face_Neutral") },
                new T_A1DC6F28 { poseAnim = Clip("E_Happy") },
                new T_A1DC6F28 { poseAnim = Clip("E_Sad") } } });
            var model = new GameObject("Max");
            var face = new GameObject("Face");
            face.transform.parent = model.transform;
            model.AddComponent<FaceRig>().m_faceRoot = face.transform;
            var infos = new List<Blackboard.AnimationTrack>();
            var controller = new Gameplay.FaceEmotionController(ref infos, model, model.AddComponent<Animation>(), actor);

            T_2188093C Emotion(float happy, float sad, float crossFade) =>
                new T_2188093C { startTime = 0f, duration = 2f, crossFade = crossFade, strength = 1f, weights = new List<float> { 0f, happy, sad } };
            controller.ResetSortedWeightObjects();
            float remaining = controller.HandleEmotionEvent(ref infos, Emotion(0.8f, 0f, 0.5f), 1f, 1f);
            remaining = controller.HandleEmotionEvent(ref infos, Emotion(0f, 1f, 1f), 1f, remaining);
            controller.ProcessWeights(ref infos, 0);

            Assert.Equal(0f, remaining, 4);
            Assert.Equal((1f, 0.2f, 0.5f), (infos[0].m_weight, infos[1].m_weight, infos[2].m_weight));
            Assert.Equal((1, AnimationBlendMode.Blend), (infos[0].m_state.layer, infos[0].m_state.blendMode));
            Assert.Equal((61, AnimationBlendMode.Additive, face.transform), (infos[2].m_state.layer, infos[2].m_state.blendMode, infos[2].m_state.mixingTransforms[0]));
        }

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
