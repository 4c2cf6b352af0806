/*
 * Drives cutscene code both directly and through the running game. An actor motion applier is fed
 * keyed events and a root-motion walk clip, and the actor's resulting local position and rotation
 * are checked. The skip key is pressed during the level's intro. A loop node is spliced into the
 * story graph ahead of the intro's end marker. The applier test builds its events by hand with
 * Line and Keys, while the other two start the level through TimelineTests.StartLevel and advance
 * it with Frames and PlayTo.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>Timelines: cutscene motion, skips, loop and end markers.</summary>
    public class CutsceneTests : EngineTest
    {
        public override void Dispose()
        {
            // The registry is emptied here as well as in the EngineTest constructor, so objects
            // registered during this test are not left for the next one.
            BRAROTOR.DataObjectRegistry.Clear();
            base.Dispose();
        }

        private static CurveSystem.SplineCurve Line(float from, float to)
        {
            // Two segments on knots 0 and 1: the first carries slope to - from and offset from,
            // the second holds to. The assertions below read it as halfway at 0.5 and at its end
            // value after 1.
            return new CurveSystem.SplineCurve { xScale = 1f, yScale = 1f, fx1 = new[] { 0f, 1f }, fCoeff = new[] { new Vector4(0f, 0f, to - from, from), new Vector4(0f, 0f, 0f, to) } };
        }

        /// <summary>A keyed event over its first second, moving the actor's local position and turning it (Euler degrees) from zero.</summary>
        private static BRAROTOR.T_B6AF9197 Keys(ALRALIA.T_FD77464D actor, BRAROTOR.T_F53DDC15 mode, Vector3 move, Vector3 turn)
        {
            // The event starts at 0 and lasts 1 s, so each curve is halfway at 0.5 s and holds its
            // end value afterwards.
            var keys = new BRAROTOR.T_B6AF9197 { owner = actor, mode = mode, startTime = 0f, duration = 1f, crossFade = 1f, keyedProperties = new List<BRAROTOR._157877B0D.KeyableProperty>() };
            var position = new BRAROTOR._157877B0D.KeyableVector3Property { property = "localPosition", ownerEvent = keys, x = Line(0f, move.x), y = Line(0f, move.y), z = Line(0f, move.z) };
            var rotation = new BRAROTOR._157877B0D.KeyableQuaternionProperty { property = "localRotation", ownerEvent = keys };
            (rotation.x, rotation.y, rotation.z) = (Line(0f, turn.x), Line(0f, turn.y), Line(0f, turn.z));
            keys.keyedProperties.Add(position);
            keys.keyedProperties.Add(rotation);
            // PostCreate runs only once both properties are in keyedProperties with their
            // ownerEvent and curves already set.
            position.PostCreate();
            rotation.PostCreate();
            return keys;
        }

        [Fact]
        public void ACutsceneActorTakesItsKeyedPositionAndRotationThenRootMotionMovesItOn()
        {
            Program.BuildFirstScene();
            Frames(2);
            var actor = new ALRALIA.T_FD77464D();
            var mode = new BRAROTOR.T_F53DDC15();
            // The keys move the actor 2 units along x and turn it 90 degrees about y over the
            // first second.
            BRAROTOR.T_B6AF9197 keys = Keys(actor, mode, new Vector3(2f, 0f, 0f), new Vector3(0f, 90f, 0f));
            // A walk clip of 2 s whose root goes 1 unit forward (z) and turns 30 degrees over its length.
            var walk = new ALRALIA.T_90901777
            {
                owner = actor, mode = mode, startTime = 1f, duration = 2f, crossFade = 1f, track = new BRAROTOR.T_C89750F(),
                animation = new ALRALIA.T_8F32748D
                {
                    rootMotion = ALRALIA.T_8F32748D.RootMotionType.kZFacing,
                    animAsset = new BRAROTOR.T_1FCDEA54 { m_asset = new AnimationClip { length = 2f } },
                    rootMotionData = new ALDELIX.T_EA18063B { transZ = new CurveSystem.SplineCurve { xScale = 2f, yScale = 1f, fx1 = new[] { 0f, 1f }, fCoeff = new[] { new Vector4(0f, 0f, 1f, 0f), new Vector4(0f, 0f, 0f, 1f) } }, facing = new CurveSystem.SplineCurve { xScale = 2f, yScale = 1f, fx1 = new[] { 0f, 1f }, fCoeff = new[] { new Vector4(0f, 0f, 30f, 0f), new Vector4(0f, 0f, 0f, 30f) } } },
                },
            };
            var applier = new Cutscene_System.ActorMotionApplier();

            // Each call gives the applier one time's events, applies them to the actor and clears
            // them, so nothing is carried into the next call.
            void At(float time, params BRAROTOR.T_7EEB648C[] events)
            {
                applier.objectToAffect = actor;
                foreach (BRAROTOR.T_7EEB648C e in events) applier.AddEvent(e, time);
                applier.Apply(time);
                applier.Clear();
            }

            // At 0.5 s the keys are halfway, giving x 1 and 45 degrees of yaw, and the walk, which
            // starts at 1 s, adds nothing.
            At(0.5f, keys, walk);
            Assert.Equal(new Vector3(1f, 0f, 0f), actor.localPosition);
            Assert.True(Quaternion.Angle(Quaternion.Euler(0f, 45f, 0f), actor.localRotation) < 0.1f);

            // Past the keys the actor holds their end, and the clip's root motion since then is added in its heading.
            At(2f, keys, walk);
            // The walk has run 1 s of its 2, which is 0.5 forward and 15 degrees. Turned by the 90
            // degree heading, that step lands on x, giving (2.5, 0, 0), and the yaw is 90 + 15 =
            // 105.
            Assert.True(Vector3.Distance(new Vector3(2f, 0f, 0f) + Quaternion.Euler(0f, 90f, 0f) * new Vector3(0f, 0f, 0.5f), actor.localPosition) < 0.001f);
            Assert.True(Quaternion.Angle(Quaternion.Euler(0f, 105f, 0f), actor.localRotation) < 0.1f);

            // A second keyed event active with the first adds its own keys, a lift and a tilt.
            At(0.5f, keys, Keys(actor, mode, new Vector3(0f, 2f, 0f), new Vector3(90f, 0f, 0f)));
            // Both keyed events are halfway, giving x 1 from the first and y 1 from the second,
            // and their rotations compose as yaw 45 then pitch 45.
            Assert.True(Vector3.Distance(new Vector3(1f, 1f, 0f), actor.localPosition) < 0.001f);
            Assert.True(Quaternion.Angle(Quaternion.Euler(0f, 45f, 0f) * Quaternion.Euler(45f, 0f, 0f), actor.localRotation) < 0.1f);

            // Two half cross-faded walks on track 0 leave track 1's walk half its weight: 0.25 + 0.25 + 0.25 of
            // the half unit walked by 1 s.
            ALRALIA.T_90901777 Walk(int track, float crossFade) => new ALRALIA.T_90901777
            {
                owner = actor, mode = mode, startTime = 0f, duration = 2f, crossFade = crossFade, track = new BRAROTOR.T_C89750F { index = track }, animation = walk.animation,
            };
            (actor.localPosition, actor.localRotation) = (Vector3.zero, Quaternion.identity);
            // All three walks start at 0 and are sampled at 1 s, and the actor was reset to the
            // origin, so z holds only their weighted root motion.
            At(1f, Walk(0, 0.5f), Walk(0, 0.5f), Walk(1, 1f));
            Assert.Equal(0.75f, actor.localPosition.z, 3);
        }

        private static void PlayTo(float time)
        {
            // Steps one frame at a time until the timeline GetTimeline returns for null reaches
            // time, and the 600-frame cap ends the loop if it never does.
            for (int i = 0; i < 600 && TimelineManager.GetTimeline(null).CurrentTime < time; i++) Frames(1);
        }

        [Fact]
        public void TheSkipKeyJumpsTheIntroToItsEndActingOnlyOnTheEventsMarkedForASkip()
        {
            TimelineTests.StartLevel();
            GameManager game = GameManager.Instance;
            Assert.Equal(eGameMode.kCutscene, game.m_gameModeManager.CurrentMode);
            CriAudioManager.PlayBackToken token = null;
            // The rain is started before the skip, and token lets the test ask afterwards whether
            // its voice still exists.
            uint rain = CriAudioManager.Singleton.PlaySound(new CriAudioManager.CriPlayParams("Ambience_Rain", "Global", null, CriAudioManager.ePriorityLevel.Low, 1f, 0, 1f, false), ref token, 0);

            // Space skips the intro, and two frames later the graph is on End with the timeline at
            // its 3 s end.
            Program.Run("key Space");
            Frames(2);
            Assert.Equal("End", game.m_graphManager.CurrentGraphNode.nodeName);
            Assert.InRange(TimelineManager.GetTimeline(null).CurrentTime, 3f, 3.1f);
            // The cue stop evaluates during a skip; the checkpoint does not.
            Assert.Null(token.GetVoice(rain));
            Assert.False(game.m_gameStateManager.CurrentModelHasCheckpoint("E1_S01_A"));
        }

        [Fact]
        public void AnEndMarkerUnderALoopNodeRewindsTheSequenceUntilItsLoopsAreDone()
        {
            T_BC4FDA9D level = TimelineTests.StartLevel();
            GameManager game = GameManager.Instance;
            // The intro's sequence ends at 3 s, which is the end marker that both PlayTo passes
            // cross.
            var intro = TimelineTests.Find<ALRALIA.T_58A5E6E2>(level, "e1-intro");
            Assert.Equal(3f, intro.sequenceEndTime);
            // A loop node that runs the intro twice, whose one output leads to the node that
            // followed the current one (End in the later asserts).
            var loop = new _1C948E24B._14FDF87F1.T_20C23D { uniqueId = "e1-node-wait", nodeName = "Wait", modeObject = intro, numLoops = 2 };
            var end = game.m_graphManager.CurrentGraphNode.GetNext(false);
            loop.outputConnections = new List<BRAROTOR._165972D5F.T_7808CA07> { new BRAROTOR._165972D5F.T_7808CA07 { from = loop, to = end } };
            // Exits the current node with the loop node as next, and the frame after lets the
            // graph enter Wait.
            game.m_graphManager.SetNextAndExitCurrent(loop);
            Frames(1);
            Assert.Equal("Wait", game.m_graphManager.CurrentGraphNode.nodeName);

            // Playing to 2.9 s plus ten more frames crosses the end marker, so the first pass
            // rewinds the timeline below 1 s and stays on Wait.
            PlayTo(2.9f);
            Frames(10);
            Assert.True(TimelineManager.GetTimeline(null).CurrentTime < 1f);
            Assert.Equal("Wait", game.m_graphManager.CurrentGraphNode.nodeName);
            // On the second pass the loops are done, so the end marker moves the graph on to End.
            PlayTo(2.9f);
            Frames(10);
            Assert.Equal("End", game.m_graphManager.CurrentGraphNode.nodeName);
        }
    }
}
