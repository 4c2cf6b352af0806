using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>The actor of E1_Level1 as the level loads it: its intro clip's root motion, lip sync and emotion.</summary>
    public class ActorTests : EngineTest
    {
        public override void Dispose()
        {
            BRAROTOR.DataObjectRegistry.Clear();
            base.Dispose();
        }

        /// <summary>Starts the level and plays its intro to the time; the actor Max with its model's animation.</summary>
        private static ALRALIA.T_FD77464D PlayIntroTo(float time, out Animation animation)
        {
            T_BC4FDA9D level = TimelineTests.StartLevel();
            for (int i = 0; i < 600 && TimelineManager.GetTimeline(null).CurrentTime < time; i++) Frames(1);
            var max = TimelineTests.Find<ALRALIA.T_FD77464D>(level, "e1-max");
            animation = max.Instance.GetComponent<Animation>();
            return max;
        }

        [Fact]
        public void TheActorWalksByItsClipsRootMotion()
        {
            ALRALIA.T_FD77464D max = PlayIntroTo(1f, out _);
            float time = TimelineManager.GetTimeline(null).CurrentTime;
            // The walk clip's root goes 1 unit forward over its 2 s, from where the actor stands; past the clip it stays there.
            Assert.True(Vector3.Distance(new Vector3(-2f, 0f, time / 2f), max.Instance.transform.localPosition) < 0.001f);
            for (int i = 0; i < 600 && TimelineManager.GetTimeline(null).CurrentTime < 2.5f; i++) Frames(1);
            Assert.True(Vector3.Distance(new Vector3(-2f, 0f, 1f), max.Instance.transform.localPosition) < 0.001f);
        }

        [Fact]
        public void TheMouthFollowsTheVoiceLinesVisemes()
        {
            PlayIntroTo(1.45f, out Animation animation);
            float lineTime = TimelineManager.GetTimeline(null).CurrentTime - 1.2f;
            // Between the line's first two frames (rest at 0, AA at 0.5 s), on the speech layer, masked to the mouth.
            Assert.Equal(1f - lineTime / 0.5f, animation["V_Rest"].weight, 3);
            Assert.Equal(lineTime / 0.5f, animation["V_AA"].weight, 3);
            Assert.Equal(0f, animation["V_OO"].weight);
            Assert.Equal((62, AnimationBlendMode.Additive, "Mouth_Root"), (animation["V_AA"].layer, animation["V_AA"].blendMode, animation["V_AA"].mixingTransforms[0].name));
        }

        [Fact]
        public void TheFaceTakesTheEmotionOverItsNeutralPose()
        {
            PlayIntroTo(1.5f, out Animation animation);
            Assert.Equal((1f, 0.8f, 0f), (animation["E_Face_Neutral"].weight, animation["E_Happy"].weight, animation["E_Sad"].weight));
            Assert.Equal((1, AnimationBlendMode.Blend), (animation["E_Face_Neutral"].layer, animation["E_Face_Neutral"].blendMode));
            Assert.Equal((61, AnimationBlendMode.Additive, "Face_Root"), (animation["E_Happy"].layer, animation["E_Happy"].blendMode, animation["E_Happy"].mixingTransforms[0].name));
            // Past the event, the pose is let go.
            for (int i = 0; i < 600 && TimelineManager.GetTimeline(null).CurrentTime < 2.6f; i++) Frames(1);
            Assert.Equal(0f, animation["E_Happy"].weight);
        }
    }
}
