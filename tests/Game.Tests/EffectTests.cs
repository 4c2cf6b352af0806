/*
 * Builds small scenes of effect components by hand, steps the engine a set number of frames and
 * checks the positions, particle counts, light values and material properties those components
 * leave. Objects whose components need their fields in place before they start are created
 * inactive and switched on after wiring. Tests that pause the game or restart from a checkpoint
 * build the first scene, which supplies the GameManager instance they go through.
 */
using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class EffectTests : EngineTest
    {
        /// <summary>
        /// Sets the world position after parenting, then adds and returns a component of the given
        /// type.
        /// </summary>
        private static T Child<T>(Transform parent, string name, Vector3 position) where T : Component
        {
            var go = new GameObject(name);
            go.transform.SetParent(parent);
            go.transform.position = position;
            return go.AddComponent<T>();
        }

        /// <summary>
        /// Builds a fire controller emitting at rate 10 into its own particle system, with one line
        /// under it that owns a mesh to burn and two flame points at x = 0 and x = 2.
        /// </summary>
        private static FireLine Fire(out FireController controller, out ParticleSystem flames)
        {
            controller = new GameObject("Fire").AddComponent<FireController>();
            flames = new GameObject("Flames").AddComponent<ParticleSystem>();
            controller.m_fireSystem = flames;
            controller.m_emissionRate = 10f;
            FireLine line = Child<FireLine>(controller.transform, "Line", Vector3.zero);
            line.m_meshToBurn = line.gameObject.AddComponent<MeshRenderer>();
            Child<FlameParticle>(line.transform, "P0", Vector3.zero);
            Child<FlameParticle>(line.transform, "P1", new Vector3(2f, 0f, 0f));
            return line;
        }

        [Fact]
        public void FireSpreadsFlamesAlongItsLineAfterItsStartTimeAndBurnsOut()
        {
            FireLine line = Fire(out FireController controller, out ParticleSystem flames);
            line.m_startTime = 0.5f;
            line.m_lifeTime = 1f;
            // Before the 0.5 start time no flames exist; by frame 60 more than five burn, all of
            // them placed between the two flame points on x.
            Frames(20);
            Assert.Equal(0, flames.particleCount);
            Frames(40);
            int burning = flames.particleCount;
            Assert.True(burning > 5);
            var particles = new ParticleSystem.Particle[burning];
            flames.GetParticles(particles);
            Assert.All(particles, p => Assert.InRange(p.position.x, 0f, 2f));
            // By frame 100 the mesh is burnt through: _BurnVal ends between 1 and 1.05 and _Cutoff
            // at 0.4. The unchanged count over 30 more frames shows that emission has stopped.
            Frames(40);
            Material burnt = line.m_meshToBurn.material;
            Assert.InRange(burnt.GetFloat("_BurnVal"), 1f, 1.05f);
            Assert.Equal(0.4f, burnt.GetFloat("_Cutoff"), 3);
            int total = flames.particleCount;
            Frames(30);
            Assert.Equal(total, flames.particleCount);
        }

        [Fact]
        public void ACheckpointRestartClearsTheFireAndUnburnsItsMesh()
        {
            Program.BuildFirstScene();
            FireLine line = Fire(out FireController controller, out ParticleSystem flames);
            line.m_lifeTime = 1f;
            Frames(100);
            Assert.True(flames.particleCount > 0);
            // The restart flag is set before deactivation, and the asserts follow with no frame
            // between. Clearing the particles and resetting _BurnVal to 0 and _Cutoff to 0.04
            // therefore happen during the deactivation itself.
            GameManager.Instance.m_RestartingFromCheckpoint = true;
            controller.gameObject.SetActive(false);
            Assert.Equal(0, flames.particleCount);
            Assert.Equal(0f, line.m_meshToBurn.material.GetFloat("_BurnVal"));
            Assert.Equal(0.04f, line.m_meshToBurn.material.GetFloat("_Cutoff"), 4);
        }

        [Fact]
        public void TiltingTheExtinguisherSpraysThenWeakensAndLightsTheGroundFire()
        {
            var alarm = new GameObject("Alarm").AddComponent<FireAlerm>();
            alarm.m_fireSystem = new GameObject("Spray").AddComponent<ParticleSystem>();
            alarm.m_groundSystem = new GameObject("Ground").AddComponent<FireController>();
            alarm.m_groundSystem.gameObject.SetActive(false);
            // Turned to -90 degrees on x, the extinguisher keeps its spray at zero speed; turning
            // it upright starts the spray at rate 20 and speed 1 and activates the ground fire.
            alarm.transform.rotation = Quaternion.Euler(-90f, 0f, 0f);
            Frames(2);
            Assert.Equal(0f, alarm.m_fireSystem.main.startSpeedMultiplier);
            alarm.transform.rotation = Quaternion.identity;
            Frames(1);
            Assert.Equal(20f, alarm.m_fireSystem.emission.rateOverTime.constant);
            Assert.Equal(1f, alarm.m_fireSystem.main.startSpeedMultiplier);
            Assert.True(alarm.m_groundSystem.gameObject.activeSelf);
            // After 30 more frames the spray has dropped to rate 8 and speed 0.5, and 240 frames
            // after that its rate is 0.
            Frames(30);
            Assert.Equal(8f, alarm.m_fireSystem.emission.rateOverTime.constant);
            Assert.Equal(0.5f, alarm.m_fireSystem.main.startSpeedMultiplier);
            Frames(240);
            Assert.Equal(0f, alarm.m_fireSystem.emission.rateOverTime.constant);
        }

        [Fact]
        public void FireShapeMovesItsPointsBetweenPresetsAndFeedsTheShader()
        {
            var shape = new GameObject("Shape");
            // Wired while inactive, so the component starts with its presets, item group and speed
            // already in place.
            shape.SetActive(false);
            var fire = shape.AddComponent<T_19C63253>();
            fire.m_meshRenderer = shape.AddComponent<MeshRenderer>();
            fire.m_fireSpeed = 1f;
            var low = Child<T_8270DE9D>(shape.transform, "Low", Vector3.zero);
            var high = Child<T_8270DE9D>(shape.transform, "High", Vector3.zero);
            // Only the high preset gets a fire value of 1; its point is at y = 4, against the low
            // preset's y = 0.
            high.m_fireVal = 1f;
            Child<Transform>(low.transform, "L0", Vector3.zero);
            Child<Transform>(high.transform, "H0", new Vector3(0f, 4f, 0f));
            Transform point = Child<Transform>(shape.transform, "Point", Vector3.zero);
            var group = new T_A6F3667D.ItemGroup();
            group.m_items.Add(point);
            fire.m_itemGroups = new[] { group };
            fire.m_moveLines = new[] { low, high };
            fire.m_fireVal = 1f;
            shape.SetActive(true);
            Frames(30);
            // After 30 frames the point sits at y = 2, halfway between the two presets' points,
            // and the group's stored point matches it; the shader's _Params then read 1.5 and 2.
            Assert.Equal(2f, point.position.y, 1);
            Assert.Equal(point.position, group.m_points[0]);
            Vector4 shader = fire.m_meshRenderer.material.GetVector("_Params");
            Assert.Equal(1.5f, shader.x, 1);
            Assert.Equal(2f, shader.y, 1);
        }

        [Fact]
        public void WindSwaysTheVerticesThatVertexColourLeavesFree()
        {
            var tree = new GameObject("Tree");
            // Vertex 0 is white and vertex 1 black: after three frames the white one is unmoved
            // and the black one has moved away from Vector3.up.
            var mesh = new Mesh { vertices = new[] { Vector3.zero, Vector3.up }, colors = new[] { Color.white, Color.black } };
            tree.AddComponent<MeshFilter>().mesh = mesh;
            tree.AddComponent<SimpleWind>();
            Frames(3);
            Assert.Equal(Vector3.zero, mesh.vertices[0]);
            Assert.NotEqual(Vector3.up, mesh.vertices[1]);
        }

        [Fact]
        public void FlickerSetsItsLightsToOneIntensityAndColourAndStopsWhilePaused()
        {
            Program.BuildFirstScene();
            var flicker = new GameObject("Flicker").AddComponent<T_451E90E>();
            // Equal delay bounds set every flicker step to 0.1, and with only red in the colour
            // list, red is the colour expected on the lights.
            flicker.m_intensityMinMax = new Vector2(2f, 3f);
            flicker.m_flickerDelayMinMax = new Vector2(0.1f, 0.1f);
            flicker.m_lights = new[] { new GameObject("A").AddComponent<Light>(), new GameObject("B").AddComponent<Light>() };
            flicker.m_colors = new[] { Color.red };
            Frames(10);
            Assert.InRange(flicker.m_lights[0].intensity, 2f, 3f);
            Assert.Equal(flicker.m_lights[0].intensity, flicker.m_lights[1].intensity);
            Assert.Equal(Color.red, flicker.m_lights[1].color);
            // Pausing through the pause window holds the intensity: 30 frames later it is
            // unchanged.
            GameManager.Instance.PauseGame(true, GameManager.ePauseCause.kPauseWindow, false);
            float paused = flicker.m_lights[0].intensity;
            Frames(30);
            Assert.Equal(paused, flicker.m_lights[0].intensity);
        }

        [Fact]
        public void SwayWindmillGlideAndScaleFlickerMoveTheirObjects()
        {
            var sway = new GameObject("Sway").AddComponent<T_A542A70E>();
            // Every min/max pair is set equal, so each outcome is set in advance: the wheel turns
            // to 90 degrees on x, the base yaws to 40, the scale becomes 2, and with equal glide
            // times the bird's x and y both go negative.
            sway.m_posMinMax = new Vector2(1f, 1f);
            sway.m_speed = 3f;
            var mill = new GameObject("Mill").AddComponent<T_A1EF02AB>();
            mill.m_base = mill.transform;
            mill.m_wheel = Child<Transform>(mill.transform, "Wheel", Vector3.zero);
            mill.m_windSpeed = new Vector2(90f, 90f);
            mill.m_directionRange = new Vector2(40f, 40f);
            mill.m_gustFrequency = new Vector2(100f, 100f);
            var scale = new GameObject("Scale").AddComponent<T_B1A0CDD5>();
            scale.m_radiusMinMax = new Vector2(2f, 2f);
            var bird = new GameObject("Bird").AddComponent<T_A2C1E2CE>();
            bird.m_spriteAnim = bird.gameObject.AddComponent<T_F66BB3B4>();
            bird.m_spriteAnim.m_totalFrames = 8;
            bird.m_dropAcceleration = 2f;
            bird.m_minGlideTime = bird.m_maxGlideTime = 10f;
            Frames(60);
            Assert.NotEqual(0f, sway.transform.localPosition.x);
            Assert.Equal(90f, mill.m_wheel.localEulerAngles.x, 0);
            Assert.Equal(40f, mill.transform.localEulerAngles.y, 1);
            Assert.Equal(Vector3.one * 2f, scale.transform.localScale);
            Assert.True(bird.transform.localPosition.y < 0f);
            Assert.True(bird.transform.localPosition.x < 0f);
        }

        [Fact]
        public void RampAndMoverCarryTheirObjects()
        {
            var ramp = new GameObject("Ramp").AddComponent<T_9D3670D2>();
            // The ramp runs from y = 1 to y = 3 over a ramp time of 1, and the mover at speed 10
            // heads for the checkpoint at x = 10; after 31 frames both are halfway, at y = 2 and x
            // = 5.
            ramp.m_startY = 1f;
            ramp.m_endY = 3f;
            ramp.m_rampTime = 1f;
            var mover = new GameObject("Mover").AddComponent<T_19A0E702>();
            mover.m_checkPoints = new[] { new GameObject("C0").transform, new GameObject("C1").transform };
            mover.m_checkPoints[1].position = new Vector3(10f, 0f, 0f);
            mover.m_speed = 10f;
            Frames(31);
            Assert.Equal(2f, ramp.transform.localPosition.y, 1);
            Assert.Equal(5f, mover.transform.position.x, 0);
            // After 91 frames the ramp holds exactly at its end height of 3.
            Frames(60);
            Assert.Equal(3f, ramp.transform.localPosition.y);
        }

        [Fact]
        public void KeyedValuesReachTheEffectComponentsAndTheirMaterials()
        {
            var body = new GameObject("Body").AddComponent<SkinnedMeshRenderer>();
            // Only the second and third materials use the Custom/LISCharacterWetmap and
            // LISCharacterDreamFire shaders; the first, with another shader, is expected not to
            // gain _WetStrength.
            body.sharedMaterials = new[] { new Material(Shader.Find("Other")), new Material(Shader.Find("Custom/LISCharacterWetmap")), new Material(Shader.Find("Dawn/Characters/LISCharacterDreamFire")) };
            var wet = body.gameObject.AddComponent<WetEffect>();
            wet.m_body = body;
            var fire = body.gameObject.AddComponent<FireEffect>();
            fire.m_skinnedMesh = body;
            var props = new GameObject("Props");
            props.SetActive(false);
            var activatable = body.gameObject.AddComponent<ActivatableEffect>();
            activatable.m_objectsToActivate = new[] { props };
            var soft = new GameObject("Soft").AddComponent<SoftParticleEffect>();
            soft.gameObject.AddComponent<MeshRenderer>();
            // One frame before the keyed calls lets the components start, and the frame after them
            // lets the values reach the materials and the activated props.
            Frames(1);
            RendererAttributeSetter.SetAttributeFloat(wet, 1875026516, 3840109956, 0.7f);
            RendererAttributeSetter.SetAttributeFloat(fire, 2394582707, 278452058, 0.3f);
            RendererAttributeSetter.SetAttributeBool(activatable, 1526706987, 2855582558, true);
            RendererAttributeSetter.SetAttributeFloat(soft, 176779174, 1449071754, 0.25f);
            Frames(1);
            Assert.Equal(0.7f, body.sharedMaterials[1].GetFloat("_WetStrength"));
            Assert.Equal(0.3f, body.sharedMaterials[2].GetFloat("_FireStrength"));
            Assert.False(body.sharedMaterials[0].HasProperty("_WetStrength"));
            Assert.True(props.activeSelf);
            Assert.Equal(0.25f, soft.GetComponent<Renderer>().material.GetFloat("_InvFade"));
        }

        [Fact]
        public void AnUnknownKeyedPropertyWarnsAndLeavesTheTargetAlone()
        {
            Program.BuildFirstScene();
            var wet = new GameObject("Wet").AddComponent<WetEffect>();
            wet.m_wetStrength = 0.2f;
            // Key 1 replaces the second key that the wet effect is given elsewhere, and the
            // Vector3 call reuses the float call's keys. Each call logs one warning, giving the
            // count of two, and the wet strength keeps 0.2.
            RendererAttributeSetter.SetAttributeFloat(wet, 1875026516, 1, 0.9f);
            RendererAttributeSetter.SetAttributeVector3(wet, 1875026516, 3840109956, Vector3.one);
            Frames(1);
            Assert.Equal(0.2f, wet.wetStrength);
            // Splitting on the warning text gives one more piece than there are warnings.
            Assert.Equal(2, Log.ToString().Split("Warning: Unknown Class or Property").Length - 1);
        }

        [Fact]
        public void CigaretteSmokeFollowsItsBlazeEventsAndGlowsWhileDragging()
        {
            Camera camera = new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();
            var cig = new GameObject("Cig").AddComponent<KeyedHeightEffect>();
            var clip = new AnimationClip { name = "Smoke", length = 4f };
            cig.gameObject.AddComponent<Animation>().AddClip(clip, "Smoke");
            // Blaze times of 1 and 2 become two Blaze events on the clip, whose int parameters are
            // 1 and 2.
            cig.m_blazeTimes = new[] { 1f, 2f };
            cig.m_framesWide = 2;
            cig.m_framesHigh = 2;
            cig.m_ribbonRenderer = Child<MeshRenderer>(cig.transform, "Ribbon", Vector3.zero);
            cig.m_cigRenderer = cig.gameObject.AddComponent<MeshRenderer>();
            cig.m_speed = 1f;
            Frames(1);
            Assert.Equal(new[] { "Blaze", "Blaze" }, clip.events.Select(e => e.functionName));
            Assert.Equal(new[] { 1, 2 }, clip.events.Select(e => e.intParameter));

            // Blaze 2 and then Blaze 1 are sent one frame apart; 40 frames later the cigarette's
            // emission x is 1.8, and the ribbon is faded to 0 and disabled.
            cig.SendMessage("Blaze", 2);
            Frames(1);
            cig.SendMessage("Blaze", 1);
            Frames(40);
            Assert.Equal(1.8f, cig.m_cigRenderer.material.GetVector("_EmissionColor").x, 3);
            Assert.Equal(0f, cig.m_ribbonRenderer.material.GetVector("_Fade").x);
            Assert.False(cig.m_ribbonRenderer.enabled);
        }

        [Fact]
        public void SwarmFleesWhenTheCharacterFacesItUpClose()
        {
            Program.BuildFirstScene();
            Frames(1);
            var swarm = new GameObject("Swarm").AddComponent<T_B773E862>();
            ParticleSystem system = swarm.GetComponent<ParticleSystem>();
            // Three particles are emitted by hand with the cap at three, so the read below sees
            // exactly those.
            system.maxParticles = 3;
            system.Emit(new ParticleSystem.EmitParams(), 3);
            swarm.m_fleePoint = Child<Transform>(swarm.transform, "Away", new Vector3(0f, 0f, 20f));
            var character = new GameObject("Character").AddComponent<T_C3DD66D9>();
            // The character stands at z = -1, one unit from the swarm's origin. After 300 frames
            // every particle is past z = 4 towards the flee point at z = 20, with 4 to 8 lifetime
            // left.
            character.transform.position = new Vector3(0f, 0f, -1f);
            GameManager.Instance.SetMainCharacter(character);
            Frames(300);
            var particles = new ParticleSystem.Particle[3];
            system.GetParticles(particles);
            Assert.All(particles, p => Assert.True(p.position.z > 4f));
            Assert.All(particles, p => Assert.InRange(p.remainingLifetime, 4f, 8f));
        }

        [Fact]
        public void AnimationEventsPlayAndStopTheParticles()
        {
            var owner = new GameObject("Owner");
            // Inactive while the clip, the times and the particle system are wired.
            owner.SetActive(false);
            var clip = new AnimationClip { name = "Idle" };
            owner.AddComponent<Animation>().AddClip(clip, "Idle");
            var effect = owner.AddComponent<T_67D52CEE>();
            effect.m_clip = clip;
            effect.m_effectTimes = new[] { 0.5f, 1.5f };
            effect.m_particleSystem = owner.AddComponent<ParticleSystem>();
            owner.SetActive(true);
            Frames(1);
            // The first event time gets parameter 1 and the second 0; Trigger(0) leaves the
            // particles stopped and Trigger(1) starts them.
            Assert.Equal(new[] { 1, 0 }, clip.events.Select(e => e.intParameter));
            effect.Trigger(0);
            Assert.False(effect.m_particleSystem.isPlaying);
            effect.Trigger(1);
            Assert.True(effect.m_particleSystem.isPlaying);
        }

        [Fact]
        public void BeatTrackIsOnDuringItsPulsesOnly()
        {
            // The expected answers match the list read as start and length pairs, on from 1 for
            // 0.5 and from 3 for 1. That makes 1.2 and 3.5 on, and 0.5, 2 and 4.5 off.
            var track = new T_B479CAF0 { m_pulses = new System.Collections.Generic.List<float> { 1f, 0.5f, 3f, 1f } };
            track.Initialize();
            Assert.False(track.Update(0.5f));
            Assert.True(track.Update(1.2f));
            Assert.False(track.Update(2f));
            Assert.True(track.Update(3.5f));
            Assert.False(track.Update(4.5f));
        }

        [Fact]
        public void AnImageEffectWithoutItsShaderTurnsItselfOffAndPassesThePictureThrough()
        {
            var camera = new GameObject("Cam").AddComponent<Camera>();
            var rays = camera.gameObject.AddComponent<GodRays>();
            // With no shader set, CheckResources fails and turns the component off; once
            // Hidden/GodRays is found and the component is re-enabled, it succeeds and builds its
            // material on that shader.
            Assert.False(rays.CheckResources());
            Assert.False(rays.enabled);
            rays.m_shader = Shader.Find("Hidden/GodRays");
            rays.enabled = true;
            Assert.True(rays.CheckResources());
            Assert.Same(rays.m_shader, rays.m_material.shader);
        }
    }
}
