/*
 * Checks small pieces of the animation data layer directly, without starting the game: value
 * tracks, bone name helpers, the speech pose blender on T_B3C32ECF, wrinkle weights forwarded to a
 * character component, and the random start time initializer. The blender and the initializer show
 * their results only after an Engine.Frame, while the other tests assert straight after their
 * calls. Each test builds its own objects and shares no state with the others.
 */
using System.Collections.Generic;
using ALDELIX;
using ALRALIA;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>Animation data: interpolated tracks, bone paths, the speech pose blend, face wrinkles, random start time.</summary>
    public class AnimationDataTests : EngineTest
    {
        /// <summary>
        /// Makes _1DF89EC9C callable as MakeInstance. The wrinkle test calls it, after which
        /// actor.Instance is set.
        /// </summary>
        private class Actor : BRAROTOR.T_4B84CB26 { public void MakeInstance() => _1DF89EC9C(); }

        [Fact]
        public void TracksGiveTheBlendedValueBetweenTheirSamples()
        {
            var v = new Vector3Animation();
            v.AddPoint(1f, Vector3.zero);
            v.AddPoint(3f, new Vector3(10f, 0f, 0f));
            // With samples x=0 at t=1 and x=10 at t=3, t=1.5 is a quarter of the span, giving 2.5.
            // At t=5, past the last sample, the value holds at 10.
            Assert.Equal(2.5f, v.GetInterpolatedValueAtTime(1.5f).x, 3);
            Assert.Equal(10f, v.GetInterpolatedValueAtTime(5f).x, 3);

            var f = new FloatAnimation();
            f.AddPoint(new FloatSample { Time = 1f, Value = 0f });
            f.AddPoint(new FloatSample { Time = 3f, Value = 10f });
            Assert.Equal(2.5f, f.GetInterpolatedValueAtTime(1.5f), 3);

            var b = new Vector3InterpolationBuffer();
            b.AddPoint(1f, Vector3.zero);
            b.AddPoint(3f, new Vector3(10f, 0f, 0f));
            Assert.Equal(2.5f, b.GetInterpolatedValueAtTime(1.5f).x, 3);
            // The interpolation buffer matches the other tracks: 2.5 at t=1.5 and 5 at the
            // midpoint t=2.
            Assert.Equal(5f, b.GetInterpolatedValueAtTime(2f).x, 3);
        }

        [Fact]
        public void AKeyMarkedIgnoreInterpolateHoldsThePreviousValue()
        {
            var b = new Vector3InterpolationBuffer();
            b.AddPoint(1f, Vector3.zero);
            // With IgnoreInterpolate on the t=3 key, the span from t=1 holds the earlier value
            // (zero at t=2) and takes one only at t=3.
            b.AddPoint(new Vector3Sample { Time = 3f, Value = Vector3.one, IgnoreInterpolate = true });
            Assert.Equal(Vector3.zero, b.GetInterpolatedValueAtTime(2f));
            Assert.Equal(Vector3.one, b.GetInterpolatedValueAtTime(3f));
        }

        [Fact]
        public void BonePathsSplitAndParse()
        {
            // "A/B/C" splits at its last slash into path "A/B" and name "C". Its parent chain is
            // ["A","A/B"], so it has 2 parents and three segments. An empty name throws
            // ArgumentNullException.
            T_2D750D33.GetPathAndNameFromFullBoneName("A/B/C", out string path, out string name);
            Assert.Equal(("A/B", "C"), (path, name));
            Assert.Equal(new List<string> { "A", "A/B" }, T_2D750D33.GetAllBonesFromBoneName("A/B/C"));
            Assert.Equal(2, T_2D750D33.GetNumBoneParents("A/B/C"));
            Assert.Equal(new[] { "A", "B", "C" }, T_2D750D33.SplitBoneName("A/B/C"));
            Assert.Throws<System.ArgumentNullException>(() => T_2D750D33.GetPathAndNameFromFullBoneName("", out path, out name));
        }

        [Fact]
        public void TheSpeechPoseIsBlendedOntoFeatheredBones()
        {
            var root = new GameObject("Root");
            var jaw = new GameObject("Jaw");
            jaw.transform.parent = root.transform;
            var anim = root.AddComponent<Animation>();
            var blender = root.AddComponent<T_B3C32ECF>();
            // Only Root/Jaw has a feather weight, 1. PostCreate is called before the set is handed
            // to the blender.
            var feather = new T_8A94A29A { boneWeights = new List<T_2EC06D7A> { new T_2EC06D7A { boneName = "Root/Jaw", boneWeight = 1f } } };
            feather.PostCreate();
            // Local helper building a two-bone frame (Root, Root/Jaw) where only the jaw carries a
            // position.
            T_9DCAD687[] Frame(Vector3 jawPos)
            {
                var f = new[] { new T_9DCAD687 { boneName = "Root" }, new T_9DCAD687 { boneName = "Root/Jaw" } };
                f[1].AddPosition(jawPos);
                return f;
            }
            blender.SetFeatherSet(feather);
            blender.SetAnimation(anim);
            blender.SetBaseFrame(Frame(Vector3.zero));
            blender.SetCurrentFrame(Frame(Vector3.zero));
            blender.SetSpeechFrame(Frame(new Vector3(0f, -2f, 0f)));
            // The base and current frames put the jaw at y=0 and the speech frame at y=-2. With
            // weight 0.5 and a jaw feather of 1, one frame leaves the jaw at -1, halfway.
            blender.SetSpeechFrameWeight(0.5f, 1f);
            Engine.Frame();
            Assert.Equal(-1f, jaw.transform.localPosition.y, 3);
        }

        [Fact]
        public void WrinkleWeightsReachTheCharacterOnceItsInstanceExists()
        {
            var actor = new Actor { nodeName = "Max" };
            var wrinkles = new FaceWrinkleProperties { owner = actor };
            // WrinkleWeight2 is set before the instance exists, and WrinkleWeight5 after
            // VibrantEffect is added. Both reach the component, so a value set early is held and
            // applied once the character is there.
            wrinkles.WrinkleWeight2 = 0.5f;
            actor.MakeInstance();
            var character = actor.Instance.AddComponent<VibrantEffect>();
            wrinkles.WrinkleWeight5 = -0.25f;
            Assert.Equal((0.5f, -0.25f), (character.m_wrinkleWeight2, character.m_wrinkleWeight5));
        }

        [Fact]
        public void TheRandomStartTimeFallsInsideTheRange()
        {
            var go = new GameObject("Prop");
            var anim = go.AddComponent<Animation>();
            var clip = new AnimationClip { name = "Loop", length = 2f };
            anim.AddClip(clip, "Loop");
            anim.clip = clip;
            var init = go.AddComponent<AnimationRandomTimeInitializer>();
            init.m_animation = anim;
            // The range ends are given high first (0.8, then 0.6). After one frame the clip's
            // normalizedTime still lies between 0.6 and 0.8.
            init.m_startRange = 0.8f;
            init.m_endRange = 0.6f;
            Engine.Frame();
            Assert.InRange(anim["Loop"].normalizedTime, 0.6f, 0.8f);
        }
    }
}
