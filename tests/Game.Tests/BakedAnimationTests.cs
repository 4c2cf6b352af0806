/*
 * Tests the baked animation path end to end. Bake builds a scene of two actors whose jaw bones are
 * posed each frame from the main timeline's time, adds four half-second sequences, and runs
 * SceneAnimBaker.BakeScene until its callback fires. The tests then read the written ".str.bytes"
 * frame file and ".bytes" scene file directly, load both into BundledBakedAnimData to drive the
 * bones, and run BakedAnimStreamer until a chunk is in use. Every test that calls Bake leaves
 * actors registered, so Dispose clears the registry before the base teardown. The last test calls
 * the trigger hotspot's handlers directly.
 */
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using AnimationBaking;
using ALRALIA;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>Baked animation: the scene baker, the bundled player, the chunk streamer; the trigger animation hotspot.</summary>
    public class BakedAnimationTests : EngineTest
    {
        /// <summary>
        /// Exposes _1DF89EC9C as MakeInstance; Actor calls it before reading Instance.
        /// </summary>
        private class Persona : T_FD77464D { public void MakeInstance() => _1DF89EC9C(); }

        /// <summary>Stands in for the engine's animation: poses the bone from the main timeline's time.</summary>
        private class Pose : MonoBehaviour
        {
            public Transform bone;
            /// <summary>
            /// The values expected after baking come from here: at t = 0.2 s the jaw sits at x 0.2
            /// with a yaw of 18°, and y stays 1.
            /// </summary>
            private void Update()
            {
                float t = TimelineManager.GetTimeline(null).CurrentTime;
                bone.localPosition = new Vector3(t, 1f, 0f);
                bone.localRotation = Quaternion.Euler(0f, t * 90f, 0f);
            }
        }

        /// <summary>
        /// Bake and Actor set these fields; the sampling tests then pass m_scene to Initialize and
        /// check m_jaw and m_kateJaw.
        /// </summary>
        private T_8BE82202 m_scene;
        private T_58A5E6E2 m_sequence;
        private Transform m_jaw, m_kateJaw;
        private Persona m_max, m_kate;

        public override void Dispose()
        {
            // Clearing first keeps the actors Bake registered from resolving in the next test.
            BRAROTOR.DataObjectRegistry.Clear();
            base.Dispose();
        }

        /// <summary>Bakes a scene of two actors whose jaws move 1 unit and turn 90° a second, each in its own half-second sequence, then both in one, and a sequence where none animates; returns the file's base path.</summary>
        private string Bake()
        {
            // The bake writes under Persistent, so that directory has to exist first.
            Directory.CreateDirectory(Persistent);
            Program.BuildFirstScene();
            Frames(5);
            m_scene = new T_8BE82202 { uniqueId = "bake-scene", nodeName = "Bake" };
            Persona max = m_max = Actor("bake-max", "Max", out m_jaw);
            m_kate = Actor("bake-kate", "Kate", out m_kateJaw);
            m_sequence = Sequence("bake-seq", max);
            m_scene.AddChild(m_sequence);
            m_scene.AddChild(Sequence("bake-kate-seq", m_kate)); // Max does not animate in it
            m_scene.AddChild(Sequence("bake-both", max, m_kate));
            m_scene.AddChild(Sequence("bake-still")); // no actor animates in it: left out of the file
            bool done = false;
            // The bake only finishes while frames run, and at most 200 are given; the assert makes
            // a stalled bake fail here rather than at the file reads.
            SceneAnimBaker.BakeScene(m_scene, () => done = true);
            for (int i = 0; i < 200 && !done; i++) Frames(1);
            Assert.True(done);
            // The tests append ".bytes" for the scene file and ".str.bytes" for the frame file to
            // this base path.
            return Path.Combine(Persistent, "ANIM_Bake");
        }

        /// <summary>
        /// Builds the bone hierarchy Head then Jaw under the instance, with Pose moving only Jaw.
        /// The actor is added to the scene and registered, which the bundled data needs to resolve
        /// it.
        /// </summary>
        private Persona Actor(string id, string name, out Transform jaw)
        {
            var actor = new Persona { uniqueId = id, nodeName = name };
            actor.MakeInstance();
            actor.Instance.AddComponent<T_FBE2EFC2>();
            actor.Instance.AddComponent<RotaryHeart.Lib.ObjectPointer>().SceneObject = actor;
            var head = new GameObject("Head").transform;
            head.parent = actor.Instance.transform;
            jaw = new GameObject("Jaw").transform;
            jaw.parent = head;
            actor.Instance.AddComponent<Pose>().bone = jaw;
            m_scene.AddChild(actor);
            BRAROTOR.DataObjectRegistry.RegisterObject(actor);
            return actor;
        }

        /// <summary>A half-second sequence in which each actor (if any) has an emotion and a checkpoint event.</summary>
        private static T_58A5E6E2 Sequence(string id, params Persona[] actors)
        {
            // Running from 0 to 0.5 s at 60 fps gives the 30 or 31 frames the first test accepts.
            var sequence = new T_58A5E6E2 { uniqueId = id, nodeName = id, sequenceStartTime = 0f, sequenceEndTime = 0.5f };
            sequence.timelineEventsPerSceneObject = new Dictionary<BRAROTOR.T_4B84CB26, List<BRAROTOR.TimelineEvent>>();
            foreach (Persona actor in actors)
                if (actor != null)
                    sequence.timelineEventsPerSceneObject[actor] = new List<BRAROTOR.TimelineEvent> { new T_2188093C { uniqueId = id + actor.uniqueId + "-emotion" }, new T_15BE0465 { uniqueId = id + actor.uniqueId + "-checkpoint" } };
            return sequence;
        }

        [Fact]
        public void TheBakerStepsTheSequenceAt60FpsAndWritesEachBoneFrame()
        {
            string path = Bake();
            var reader = new BinaryBufferReader(File.ReadAllBytes(path + ".str.bytes"));
            var header = new AnimSequenceFileHeader();
            header.Read(reader);
            // 0.5 s at 60 fps gives 30 steps, plus the starting frame unless the float clock drops
            // the last one.
            Assert.InRange(header.m_numFrames, 30, 31);
            var frame = new BakedFrame();
            var obj = new BakedObjectData();
            Vector3 pos = Vector3.zero;
            Quaternion rot = Quaternion.identity;
            reader.Seek((int)header.m_frameEntries[12].m_offset, SeekOrigin.Begin);
            frame.Read(reader);
            obj.Read(reader);
            // One object whose size is 4 + 2 × 12 = 28.
            Assert.Equal((1u, 4 + 2 * 12), (frame.numObjects, (int)obj.m_size)); // Head and Jaw
            // This reads the Head's translate and rotate first; the Jaw's follow.
            obj.ReadTranslate(ref pos, reader);
            obj.ReadRotate(ref rot, reader);
            obj.ReadTranslate(ref pos, reader);
            // Frame 12 is 12 / 60 = 0.2 s, so Pose put the jaw at x 0.2 and a yaw of 0.2 × 90 =
            // 18°.
            Assert.Equal(0.2f, pos.x, 3); // frame 12 = 0.2 s
            Assert.Equal(1f, pos.y, 3);
            obj.ReadRotate(ref rot, reader);
            Assert.Equal(18f, rot.eulerAngles.y, 0);

            var scene = new BakedSceneData();
            scene.Read(new BinaryBufferReader(File.ReadAllBytes(path + ".bytes")));
            // The order follows the AddChild calls, and "bake-still" is absent because no actor
            // animates in it. The two objects are the two actors.
            Assert.Equal(new List<string> { "bake-seq", "bake-kate-seq", "bake-both" }, scene.m_sequenceIds);
            Assert.Equal(2, scene.m_objects.Count);
        }

        [Fact]
        public void TheBundledDataSamplesEachBoneBetweenItsFrames()
        {
            string path = Bake();
            var data = BundledBakedAnimData.LoadFromBytes(File.ReadAllBytes(path + ".bytes"), File.ReadAllBytes(path + ".str.bytes"));
            Assert.True(data.Initialize(m_scene));
            m_jaw.localPosition = Vector3.zero;
            // 0.125 s is 7.5 frames at 60 fps, so x interpolates to 0.125 and the yaw to 11.25°.
            data.UpdateFrame(m_sequence, 0.125f); // half way between frames 7 and 8
            Assert.Equal(0.125f, m_jaw.localPosition.x, 3);
            Assert.InRange(m_jaw.localRotation.eulerAngles.y, 11.2f, 11.3f);
            data.UpdateFrame(m_sequence, 9f); // past the end: the last frame
            // The last frame is 29 / 60 ≈ 0.483 or 30 / 60 = 0.5, depending on whether the clock
            // dropped the end frame.
            Assert.InRange(m_jaw.localPosition.x, 0.48f, 0.51f); // 29 or 30 frames on: the float clock may drop the one at the end time
        }

        [Fact]
        public void TheBundledDataRefusesBadBytesAndNoSceneAndSkipsObjectsTheSceneLacks()
        {
            // A single byte is not a scene file, so loading returns null.
            Assert.Null(BundledBakedAnimData.LoadFromBytes(new byte[] { 1 }, new byte[0]));
            string path = Bake();
            // With the registry empty, no actor resolves. Initialize still succeeds for a scene
            // but fails for null, and the jaw stays where it was put.
            BRAROTOR.DataObjectRegistry.Clear();
            var data = BundledBakedAnimData.LoadFromBytes(File.ReadAllBytes(path + ".bytes"), File.ReadAllBytes(path + ".str.bytes"));
            Assert.False(data.Initialize(null));
            Assert.True(data.Initialize(m_scene));
            m_jaw.localPosition = Vector3.zero;
            data.UpdateFrame(m_sequence, 0.2f);
            Assert.Equal(Vector3.zero, m_jaw.localPosition);

            // Max's block is passed over whole, unresolved or with fewer bones than his data, and Kate's after it is read.
            var both = new T_58A5E6E2 { uniqueId = "bake-both" };
            // With only Kate registered, Max's block in "bake-both" is passed over whole. Kate's
            // jaw still gets its 0.2 s pose.
            BRAROTOR.DataObjectRegistry.RegisterObject(m_kate);
            data = BundledBakedAnimData.LoadFromBytes(File.ReadAllBytes(path + ".bytes"), File.ReadAllBytes(path + ".str.bytes"));
            Assert.True(data.Initialize(m_scene));
            data.UpdateFrame(both, 0.2f);
            Assert.Equal(0.2f, m_kateJaw.localPosition.x, 3);
            BRAROTOR.DataObjectRegistry.RegisterObject(m_max);
            // Detaching the jaw and rebuilding the bone list leaves Max fewer bones than his data
            // holds. His block must still be skipped so Kate's reads correctly.
            m_jaw.parent = null;
            m_max.Instance.GetComponent<T_FBE2EFC2>().UpdateBoneList(true);
            data = BundledBakedAnimData.LoadFromBytes(File.ReadAllBytes(path + ".bytes"), File.ReadAllBytes(path + ".str.bytes"));
            Assert.True(data.Initialize(m_scene));
            m_kateJaw.localPosition = Vector3.zero;
            data.UpdateFrame(both, 0.3f);
            Assert.Equal(0.3f, m_kateJaw.localPosition.x, 3);
        }

        /// <summary>
        /// Reads a private instance field by reflection. GetField returns null for a missing name,
        /// so a renamed field makes the call throw.
        /// </summary>
        private static object Field(object o, string name) => o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);

        /// <summary>Runs the streamer at 0.2 s into the sequence until its first chunk is loaded; null if it never is.</summary>
        private static BakedAnimChunkInfo Stream(BakedAnimStreamer streamer, BakedAnimSequenceInfo info)
        {
            // Sleeping 1 ms between the up to 500 updates gives the streamer's reads time to
            // finish. SetSequenceTime must return non-zero on every pass.
            for (int i = 0; i < 500; i++)
            {
                streamer.Update();
                Assert.True(streamer.SetSequenceTime(0.2f) != 0f);
                var active = (BakedAnimChunkInfo[])Field(info, "m_activeChunks");
                if (active[0] != null && Field(active[0], "m_state").ToString() == "kInUse")
                    return active[0];
                System.Threading.Thread.Sleep(1);
            }
            return null;
        }

        [Fact]
        public void TheStreamerLoadsTheSameFramesChunkByChunk()
        {
            string path = Bake() + ".str.bytes";
            byte[] file = File.ReadAllBytes(path);
            var streamer = new BakedAnimStreamer();
            streamer.Init();
            BakedAnimSequenceInfo info = streamer.ActivateSequence(path);
            BakedAnimChunkInfo chunk = Stream(streamer, info);
            Assert.NotNull(chunk);
            // The time left from the start is (frames − 1) / 60, for example 30 / 60 = 0.5 s for
            // 31 frames.
            Assert.Equal((info.m_sequenceHeader.m_numFrames - 1) / 60f, streamer.SetSequenceTime(0f), 3); // the time left from the start
            FrameEntry entry = info.m_sequenceHeader.m_frameEntries[12];
            var reader = new BinaryBufferReader();
            // The reader is set up at the chunk's file offset, so seeking by a file offset lands
            // on the same bytes as in the whole file.
            reader.Setup(chunk.m_dataBuffer, (int)chunk.m_chunkEntry.m_offset);
            reader.Seek((int)entry.m_offset, SeekOrigin.Begin);
            var fromChunk = new byte[34];
            reader.Read(fromChunk, 0, fromChunk.Length);
            Assert.Equal(new System.ArraySegment<byte>(file, (int)entry.m_offset, 34).ToArray(), fromChunk);
        }

        [Fact]
        public void SwitchingSequencesKeepsTheActiveOneAndStreamsTheNextOneIntoTheFreedSlot()
        {
            string path = Bake() + ".str.bytes";
            string next = Path.Combine(Persistent, "next.str.bytes");
            // The copy gives the streamer a second path with identical data.
            File.Copy(path, next);
            var streamer = new BakedAnimStreamer();
            streamer.Init();
            BakedAnimSequenceInfo first = streamer.ActivateSequence(path);
            Assert.NotNull(Stream(streamer, first));
            // Activating the sequence already in use returns the same info object.
            Assert.Same(first, streamer.ActivateSequence(path));
            BakedAnimSequenceInfo second = streamer.ActivateSequence(next);
            Assert.Same(first, second); // the first's slot, freed
            Assert.NotNull(Stream(streamer, second));

            // Unloading the sequence in use frees it.
            streamer.UnloadSequence(next);
            // With no sequence in use, SetSequenceTime returns 0.
            Assert.Equal(0f, streamer.SetSequenceTime(0.2f));

            // Switching while a header read is in flight cancels that read, and the next sequence takes another slot.
            BakedAnimSequenceInfo third = streamer.ActivateSequence(path);
            // Wait until the third sequence's header read is in flight, so the switch below lands
            // during it.
            for (int i = 0; i < 500 && Field(third, "m_state").ToString() != "kLoadingHeader"; i++)
            {
                streamer.Update();
                System.Threading.Thread.Sleep(1);
            }
            BakedAnimSequenceInfo fourth = streamer.ActivateSequence(next);
            Assert.NotSame(third, fourth);
            Assert.NotNull(Stream(streamer, fourth));

            // A read that fails frees its sequence, and the streamer goes on to the next.
            streamer.ActivateSequence(Path.Combine(Persistent, "missing.str.bytes"));
            // The read of the missing file is given time to fail. The assert below then shows the
            // streamer still loads a real sequence afterwards.
            for (int i = 0; i < 100; i++)
            {
                streamer.Update();
                System.Threading.Thread.Sleep(1);
            }
            Assert.NotNull(Stream(streamer, streamer.ActivateSequence(path)));
        }

        [Fact]
        public void TheTriggerHotspotPlaysOnEnterStopsOnExitAndWaitsOutItsDelay()
        {
            var go = new GameObject("Door");
            go.AddComponent<BoxCollider>();
            var anim = go.AddComponent<Animation>();
            var clip = new AnimationClip { name = "Swing", length = 2f };
            anim.AddClip(clip, "Swing");
            anim.clip = clip;
            var hotspot = go.AddComponent<AnimationTriggerHotspot>();
            hotspot.m_animation = anim;
            hotspot.m_stopOnExit = true;
            // One frame is run before the handlers are called directly.
            Frames(1);
            hotspot.OnTriggerEnter(null);
            Assert.True(anim.IsPlaying("Swing"));
            hotspot.OnTriggerExit(null);
            Assert.False(anim.IsPlaying("Swing"));
            // Entering again right after the exit falls inside the delay and is ignored.
            hotspot.OnTriggerEnter(null); // inside the one-second delay: nothing
            Assert.False(anim.IsPlaying("Swing"));
            hotspot.OnTriggerExit(null);
            // The 61 frames run past the delay, so the next enter plays the clip again.
            Frames(61);
            hotspot.OnTriggerEnter(null);
            Assert.True(anim.IsPlaying("Swing"));
        }
    }
}
