/*
 * Tests for the level tool's camera, a level's shadow settings under two quality levels, and the
 * flame's random motion, each driven frame by frame through the engine. The camera test builds the
 * first scene, switches to workspace cameras and then advances through ToolFrames, which gives the
 * navigator its per-frame Navigate and UpdateTime calls after every engine frame. The held keys
 * and mouse positions set through Input are read during those frames. Dispose moves the shared
 * mouse pointer back to the origin so that later tests start with it there.
 */
using System.Reflection;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>The tool camera's keys and mouse; a level's graphics (its main light and shadows follow the quality
    /// level); the wandering flame.</summary>
    public class ToolCameraKeysAndLightTests : EngineTest
    {
        public override void Dispose()
        {
            // A fresh program's pointer is at the origin.
            MousePointer.Position = Vector3.zero;
            MousePointer.Update(1f);
            base.Dispose();
        }

        /// <summary>
        /// The level tool's frames: the tool drives the navigator each frame (Navigate, then UpdateTime). Nothing in
        /// the game calls Navigate (the standalone start leaves the navigator off), so the tool's call is made here.
        /// </summary>
        private static void ToolFrames(CameraMover navigator, int n)
        {
            // Navigate is non-public, so it is found by reflection once and then invoked on each
            // frame.
            MethodInfo navigate = typeof(CameraMover).GetMethod("Navigate", BindingFlags.Instance | BindingFlags.NonPublic);
            for (int i = 0; i < n; i++)
            {
                Engine.Frame();
                navigate.Invoke(navigator, null);
                // UpdateTime gets the frame's Time.deltaTime, so the dolly and orbit speeds scale
                // with the engine's step.
                navigator.UpdateTime(Time.deltaTime);
            }
        }

        [Fact]
        public void TheToolCameraDolliesWithTheKeysAndOrbitsItsPointWithAltAndTheMouse()
        {
            Program.BuildFirstScene();
            new GameObject("Timelines").AddComponent<TimelineManager>();
            Engine.Frame();
            WindowManager.Singleton.AddWindow(new GameObject("TransitionWindow").AddComponent<TransitionWindow>());
            PrototyperClient client = PrototyperClient.s_instance;
            client.camMgr.CreateWorkspaceCameras("workspace", "block");
            client.camMgr.ToggleCameraMode(T_C6D8CC2E.eCameraMode.kWorkspace, string.Empty);
            CameraMover navigator = client.m_camNav;
            navigator.CameraReset();
            navigator.UnityHasFocus = true;
            // The starting position, forward direction and camera-to-orbit-point offset are taken
            // before any input and serve as the baselines for both checks.
            Vector3 start = T_C6D8CC2E.GetActiveCameraLocalPosition();
            Vector3 forward = T_C6D8CC2E.GetActiveCameraForward();
            Vector3 toPoint = T_C6D8CC2E.GetActiveCameraOrbitPosition() - start;

            Input.Hold(KeyCode.W);
            ToolFrames(navigator, 30);
            Input.Release(KeyCode.W);
            // Two frames with W released come before the measurement.
            ToolFrames(navigator, 2);
            Vector3 moved = T_C6D8CC2E.GetActiveCameraLocalPosition() - start;
            Assert.True(moved.magnitude > 1f);
            // Holding W dollies the camera along its own forward direction, to within one degree,
            // by more than one unit over thirty frames.
            Assert.True(Vector3.Angle(moved, forward) < 1f);
            Vector3 after = T_C6D8CC2E.GetActiveCameraLocalPosition();
            // The orbit point moves with the camera, so the camera-to-point offset after the dolly
            // matches the one at the start.
            Assert.True((T_C6D8CC2E.GetActiveCameraOrbitPosition() - after - toPoint).magnitude < 0.001f);

            Vector3 point = T_C6D8CC2E.GetActiveCameraOrbitPosition();
            float distance = Vector3.Distance(after, point);
            Input.SetMousePosition(new Vector3(Screen.width / 2f, Screen.height / 2f, 0f));
            Input.Hold(KeyCode.LeftAlt);
            Input.Hold(KeyCode.Mouse0);
            // The first ten frames hold Alt and the left button with the pointer still at the
            // screen centre, so the later move is read as a 200-pixel horizontal drag.
            ToolFrames(navigator, 10);
            Input.SetMousePosition(new Vector3(Screen.width / 2f + 200f, Screen.height / 2f, 0f));
            ToolFrames(navigator, 10);
            Vector3 orbited = T_C6D8CC2E.GetActiveCameraLocalPosition();
            Assert.True(Vector3.Distance(orbited, after) > 1f);
            // Orbiting keeps the distance to the point to three decimals, moves the camera by more
            // than a unit, and leaves it facing the point.
            Assert.Equal(distance, Vector3.Distance(orbited, point), 3);
            Assert.True(Vector3.Angle(point - orbited, T_C6D8CC2E.GetActiveCameraForward()) < 0.1f);
        }

        [Fact]
        public void ALevelsMainLightTakesTheQualityLevelsShadowsAndTheLevelItsShadowSplits()
        {
            Program.BuildFirstScene();
            Engine.Frame();
            T_1005C221.T_A00AC79F.SetQualityLevel(T_1005C221.QualityLevels.kLow);
            var level = new GameObject("Level");
            // The level object stays inactive while the IMScene is set up, so the component only
            // sees its light and cascade count once the object is activated.
            level.SetActive(false);
            IMScene scene = level.AddComponent<IMScene>();
            scene.m_mainDirectionalLight = new GameObject("Sun").AddComponent<Light>();
            scene.m_shadowCascades = 2;
            level.SetActive(true);
            Engine.Frame();
            Assert.Equal(UnityEngine.Rendering.LightShadowResolution.Low, scene.m_mainDirectionalLight.shadowResolution);
            Assert.Equal(30f, QualitySettings.shadowDistance);
            Assert.Equal(2, QualitySettings.shadowCascades);
            // At kLow the sun gets low-resolution shadows, the shadow distance is 30 and there is
            // one split at 0.4 between the level's two cascades.
            Assert.Equal(0.4f, QualitySettings.shadowCascade2Split, 4);

            T_1005C221.T_A00AC79F.SetQualityLevel(T_1005C221.QualityLevels.kHella);
            Engine.Frame();
            // At kHella the light's shadow resolution comes from ImGraphicsSettings rather than a
            // fixed Low, and the cascade count is still the level's 2.
            Assert.Equal(ImGraphicsSettings.s_imGraphicsSettings.m_mainDirectionalshadowQuality, scene.m_mainDirectionalLight.shadowResolution);
            Assert.NotEqual(UnityEngine.Rendering.LightShadowResolution.Low, scene.m_mainDirectionalLight.shadowResolution);
            Assert.Equal(2, QualitySettings.shadowCascades);
        }

        [Fact]
        public void AFlameWandersAboutItsStartPointWithinItsReach()
        {
            var flame = new GameObject("Flame");
            flame.transform.localPosition = new Vector3(1f, 2f, 3f);
            FlameMover mover = flame.AddComponent<FlameMover>();
            // Each axis may wander up to its m_maxMovement from the start point (±0.5, ±0.2, ±0.5
            // here).
            mover.m_maxMovement = new Vector3(0.5f, 0.2f, 0.5f);
            mover.m_movementTimes = new Vector2(0.1f, 0.3f);
            var seen = new System.Collections.Generic.HashSet<Vector3>();
            for (int i = 0; i < 60; i++)
            {
                Engine.Frame();
                Vector3 offset = flame.transform.localPosition - new Vector3(1f, 2f, 3f);
                // On every one of the sixty frames the offset stays within the reach on each axis.
                Assert.InRange(offset.x, -0.5f, 0.5f);
                Assert.InRange(offset.y, -0.2f, 0.2f);
                Assert.InRange(offset.z, -0.5f, 0.5f);
                seen.Add(flame.transform.localPosition);
            }
            // More than thirty distinct positions in sixty frames shows that the flame keeps
            // moving rather than settling.
            Assert.True(seen.Count > 30);
        }
    }
}
