/*
 * Covers the runtime camera components and scene effects that read the camera: follow camera
 * movement, free look, point lock and free roam ease-in, the debug free camera, billboards,
 * distance fades, light shafts, flash emission, a slaved field of view, sun shafts, shader
 * globals, a free roam light and a light layer check. Tests needing the game call StartGame and
 * register a main character through Character. They add components to the camera from MainCamera,
 * which reuses the scene's main camera when there is one. Input is faked with Input.SetAxis and
 * Input.Press and time with Frames, so each assertion follows a known number of frames.
 */
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class CameraTests : EngineTest
    {
        /// <summary>
        /// Runs one engine frame after building the first scene before reading
        /// GameManager.Instance. Tests that never call it run with no game started.
        /// </summary>
        private static GameManager StartGame()
        {
            Program.BuildFirstScene();
            Engine.Frame();
            return GameManager.Instance;
        }

        /// <summary>The first scene's main camera once the game has started, else a new one.</summary>
        private static Camera MainCamera(Vector3 position)
        {
            // Tagging a new camera MainCamera lets later Camera.main lookups, including those
            // inside the components under test, find it.
            Camera camera = Camera.main ?? new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();
            camera.transform.position = position;
            return camera;
        }

        private static T_C3DD66D9 Character(GameManager game, Vector3 position)
        {
            var character = new GameObject("Character").AddComponent<T_C3DD66D9>();
            character.transform.position = position;
            // The registered character is what the follow camera targets. The tests expect it to
            // aim at a head point 1.5 above the character's position.
            game.SetMainCharacter(character);
            return character;
        }

        [Fact]
        public void FollowCameraJoinsTheManagerAndFollowsAndTurnsWithTheMouse()
        {
            GameManager game = StartGame();
            Character(game, new Vector3(5f, 0f, 0f));
            FollowCamera follow = MainCamera(Vector3.zero).gameObject.AddComponent<FollowCamera>();
            // Adding the component is enough to set game.m_followCamera; no other call registers
            // it.
            Assert.Same(follow, game.m_followCamera);
            Frames(2);
            Vector3 head = new Vector3(5f, 1.5f, 0f);
            // After two frames the camera sits exactly m_followDist from (5, 1.5, 0) and faces it
            // to within 0.1 degrees.
            Assert.Equal(follow.m_followDist, Vector3.Distance(follow.transform.position, head), 3);
            Assert.True(Vector3.Angle(follow.transform.forward, head - follow.transform.position) < 0.1f);

            float yaw = follow.transform.eulerAngles.y;
            // Holding Mouse X at 1 for ten frames switches on free look and turns the yaw by more
            // than a degree.
            Input.SetAxis("Mouse X", 1f);
            Frames(10);
            Assert.True(follow.m_isFreelook);
            Assert.True(Mathf.DeltaAngle(yaw, follow.transform.eulerAngles.y) > 1f);
        }

        [Fact]
        public void FollowCameraTurnsTheOtherWayWhenInvertedAndNotAtAllWhenBlocked()
        {
            GameManager game = StartGame();
            Character(game, Vector3.zero);
            FollowCamera follow = MainCamera(Vector3.zero).gameObject.AddComponent<FollowCamera>();
            Frames(1);
            float yaw = follow.transform.eulerAngles.y;
            // With m_invertX, the same positive input turns the yaw the other way, below -1
            // degree.
            follow.m_invertX = true;
            Input.SetAxis("Mouse X", 1f);
            Frames(10);
            Assert.True(Mathf.DeltaAngle(yaw, follow.transform.eulerAngles.y) < -1f);

            yaw = follow.transform.eulerAngles.y;
            // Blocking interaction and calling Halt stop turning even though Mouse X is still
            // held.
            follow.m_isInteractionBlocked = true;
            follow.Halt();
            Frames(10);
            Assert.Equal(yaw, follow.transform.eulerAngles.y, 3);
        }

        [Fact]
        public void FollowCameraStaysAtALockedPointUntilUnlocked()
        {
            GameManager game = StartGame();
            Character(game, Vector3.zero);
            FollowCamera follow = MainCamera(Vector3.zero).gameObject.AddComponent<FollowCamera>();
            // Locking pins the position at the point while AimCamera sets the facing. Unlocking
            // returns the camera to follow distance from (0, 1.5, 0) within one frame.
            follow.LockCameraToPoint(new Vector3(1f, 2f, 3f));
            follow.AimCamera(Vector3.right);
            Frames(3);
            Assert.True(follow.m_isPointLocked);
            Assert.Equal(new Vector3(1f, 2f, 3f), follow.transform.position);
            Assert.True(Vector3.Angle(Vector3.right, follow.transform.forward) < 0.1f);
            follow.UnlockCamera();
            Frames(1);
            Assert.Equal(follow.m_followDist, Vector3.Distance(follow.transform.position, new Vector3(0f, 1.5f, 0f)), 3);
        }

        [Fact]
        public void EnteringFreeRoamEasesTheCameraInOverItsStartTransition()
        {
            GameManager game = StartGame();
            Character(game, new Vector3(0f, 0f, 100f));
            FollowCamera follow = MainCamera(Vector3.zero).gameObject.AddComponent<FollowCamera>();
            Frames(1);
            // With the character 100 units away and the camera reset to the origin, the camera has
            // moved 5 units after 30 frames and is still in its start transition. By 61 frames the
            // transition has ended and the camera sits at follow distance from (0, 1.5, 100).
            follow.transform.position = Vector3.zero;
            game.m_gameModeManager.SetMode(eGameMode.kFreeRoam);
            Frames(30);
            Assert.True(follow.isFreeroamStart);
            Assert.Equal(5f, follow.transform.position.magnitude, 1);
            Frames(31);
            Assert.False(follow.isFreeroamStart);
            Assert.Equal(follow.m_followDist, Vector3.Distance(follow.transform.position, new Vector3(0f, 1.5f, 100f)), 3);
        }

        [Fact]
        public void FreeCamFliesWithF12AndTheKeysWhenDebugOptionsAreAllowed()
        {
            GameManager game = StartGame();
            // HasDebugPackage gates F12. The next test leaves it unset, and flying and movement
            // stay off.
            game.HasDebugPackage = true;
            FreeCam cam = new GameObject("FreeCam").AddComponent<FreeCam>();
            Frames(1);
            Input.Press(KeyCode.F12);
            Frames(2);
            Assert.True(game.m_gameModeManager.isDebugFlying);
            Input.Press(KeyCode.W);
            Frames(1);
            // One frame with W held moves 3.5/60 along z, which is 3.5 units per second at a 1/60
            // frame step.
            Assert.Equal(3.5f / 60f, cam.transform.position.z, 4);
            Input.Press(KeyCode.F12);
            Frames(2);
            Assert.False(game.m_gameModeManager.isDebugFlying);
        }

        [Fact]
        public void FreeCamStaysOffWithoutDebugOptions()
        {
            GameManager game = StartGame();
            FreeCam cam = new GameObject("FreeCam").AddComponent<FreeCam>();
            Frames(1);
            Input.Press(KeyCode.F12);
            Frames(2);
            Input.Press(KeyCode.W);
            Frames(2);
            Assert.False(game.m_gameModeManager.isDebugFlying);
            Assert.Equal(Vector3.zero, cam.transform.position);
        }

        [Fact]
        public void FreeCamGivesTheCharacterBackAndPutsTheFollowCameraInPlace()
        {
            GameManager game = StartGame();
            game.HasDebugPackage = true;
            T_C3DD66D9 character = Character(game, Vector3.zero);
            FollowCamera follow = MainCamera(Vector3.zero).gameObject.AddComponent<FollowCamera>();
            new GameObject("FreeCam").AddComponent<FreeCam>();
            Frames(1);
            Input.Press(KeyCode.F12);
            Frames(2);
            // Flying clears the main character. Toggling back restores the same object and snaps
            // the follow camera, moved away to (50, 50, 50), to follow distance from (0, 1.5, 0).
            Assert.Null(game.m_mainCharacter);
            follow.transform.position = new Vector3(50f, 50f, 50f);
            Input.Press(KeyCode.F12);
            Frames(1);
            Assert.Same(character, game.m_mainCharacter);
            Assert.Equal(follow.m_followDist, Vector3.Distance(follow.transform.position, new Vector3(0f, 1.5f, 0f)), 3);
        }

        [Fact]
        public void FreeCamZoomIsUndoneWhenTheFollowCameraTakesOver()
        {
            GameManager game = StartGame();
            game.HasDebugPackage = true;
            Character(game, Vector3.zero);
            Camera main = MainCamera(Vector3.zero);
            main.gameObject.AddComponent<FollowCamera>();
            new GameObject("FreeCam").AddComponent<FreeCam>();
            Frames(1);
            Input.Press(KeyCode.F12);
            Frames(2);
            // Fire2 with Joystick2 at -1 for five frames takes the field of view from 60 to 65.
            // The axes are reset before F12 so the zoom stops, and leaving flying sets it back to
            // 60.
            Input.SetAxis("Fire2", 1f);
            Input.SetAxis("Joystick2", -1f);
            Frames(5);
            Assert.Equal(65f, main.fieldOfView);
            Input.ResetInputAxes();
            Input.Press(KeyCode.F12);
            Frames(1);
            Assert.Equal(60f, main.fieldOfView);
        }

        [Fact]
        public void BillboardsTurnWithTheCamera()
        {
            Camera camera = MainCamera(new Vector3(0f, 0f, -5f));
            camera.transform.rotation = Quaternion.Euler(20f, 30f, 0f);
            var sign = new GameObject("Sign").AddComponent<CameraFacingBillboard>();
            Frames(1);
            // After one frame the sign takes the camera's whole rotation, pitch included.
            Assert.True(Quaternion.Angle(camera.transform.rotation, sign.transform.rotation) < 0.1f);
        }

        [Fact]
        public void DistanceFadesSetTheirMaterialsFromTheCameraDistance()
        {
            Camera camera = MainCamera(Vector3.zero);
            var mask = new GameObject("Mask").AddComponent<DistanceColorMask>();
            var renderer = mask.gameObject.AddComponent<MeshRenderer>();
            // The red mask stays red with the camera 10 units away and turns black once the camera
            // is 1 unit away.
            renderer.material.SetColor("_Color", Color.red);
            mask.transform.position = new Vector3(0f, 0f, 10f);

            var shaft = new GameObject("Shaft").AddComponent<LightShaft>();
            shaft.m_fadeMaterial = new Material();
            shaft.m_pos0 = new GameObject("A");
            shaft.m_pos1 = new GameObject("B");
            shaft.m_pos0.transform.position = new Vector3(-5f, 3f, 0f);
            shaft.m_pos1.transform.position = new Vector3(5f, 3f, 0f);
            Frames(2);
            Assert.Equal(Color.red, renderer.material.GetColor("_Color"));
            // With the camera at the origin and the shaft ends at (-5, 3, 0) and (5, 3, 0), _Fade
            // comes out at 0.5.
            Assert.Equal(0.5f, shaft.m_fadeMaterial.GetFloat("_Fade"), 3);

            camera.transform.position = new Vector3(0f, 0f, 9f);
            Frames(1);
            Assert.Equal(Color.black, renderer.material.GetColor("_Color"));
        }

        [Fact]
        public void FlashLightEmissionFollowsTheScreenDepth()
        {
            MainCamera(Vector3.zero);
            var flash = new GameObject("Flash").AddComponent<FlashLightEffect>();
            flash.m_fadeMaterial = new Material();
            flash.m_minEmission = new Color(0.1f, 0.1f, 0.1f, 1f);
            flash.m_maxEmission = new Color(0.5f, 0.5f, 0.5f, 1f);
            flash.transform.position = new Vector3(0f, 0f, 3f);
            Frames(2);
            // With minimum emission 0.1 and maximum 0.5, the red channel reads 0.6 at distance 3
            // and 1 at distance 1.
            Assert.Equal(0.6f, flash.m_fadeMaterial.GetColor("_EmissionColor").r, 3);
            flash.transform.position = new Vector3(0f, 0f, 1f);
            Frames(1);
            Assert.Equal(1f, flash.m_fadeMaterial.GetColor("_EmissionColor").r, 3);
        }

        [Fact]
        public void SecondCameraFollowsTheMainFieldOfView()
        {
            Camera main = MainCamera(Vector3.zero);
            var slave = new GameObject("PIP").AddComponent<Camera>();
            // T_4D93A7F7 is given only the slave camera, yet after two frames the slave shows the
            // main camera's 35.
            new GameObject("Link").AddComponent<T_4D93A7F7>().m_slaveCamera = slave;
            main.fieldOfView = 35f;
            Frames(2);
            Assert.Equal(35f, slave.fieldOfView);
        }

        [Fact]
        public void SunShaftsPointAtTheFlareWhileEnabledAndAreRestoredAfter()
        {
            Camera main = MainCamera(Vector3.zero);
            var shafts = main.gameObject.AddComponent<UnityStandardAssets._1CC59503E.T_53A129E6>();
            // The shafts start disabled. The enabled flare switches them on, points them at its
            // source and gives them its color. Disabling the flare reverts all three at once, with
            // no frame in between.
            shafts.enabled = false;
            var flare = new GameObject("Flare").AddComponent<T_70B836DB>();
            flare.m_flareSource = flare.transform;
            flare.m_shaftsColor = Color.yellow;
            Frames(2);
            Assert.True(shafts.enabled);
            Assert.Same(flare.transform, shafts.sunTransform);
            Assert.Equal(Color.yellow, shafts.sunColor);
            flare.enabled = false;
            Assert.False(shafts.enabled);
            Assert.Null(shafts.sunTransform);
            Assert.Equal(Color.white, shafts.sunColor);
        }

        [Fact]
        public void GraphicsSettingsReachTheShadersAndLights()
        {
            GameManager game = StartGame();
            var settings = new GameObject("Shaders").AddComponent<GlobalShaderSettings>();
            var ramp = new Texture2D(4, 1);
            settings.m_globalLightRamp = ramp;

            var holder = new GameObject("Sun");
            // The holder stays inactive while lightToAdj is assigned and is then activated, so the
            // component starts with its light already set.
            holder.SetActive(false);
            var intensity = holder.AddComponent<T_F57C698F>();
            intensity.lightToAdj = holder.AddComponent<Light>();
            intensity.lightToAdj.intensity = 2f;
            holder.SetActive(true);
            Frames(2);
            Assert.Same(ramp, Shader.GetGlobalTexture("_OBTELIOGlobalLightRamp"));
            // The skin global is checked against an exact color with alpha 18/255, alongside the
            // ramp texture being the one assigned.
            Assert.Equal(new Color(1f, 0.454902f, 0.454902f, 18f / 255f), Shader.GetGlobalColor("_OBTELIOSkinSSS"));

            // AdjustIntensity scales from the light's 2: 0.5 gives 1 and 0 disables the light.
            // Switching to free roam brings the intensity back to 2.
            T_F57C698F.Instance.AdjustIntensity(0.5f);
            Assert.Equal(1f, intensity.lightToAdj.intensity);
            T_F57C698F.Instance.AdjustIntensity(0f);
            Assert.False(intensity.lightToAdj.enabled);
            game.m_gameModeManager.SetMode(eGameMode.kFreeRoam);
            Assert.Equal(2f, intensity.lightToAdj.intensity);
        }

        [Fact]
        public void FreeRoamLightShowsOnlyInFreeRoam()
        {
            GameManager game = StartGame();
            var freeRoam = new GameObject("FreeRoamLight").AddComponent<FreeRoamLight>();
            freeRoam.m_light = new GameObject("Lamp").AddComponent<Light>();
            Frames(1);
            // The lamp starts hidden and follows each mode change at once, without a frame: shown
            // in free roam, hidden in dialog.
            Assert.False(freeRoam.m_light.gameObject.activeSelf);
            game.m_gameModeManager.SetMode(eGameMode.kFreeRoam);
            Assert.True(freeRoam.m_light.gameObject.activeSelf);
            game.m_gameModeManager.SetMode(eGameMode.kDialog);
            Assert.False(freeRoam.m_light.gameObject.activeSelf);
        }

        [Fact]
        public void LightCheckWarnsOfRealtimeLightsThatDropLayers()
        {
            StartGame();
            var check = new GameObject("Check").AddComponent<T_2EF6CA18>();
            var all = new GameObject("All").AddComponent<Light>();
            var some = new GameObject("Some").AddComponent<Light>();
            // All keeps the default mask, Some sees only layer 5, and Baked has mask 0 but is
            // baked. Only Some must be reported.
            some.cullingMask = 1 << 5;
            var baked = new GameObject("Baked").AddComponent<Light>();
            baked.cullingMask = 0;
            baked.isBaked = true;
            Frames(1);
            // Setting m_checkLights runs one check within the next frames, and the flag is cleared
            // afterwards.
            check.m_checkLights = true;
            Frames(2);
            string log = Log.ToString();
            Assert.Contains("Warning: Warning, light Some excludes some invalid light layers", log);
            Assert.DoesNotContain("light All ", log);
            Assert.DoesNotContain("light Baked ", log);
            Assert.False(check.m_checkLights);
        }
    }
}
