/*
 * Builds small timeline and actor setups in code and checks them over engine frames: weighted
 * behaviour selectors timing animation entries, spline curves and their interpolator, markers in a
 * started level, keyed camera values, a shake event and a script property write. Actor builds a
 * selector with clip entries, and PlayTo runs frames until the main timeline reaches a time. The
 * level tests start from TimelineTests.StartLevel and add the windows, labels and fade objects
 * that the events write into. Dispose disconnects any virtual game pad connected during a test.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.PostProcessing;
using Xunit;

namespace Game.Tests
{
    /// <summary>Timelines' other jobs: behaviours, curves, events acting on what they name, keyed values, camera events.</summary>
    public class TimelineEventTests : EngineTest
    {
        public override void Dispose()
        {
            // Pads are disconnected before the base cleanup, so a pad connected during a test does
            // not stay connected for the next one.
            XInputDotNetPure.GamePad.DisconnectAll();
            base.Dispose();
        }

        /// <summary>An actor with an Animation and, under it, a behaviour selector whose entries play clips of the given lengths.</summary>
        private static T_C96F59DF Actor(string name, int weightDecay, params (int weight, float length)[] entries)
        {
            var actor = new GameObject(name);
            actor.AddComponent<Animation>();
            var holder = new GameObject(name + "Behaviors");
            holder.transform.parent = actor.transform;
            T_C96F59DF selector = holder.AddComponent<T_C96F59DF>();
            // m_weightDecay is how much an entry's weight drops after it plays. With 100 the
            // played entry's weight falls to 0, and with 0 the weights never change.
            selector.m_weightDecay = weightDecay;
            foreach (var (weight, length) in entries)
            {
                var entry = holder.AddComponent<ActorBehaviorAnimEntry>();
                entry.m_originalWeight = weight;
                // The clip length sets how long an entry runs, and the name joins the actor and
                // the length, as in First0.5.
                entry.m_animClip = new AnimationClip { name = name + length, length = length };
                selector.m_behaviorEntries.Add(entry);
            }
            return selector;
        }

        [Fact]
        public void ASelectorRunsEachEntryForItsDurationThenPicksTheNextAndTheManagerUpdatesEverySelector()
        {
            // A fixed seed makes the weighted choice repeatable. m_updateOnStart has each selector
            // pick an entry on its first frame.
            Random.InitState(7);
            T_C96F59DF first = Actor("First", 100, (5, 0.5f), (5, 0.5f));
            T_C96F59DF second = Actor("Second", 0, (5, 2f));
            first.m_updateOnStart = true;
            second.m_updateOnStart = true;
            Frames(1);
            T_CAFA8722 playing = first.CurrentEntry;
            Assert.NotNull(playing);
            Assert.True(((ActorBehaviorAnimEntry)playing).GetActiveAnimState().enabled);

            // After 21 frames the second selector's timer lies between 0.3 and 0.4, which fits
            // about 1/60 s per frame, while the first selector's 0.5 s entry is still playing.
            Frames(20);
            Assert.Same(playing, first.CurrentEntry);
            Assert.InRange(second.CurrentEntry.timer, 0.3f, 0.4f);
            // Fifteen more frames, about 0.6 s in all, pass the 0.5 s clip, and the first
            // selector's new entry has just begun.
            Frames(15);
            // The played entry's weight decayed to 0, so the other one runs next.
            Assert.NotSame(playing, first.CurrentEntry);
            Assert.False(playing.enabled);
            Assert.InRange(first.CurrentEntry.timer, 0f, 0.15f);
        }

        [Fact]
        public void TheSelectorPicksEntriesInProportionToTheirWeights()
        {
            // Two entries of equal weight and no decay are picked over 600 Enable calls. About 300
            // picks each are expected, and 260 to 340 for entry 0 is the range allowed.
            Random.InitState(3);
            T_C96F59DF selector = Actor("Picker", 0, (1, 1f), (1, 1f));
            var counts = new int[2];
            for (int i = 0; i < 600; i++)
            {
                selector.Enable();
                counts[selector.CurrentEntryIndex]++;
            }
            Assert.InRange(counts[0], 260, 340);
        }
    
        [Fact]
        public void ASplineCurveStepsThroughItsSegmentsToTheEnd()
        {
            // A rise to 0.5 over the first half, then a fall back to 0: a cubic per knot, the last knot at 1.
            var curve = new CurveSystem.SplineCurve
            {
                xScale = 1f,
                yScale = 1f,
                fx1 = new[] { 0f, 0.5f, 1f },
                fCoeff = new[] { new Vector4(0f, 0f, 1f, 0f), new Vector4(0f, 0f, -1f, 0.5f), Vector4.zero },
            };
            // At x = 0.75 the second segment applies, starting at 0.5 with a linear coefficient of
            // −1 and a constant of 0.5, so y = 0.5 − 0.25 = 0.25.
            Assert.Equal(0.25f, curve.EvaluateCurve(0.75f), 4);
            var values = new CurveSystem.CurveInterpolator();
            // The asserts fit an output of 10 + 20·y. The first value at x = 0 gives 10. A step of
            // 0.25 gives y = 0.25, so 15. A step of 0.5 reaches x = 0.75, again 15. A further 0.5
            // goes past the last knot, where the coefficients are zero, so 10.
            values.Init(curve, 10f, 30f);
            Assert.Equal(10f, values.GetFirstValue(), 4);
            Assert.Equal(15f, values.GetNextValue(0.25f), 4);
            Assert.Equal(15f, values.GetNextValue(0.5f), 4);
            Assert.Equal(10f, values.GetNextValue(0.5f), 4);
        }
    
        /// <summary>Runs frames until the main timeline reaches the time.</summary>
        private static void PlayTo(float time)
        {
            // Stops at the first frame where CurrentTime is at or past the target time. The
            // 600-frame cap ends the loop if the timeline never gets there.
            for (int i = 0; i < 600 && TimelineManager.GetTimeline(null).CurrentTime < time; i++) Frames(1);
        }

        [Fact]
        public void TheIntrosMarkersShowTheirNoteStopTheirCueAndPulseThePad()
        {
            T_BC4FDA9D level = TimelineTests.StartLevel();
            GameManager game = GameManager.Instance;
            // Entering the scene made its project the active one, with its scene objects on the clock.
            Assert.Same(level.m_sceneProjects[0], ALRALIA.T_8BE82202.ActiveProject);
            Assert.True(TimelineTests.Find<BRAROTOR.T_4B84CB26>(level, "e1-player").Enabled);
            // Connects a virtual pad, so the vibration read later comes from PlayerIndex.One.
            Program.Run("pad connect Xbox One For Windows");
            var window = new GameObject("PlaybackWindow");
            // The PlaybackWindow is built inactive, with its panel and labels, and registered with
            // WindowManager, so the note marker has a label to write into.
            window.SetActive(false);
            var playback = window.AddComponent<T_17C5D012>();
            playback.m_panel = window.AddComponent<UIPanel>();
            playback.m_note = new GameObject("Note").AddComponent<UILabel>();
            playback.m_versionNumber = new GameObject("Version").AddComponent<UILabel>();
            WindowManager.Singleton.AddWindow(playback);
            game.m_toolUI = new T_D9AB79CD();
            CriAudioManager.PlayBackToken token = null;
            // The token lets the test see later whether the marker stopped this cue: GetVoice
            // returns null once the voice is gone.
            uint rain = CriAudioManager.Singleton.PlaySound(new CriAudioManager.CriPlayParams("Ambience_Rain", "Global", null, CriAudioManager.ePriorityLevel.Low, 1f, 0, 1f, false), ref token, 0);

            PlayTo(0.25f);
            Frames(1);
            Assert.Equal("Max wakes up   ", playback.m_note.text);
            Assert.NotNull(token.GetVoice(rain));
            PlayTo(0.56f);
            Assert.Null(token.GetVoice(rain));
            // The pulse started at 0.4 fades over its own 0.3 s, not over the 0.1 s pause.
            (float left, float right) pulse = XInputDotNetPure.GamePad.GetVibration(XInputDotNetPure.PlayerIndex.One);
            Assert.InRange(pulse.left, 0.1f, 0.4f);
            // The right motor runs at 1.5 times the left, compared to three decimals.
            Assert.Equal(pulse.left * 1.5f, pulse.right, 3);
            PlayTo(0.65f);
            Frames(1);
            Assert.Equal(string.Empty, playback.m_note.text);
        }
    
        /// <summary>A constant curve, as the tool writes a key that holds one value.</summary>
        private static CurveSystem.SplineCurve Constant(float value)
        {
            // Both segments hold only the constant term, so the curve gives the value everywhere
            // from 0 to 1.
            return new CurveSystem.SplineCurve { xScale = 1f, yScale = 1f, fx1 = new[] { 0f, 1f }, fCoeff = new[] { new Vector4(0f, 0f, 0f, value), new Vector4(0f, 0f, 0f, value) } };
        }

        /// <summary>A curve rising from 0 at the start to the value at time 1.</summary>
        private static CurveSystem.SplineCurve Rising(float value)
        {
            // The first segment's linear term makes y = value × x, for example 2 at 0.5 for
            // Rising(4). The last knot holds the value.
            return new CurveSystem.SplineCurve { xScale = 1f, yScale = 1f, fx1 = new[] { 0f, 1f }, fCoeff = new[] { new Vector4(0f, 0f, value, 0f), new Vector4(0f, 0f, 0f, value) } };
        }

        /// <summary>
        /// Adds the typed key to its owner's keyedProperties and returns it, so the caller can set
        /// its curves.
        /// </summary>
        private static T Key<T>(string property, BRAROTOR.T_7EEB648C owner) where T : BRAROTOR._157877B0D.KeyableProperty, new()
        {
            var key = new T { property = property, ownerEvent = owner };
            owner.keyedProperties.Add(key);
            return key;
        }

        [Fact]
        public void KeyedCameraEventsPushTheirValuesAndTheFadeOntoTheActiveCamera()
        {
            TimelineTests.StartLevel();
            WindowManager.Singleton.AddWindow(new GameObject("TransitionWindow").AddComponent<TransitionWindow>());
            var profile = Camera.main.GetComponent<PostProcessingBehaviour>().profile;
            var fade = new GameObject("Fade");
            fade.AddComponent<ScreenFade>().texture = fade.AddComponent<UnityEngine.UI.RawImage>();
            // Clears the affected-camera list before this camera is activated.
            T_421B9CDF.ResetAffectedCameras();
            var camera = new ALRALIA.T_35BF8C49 { nodeName = "Cam", eventTracks = new List<BRAROTOR.TimelineEvent>() };
            camera.InitValues();
            var keys = new BRAROTOR.T_7EEB648C { owner = camera, startTime = 0f, duration = 10f, keyedProperties = new List<BRAROTOR._157877B0D.KeyableProperty>() };
            Key<BRAROTOR._157877B0D.KeyableFloatProperty>("focalLength", keys).fVal = Constant(50f);
            Key<BRAROTOR._157877B0D.KeyableBoolProperty>("useDepthOfField", keys).fVal = Constant(1f);
            // The key value 2 appears below as DepthOfFieldModel.KernelSize.Large.
            Key<BRAROTOR._157877B0D.KeyableIntProperty>("kernelSize", keys).fVal = Constant(2f);
            Key<BRAROTOR._157877B0D.KeyableBoolProperty>("useCustomGlobalFog", keys).fVal = Constant(1f);
            var fog = Key<BRAROTOR._157877B0D.KeyableColor32Property>("globalFogColor", keys);
            (fog.r, fog.g, fog.b, fog.a) = (Constant(200f), Constant(100f), Constant(50f), Constant(255f));
            var position = Key<BRAROTOR._157877B0D.KeyableVector3Property>("localPosition", keys);
            (position.x, position.y, position.z) = (Rising(4f), Constant(1f), Constant(0f));
            var rotation = Key<BRAROTOR._157877B0D.KeyableQuaternionProperty>("localRotation", keys);
            (rotation.x, rotation.y, rotation.z) = (Constant(0f), Rising(90f), Constant(0f));
            camera.eventTracks.Add(keys);
            // A fade of 0.25 in red, which the asserts expect as Color.Lerp(clear, red, 0.25) on
            // the fade image.
            camera.eventTracks.Add(new ALRALIA.T_54CA09FB { owner = camera, startTime = 0f, duration = 10f, fadeValue = 0.25f, fadeColor = new Color32(255, 0, 0, 255) });
            // Scene camera mode has to be set before ActivateCamera, and Enable(true) starts the
            // camera's event tracks.
            PrototyperClient.s_instance.camMgr.ToggleCameraMode(T_C6D8CC2E.eCameraMode.kScene, string.Empty);
            PrototyperClient.s_instance.camMgr.ActivateCamera(camera);
            camera.Enable(true);

            PlayTo(0.5f);
            // PlayTo can stop a little past 0.5, so the expectations use the time actually
            // reached: x = 4 × time from Rising(4), and a yaw of 90 × time within 0.5°.
            float time = TimelineManager.GetTimeline(null).CurrentTime;
            Camera main = Camera.main;
            Assert.Equal(50f, T_421B9CDF.GetMainCameraFocalLengthFromFOV(), 2);
            Assert.True(profile.depthOfField.enabled);
            Assert.Equal(DepthOfFieldModel.KernelSize.Large, profile.depthOfField.settings.kernelSize);
            Assert.Equal(new Color32(200, 100, 50, 255), (Color32)RenderSettings.fogColor);
            Assert.Equal(new Vector3(4f * time, 1f, 0f), main.transform.position);
            Assert.True(Quaternion.Angle(Quaternion.Euler(0f, 90f * time, 0f), main.transform.rotation) < 0.5f);
            Assert.Equal(Color.Lerp(Color.clear, Color.red, 0.25f), fade.GetComponent<UnityEngine.UI.RawImage>().color);
            // The key's weight scales what it samples.
            Assert.Equal(new Vector3(2f * time, 0.5f, 0f), position.GetVector3Frame(time, 0.5f));
        }
    
        [Fact]
        public void AShakeEventShakesTheActiveCameraWithinItsMagnitude()
        {
            TimelineTests.StartLevel();
            WindowManager.Singleton.AddWindow(new GameObject("TransitionWindow").AddComponent<TransitionWindow>());
            var camera = new ALRALIA.T_35BF8C49 { nodeName = "ShakeCam", eventTracks = new List<BRAROTOR.TimelineEvent>() };
            camera.InitValues();
            // The camera sits at x = 5. With xMagnitude 2 the asserts keep x between 4 and 6 and y
            // at 0. More than ten distinct x values in 30 frames show that it keeps moving.
            camera.localPosition = new Vector3(5f, 0f, 0f);
            camera.eventTracks.Add(new ALRALIA.T_572354F6 { timesPerSecond = 10, uniqueId = "shake", owner = camera, mode = new BRAROTOR.T_F53DDC15(), startTime = 0f, duration = 10f, crossFade = 1f, xMagnitude = 2f });
            PrototyperClient.s_instance.camMgr.ToggleCameraMode(T_C6D8CC2E.eCameraMode.kScene, string.Empty);
            PrototyperClient.s_instance.camMgr.ActivateCamera(camera);
            camera.Enable(true);

            var seen = new HashSet<float>();
            for (int i = 0; i < 30; i++)
            {
                Frames(1);
                Vector3 position = Camera.main.transform.position;
                Assert.InRange(position.x, 4f, 6f);
                Assert.Equal(0f, position.y);
                seen.Add(position.x);
            }
            Assert.True(seen.Count > 10);
        }

        /// <summary>
        /// Exposes the protected _1DF89EC9C, after which prop.Instance exists and a component can
        /// be added to it without a level.
        /// </summary>
        private class Prop : BRAROTOR.T_4B84CB26 { public void MakeInstance() => _1DF89EC9C(); }

        [Fact]
        public void AScriptPropertyEventWritesTheNamedFieldOfTheNamedComponentScaledByItsCrossfade()
        {
            var prop = new Prop { nodeName = "Lamp" };
            prop.MakeInstance();
            var jitter = prop.Instance.AddComponent<Jitter>();
            var write = new ALRALIA.T_49982C9 { owner = prop, crossFade = 0.5f, ScriptType = "Jitter", PropertyName = "m_amount", PropertyType = ALRALIA.T_49982C9.ePropertyType.kFloat };
            // PostLoadLate runs before any value is set.
            write.PostLoadLate();
            // The written value is scaled by crossFade: 4 × 0.5 = 2.
            write.FloatValue = 4f;
            Assert.Equal(2f, jitter.m_amount);
            // Changing only PropertyName makes the same event write its scaled value, 2, into
            // m_interval as well.
            write.PropertyName = "m_interval";
            Assert.Equal(2f, jitter.m_interval);
        }
    }
}
