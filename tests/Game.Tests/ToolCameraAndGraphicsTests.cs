/*
 * Tests the tool camera manager, surround view, graphics quality levels, the light show, the
 * objective look and objects that push the main character. StartGame builds the first scene, adds
 * a TimelineManager before the first frame and registers a TransitionWindow after it; the helpers
 * SceneCamera, Lamp, LightSet, LightShow, ObjectiveLook and Pusher build the objects each test
 * needs. Tests step frames, hold and release keys, or call trigger handlers directly, then assert
 * on static state such as Camera.main, PrototyperClient.s_instance.camMgr,
 * ImGraphicsSettings.s_imGraphicsSettings and QualitySettings. Quality settings are saved to the
 * preferences and read back after Engine.Reset.
 */
using UnityEngine;
using UnityEngine.PostProcessing;
using Xunit;

namespace Game.Tests
{
    /// <summary>The tool cameras' manager, surround view, graphics quality, the objective look, the light show and pushing objects.</summary>
    public class ToolCameraAndGraphicsTests : EngineTest
    {
        /// <summary>
        /// The game started, with the timeline manager a level's scene carries and the screen fade's window
        /// (scene cameras read the clock and push their fade).
        /// </summary>
        private static GameManager StartGame()
        {
            Program.BuildFirstScene();
            // The timeline manager exists before the first Engine.Frame; the transition window is
            // registered with WindowManager.Singleton only after that frame.
            new GameObject("Timelines").AddComponent<TimelineManager>();
            Engine.Frame();
            WindowManager.Singleton.AddWindow(new GameObject("TransitionWindow").AddComponent<TransitionWindow>());
            return GameManager.Instance;
        }

        private static ALRALIA.T_35BF8C49 SceneCamera(Vector3 position, float focalLength)
        {
            var camera = new ALRALIA.T_35BF8C49();
            // InitValues runs first and the position and focal length are written after it, so the
            // camera ends with the values passed in.
            camera.InitValues();
            camera.localPosition = position;
            camera.focalLength = focalLength;
            return camera;
        }

        [Fact]
        public void TheCameraManagerSwitchesTheMainCameraBetweenItsCameras()
        {
            StartGame();
            T_C6D8CC2E manager = PrototyperClient.s_instance.camMgr;
            Camera main = Camera.main;
            // Creates the cameras reached later through manager.workspaceCamera; the scene-camera
            // test switches to workspace mode after this.
            manager.CreateWorkspaceCameras("workspace", "block");
            ALRALIA.T_35BF8C49 scene = SceneCamera(new Vector3(1f, 2f, 3f), 35f);

            manager.ToggleCameraMode(T_C6D8CC2E.eCameraMode.kScene, string.Empty);
            manager.ActivateCamera(scene);
            Assert.Same(scene, manager.GetActiveCamera());
            // Activating a scene camera moves the main camera to that camera's position and gives
            // it kMain control.
            Assert.Equal(new Vector3(1f, 2f, 3f), main.transform.position);
            Assert.Equal(ALRALIA.T_35BF8C49.eCameraControl.kMain, scene.GetControlMode);

            manager.ToggleCameraMode(T_C6D8CC2E.eCameraMode.kWorkspace, string.Empty);
            Assert.Same(manager.workspaceCamera, manager.GetActiveCamera());
            Assert.Equal(ALRALIA.T_35BF8C49.eCameraControl.kNone, scene.GetControlMode);
            // Leaving scene mode drops the scene camera to kNone and puts the main camera at
            // s_defaultPosition, with a focal length, derived from the field of view, of 24 to two
            // decimals.
            Assert.Equal(ALRALIA.T_35BF8C49.s_defaultPosition, main.transform.position);
            Assert.Equal(24f, T_421B9CDF.GetMainCameraFocalLengthFromFOV(), 2);

            // Returning to scene mode brings back the scene camera without a new ActivateCamera
            // call: position (1, 2, 3) and focal length 35.
            manager.ToggleCameraMode(T_C6D8CC2E.eCameraMode.kScene, string.Empty);
            Assert.Equal(new Vector3(1f, 2f, 3f), main.transform.position);
            Assert.Equal(35f, T_421B9CDF.GetMainCameraFocalLengthFromFOV(), 2);
        }

        [Fact]
        public void ResettingTheCameraPutsItAndItsOrbitPointBackAndFacesThePoint()
        {
            StartGame();
            T_C6D8CC2E manager = PrototyperClient.s_instance.camMgr;
            manager.CreateWorkspaceCameras("workspace", "block");
            manager.ToggleCameraMode(T_C6D8CC2E.eCameraMode.kWorkspace, string.Empty);
            // These static setters act on whichever camera is active, here the workspace camera.
            T_C6D8CC2E.SetActiveCameraLocalPosition(new Vector3(5f, 5f, 5f));
            T_C6D8CC2E.SetActiveCameraOrbitPosition(new Vector3(7f, 0f, 0f));
            manager.ResetCameraPosition();
            ALRALIA.T_35BF8C49 camera = manager.GetActiveCamera();
            Assert.Equal(ALRALIA.T_35BF8C49.s_defaultPosition, camera.localPosition);
            Assert.Equal(Vector3.zero, camera.orbitPosition);
            // After the reset the camera's forward axis points from s_defaultPosition back to the
            // origin, within 0.1 degrees.
            Assert.True(Vector3.Angle(-ALRALIA.T_35BF8C49.s_defaultPosition, camera.localRotation * Vector3.forward) < 0.1f);
        }

        [Fact]
        public void SurroundViewWidensTheActiveCameraAndShowsItsBoxUntilTurnedOff()
        {
            StartGame();
            T_C6D8CC2E manager = PrototyperClient.s_instance.camMgr;
            manager.ToggleCameraMode(T_C6D8CC2E.eCameraMode.kScene, string.Empty);
            manager.ActivateCamera(SceneCamera(Vector3.zero, 35f));
            float normal = Camera.main.fieldOfView;

            var holder = new GameObject("SurroundView");
            // AddComponent on an inactive object delays Awake and OnEnable until activation, so
            // surroundViewBox is already set when they run; activation then hides the box.
            holder.SetActive(false);
            var surround = holder.AddComponent<T_1140A349>();
            surround.surroundViewBox = new GameObject("Box");
            holder.SetActive(true);
            Assert.False(surround.surroundViewBox.activeSelf);

            // The static toggle widens the main camera's field of view and shows the box; turning
            // it off restores the earlier field of view to three decimals and hides the box.
            T_1140A349.SetCameraSurroundViewMode(true);
            Assert.True(Camera.main.fieldOfView > normal);
            Assert.True(surround.surroundViewBox.activeSelf);
            T_1140A349.SetCameraSurroundViewMode(false);
            Assert.Equal(normal, Camera.main.fieldOfView, 3);
            Assert.False(surround.surroundViewBox.activeSelf);
        }

        [Fact]
        public void AQualityLevelSetsTheEffectShadowAndSmoothingLevelsAndIsReadBackFromThem()
        {
            StartGame();
            // kLow turns smoothing off, sets effects to low, shadows to Medium with the main
            // directional light at Low, and leaves targetFrameRate at -1; GetQualityLevel then
            // reports kLow.
            T_1005C221.T_A00AC79F.SetQualityLevel(T_1005C221.QualityLevels.kLow);
            ImGraphicsSettings settings = ImGraphicsSettings.s_imGraphicsSettings;
            Assert.Equal(ImGraphicsSettings.OnOffQualitySetting.kOff, settings.aaQuality);
            Assert.Equal(ImGraphicsSettings.QualitySetting.kLow, settings.fxQuality);
            Assert.Equal(ShadowResolution.Medium, QualitySettings.shadowResolution);
            Assert.Equal(UnityEngine.Rendering.LightShadowResolution.Low, settings.m_mainDirectionalshadowQuality);
            Assert.Equal(-1, Application.targetFrameRate);
            Assert.Equal(T_1005C221.QualityLevels.kLow, T_1005C221.T_A00AC79F.GetQualityLevel());

            T_1005C221.T_A00AC79F.SetQualityLevel(T_1005C221.QualityLevels.kHella);
            Assert.Equal(ShadowResolution.VeryHigh, QualitySettings.shadowResolution);
            Assert.Equal(UnityEngine.Rendering.LightShadowResolution.VeryHigh, settings.m_defaultShadowQuality);
            Assert.Equal(60, Application.targetFrameRate);
            // CheckQualityLevel derives the level from the individual settings: kHella matches
            // until the shadow quality alone is changed to kMed, after which it reports kCustom.
            Assert.Equal(T_1005C221.QualityLevels.kHella, T_1005C221.T_A00AC79F.CheckQualityLevel());
            T_1005C221.T_A00AC79F.SetShadowQuality((int)ImGraphicsSettings.QualitySetting.kMed);
            Assert.Equal(T_1005C221.QualityLevels.kCustom, T_1005C221.T_A00AC79F.CheckQualityLevel());
        }

        [Fact]
        public void QualitySettingsComeBackFromThePreferencesAtTheNextStart()
        {
            StartGame();
            T_1005C221.T_A00AC79F.SetQualityLevel(T_1005C221.QualityLevels.kMedium);
            // kMedium is saved to the preferences; after Engine.Reset the level is set to kHella,
            // with false as second argument, before StartGame, which must restore the saved medium
            // settings.
            T_1005C221.T_A00AC79F.SaveSettings();
            Engine.Reset();
            T_1005C221.T_A00AC79F.SetQualityLevel(T_1005C221.QualityLevels.kHella, false);
            StartGame();
            Assert.Equal(ImGraphicsSettings.QualitySetting.kMed, ImGraphicsSettings.s_imGraphicsSettings.shadowQuality);
            // In kMedium the shadow setting kMed maps to a High shadow resolution.
            Assert.Equal(ShadowResolution.High, QualitySettings.shadowResolution);
            Assert.Equal(T_1005C221.QualityLevels.kMedium, T_1005C221.T_A00AC79F.CheckQualityLevel());
        }

        private static T_96B990D4 LightSet(params T_64ABAC5C[] lights)
        {
            var set = new GameObject("Set").AddComponent<T_96B990D4>();
            // The set takes the lamps as given; the same lamp can sit in several sets, as
            // LightShow does.
            set.m_lights = lights;
            return set;
        }

        private static T_64ABAC5C Lamp(string name)
        {
            var lamp = new GameObject(name).AddComponent<T_64ABAC5C>();
            // The light sits on the lamp's own object; 2 is the full intensity the tests later
            // expect on a lit lamp.
            lamp.m_mainLight = lamp.gameObject.AddComponent<Light>();
            lamp.m_mainLight.intensity = 2f;
            return lamp;
        }

        /// <summary>Beats.bytes: two tracks, one pulse each (0.25 s from 0.25 s, and 0.25 s from 0.5 s).</summary>
        private static T_3C522AE5 LightShow(out T_64ABAC5C first, out T_64ABAC5C second)
        {
            first = Lamp("First");
            second = Lamp("Second");
            // One frame runs between creating the lamps and creating the show, so the lamps have
            // updated once before the show exists.
            Frames(1);
            var show = new GameObject("LightShow").AddComponent<T_3C522AE5>();
            show.m_allLights = LightSet(first, second);
            show.m_sets = new[] { LightSet(first), LightSet(second) };
            // The show holds one set for all lamps, one set per lamp and one beat asset loaded
            // from Resources.
            show.m_beatAssets = new[] { Resources.Load<TextAsset>("LightShow/Beats") };
            return show;
        }

        [Fact]
        public void TheLightShowFadesEachSetInOnItsTracksPulsesAndOutAfter()
        {
            // No StartGame here: the show runs on its own objects.
            LightShow(out T_64ABAC5C first, out T_64ABAC5C second);
            Frames(1);
            Assert.False(first.gameObject.activeSelf);
            Assert.Equal(0f, first.m_mainLight.intensity);
            // At 1 frame both lamps are off at zero intensity; at 28 the first is on at 2 and the
            // second off; at 43 they have swapped; by 63 both are off and the second is back at
            // zero.
            Frames(27);
            Assert.True(first.gameObject.activeSelf);
            Assert.Equal(2f, first.m_mainLight.intensity);
            Assert.False(second.gameObject.activeSelf);
            Frames(15);
            Assert.True(second.gameObject.activeSelf);
            Assert.False(first.gameObject.activeSelf);
            Frames(20);
            Assert.False(second.gameObject.activeSelf);
            Assert.Equal(0f, second.m_mainLight.intensity);
        }

        [Fact]
        public void ALoopingLightShowPlaysItsSongAgainAndHoldsWhileTheGameIsPaused()
        {
            StartGame();
            T_3C522AE5 show = LightShow(out T_64ABAC5C first, out _);
            // m_loop is set before any frame of the show; at 63 frames the first lamp is lit
            // again, where without looping both lamps are off.
            show.m_loop = true;
            Frames(63);
            Assert.True(first.gameObject.activeSelf);

            // The lamps update before the show in a frame, so they take the pause's zero step one frame later.
            GameManager.Instance.PauseGame(true, GameManager.ePauseCause.kPauseWindow, false);
            Frames(1);
            float intensity = first.m_mainLight.intensity;
            // One frame after pausing, the first lamp is caught mid-fade and its intensity then
            // stays unchanged for 30 paused frames; 30 frames after resuming it has faded out.
            Assert.InRange(intensity, 0.1f, 1.9f);
            Frames(30);
            Assert.Equal(intensity, first.m_mainLight.intensity);
            GameManager.Instance.PauseGame(false, GameManager.ePauseCause.kPauseWindow, false);
            Frames(30);
            Assert.False(first.gameObject.activeSelf);
        }

        /// <summary>A character with the objective look's animations and its reminder, followed by the main camera, in free roam.</summary>
        private static T_1928221C ObjectiveLook(GameManager game, out FollowCamera follow, out PostProcessingProfile profile)
        {
            var body = new GameObject("Character");
            // The body stays inactive until its animation clips, components and ShoulderCam child
            // are in place, so its components start with all of them present.
            body.SetActive(false);
            var animation = body.AddComponent<Animation>();
            foreach (string move in new[] { "ObjectiveLookEnter", "ObjectiveLookHold", "ObjectiveLookExit" })
            {
                // Each of the three objective-look clips lasts 0.5 s.
                animation.AddClip(new AnimationClip { length = 0.5f }, move);
            }
            var character = body.AddComponent<T_C3DD66D9>();
            T_1928221C reminder = body.AddComponent<T_1928221C>();
            var shoulder = new GameObject("ShoulderCam");
            shoulder.transform.SetParent(body.transform);
            shoulder.transform.localPosition = new Vector3(0.5f, 1.6f, -0.3f);
            body.SetActive(true);
            game.SetMainCharacter(character);

            Camera main = Camera.main;
            // The depth-of-field profile comes from the main camera's PostProcessingBehaviour; the
            // FollowCamera is added to that camera, and 62 frames in free roam pass before any
            // test input.
            profile = main.GetComponent<PostProcessingBehaviour>().profile;
            follow = main.gameObject.AddComponent<FollowCamera>();
            game.m_gameModeManager.SetMode(eGameMode.kFreeRoam);
            Frames(62);
            return reminder;
        }

        [Fact]
        public void HoldingTheObjectiveKeyLocksAndZoomsTheCameraAndLettingGoReturnsIt()
        {
            GameManager game = StartGame();
            T_1928221C reminder = ObjectiveLook(game, out FollowCamera follow, out PostProcessingProfile profile);
            Camera main = Camera.main;
            float fov = main.fieldOfView;
            // The shoulder position is taken before the key is held; while the camera is locked it
            // sits exactly there.
            Vector3 shoulder = reminder.transform.Find("ShoulderCam").position;

            Input.Hold(KeyCode.Mouse1);
            Frames(60);
            Assert.True(T_1928221C.IsCameraLocked());
            Assert.Equal(shoulder, follow.transform.position);
            // The locked view narrows the field of view to between 9 and 10 and turns on depth of
            // field with a focal length of 120.
            Assert.InRange(main.fieldOfView, 9f, 10f);
            Assert.True(profile.depthOfField.enabled);
            Assert.Equal(120f, profile.depthOfField.settings.focalLength);

            Input.Release(KeyCode.Mouse1);
            // Two frames after release the field of view is back to its exact earlier value, depth
            // of field is off, the follow camera's point lock is cleared and input is no longer
            // blocked.
            Frames(2);
            Assert.False(T_1928221C.IsCameraLocked());
            Assert.Equal(fov, main.fieldOfView);
            Assert.False(profile.depthOfField.enabled);
            Assert.False(follow.m_isPointLocked);
            Assert.False(game.m_gameModeManager.blockInput);
        }

        [Fact]
        public void TheObjectiveLookWaitsForItsAnimationAndAPushEndsIt()
        {
            GameManager game = StartGame();
            ObjectiveLook(game, out FollowCamera follow, out _);
            ForceMove cart = Pusher(new Vector3(5f, 0f, 5f));
            Input.Hold(KeyCode.Mouse1);
            Frames(10);
            // Ten frames into the hold the character is still in the enter animation and the
            // camera is not locked; by 30 frames it is.
            Assert.Equal(T_7C97EEE2.eCharMoveAnim.kObjectiveLookEnter, game.m_mainCharacter.m_charAnimState);
            Assert.False(T_1928221C.IsCameraLocked());
            Frames(20);
            Assert.True(T_1928221C.IsCameraLocked());

            // The cart moves before the push is set up; m_nearestChar and m_pushAnim are then
            // written by hand, and one frame later the look has ended in its exit animation.
            cart.transform.position += Vector3.right;
            Frames(1);
            game.m_mainCharacter.m_nearestChar = cart;
            game.m_mainCharacter.m_pushAnim = true;
            Frames(1);
            Assert.False(T_1928221C.IsCameraLocked());
            Assert.Equal(T_7C97EEE2.eCharMoveAnim.kObjectiveLookExit, game.m_mainCharacter.m_charAnimState);
            Assert.False(follow.m_isPointLocked);
        }

        private static ForceMove Pusher(Vector3 position)
        {
            var pusher = new GameObject("Cart").AddComponent<ForceMove>();
            // Both the obstacle and the collider live on the cart's own object; the tests check
            // which of the two is enabled.
            pusher.m_obstacle = pusher.gameObject.AddComponent<UnityEngine.AI.NavMeshObstacle>();
            pusher.m_collider = pusher.gameObject.AddComponent<CapsuleCollider>();
            pusher.transform.position = position;
            return pusher;
        }

        [Fact]
        public void AMovingObjectBecomesATriggerInFreeRoamAndPushesTheCharacterAheadOfIt()
        {
            GameManager game = StartGame();
            var character = new GameObject("Character").AddComponent<T_C3DD66D9>();
            character.transform.position = new Vector3(0.2f, 0f, 0.1f);
            game.SetMainCharacter(character);
            ForceMove pusher = Pusher(Vector3.zero);
            // Outside free roam a standing pusher keeps its nav mesh obstacle on and its collider
            // off.
            Frames(3);
            Assert.True(pusher.m_obstacle.enabled);
            Assert.False(pusher.m_collider.enabled);

            game.m_gameModeManager.SetMode(eGameMode.kFreeRoam);
            pusher.transform.position = new Vector3(0.1f, 0f, 0f);
            // In free roam, one frame of movement turns the obstacle off and the collider on.
            Frames(1);
            Assert.False(pusher.m_obstacle.enabled);
            Assert.True(pusher.m_collider.enabled);
            // The trigger handler is called directly; the character gets a capsule collider only
            // if GetComponent finds none.
            pusher.OnTriggerEnter(character.GetComponent<Collider>() ?? character.gameObject.AddComponent<CapsuleCollider>());
            Assert.True(character.m_pushAnim);
            // The push leaves the character exactly m_radius from the pusher while its z stays at
            // 0.1.
            Assert.Equal(pusher.m_radius, Vector3.Distance(pusher.transform.position, character.transform.position), 4);
            Assert.Equal(0.1f, character.transform.position.z, 4);

            // Three frames after the pusher stops, the obstacle is back on and the push animation
            // flag is cleared.
            Frames(3);
            Assert.True(pusher.m_obstacle.enabled);
            Assert.False(character.m_pushAnim);
        }

        [Fact]
        public void APushFromBehindIsDroppedAndAStillObjectStaysAnObstacleOutsideFreeRoam()
        {
            GameManager game = StartGame();
            var character = new GameObject("Character").AddComponent<T_C3DD66D9>();
            Collider body = character.gameObject.AddComponent<CapsuleCollider>();
            character.transform.position = new Vector3(-0.2f, 0f, 0f);
            game.SetMainCharacter(character);
            ForceMove pusher = Pusher(Vector3.zero);
            Frames(3);
            pusher.transform.position = new Vector3(0.1f, 0f, 0f);
            Frames(1);
            // Not in free roam, so moving does not swap the obstacle for the trigger.
            Assert.True(pusher.m_obstacle.enabled);
            pusher.OnTriggerEnter(body);
            // The character at x = -0.2 is behind a pusher moving from 0 to 0.1 along x, so the
            // push is dropped and its position stays unchanged.
            Assert.False(character.m_pushAnim);
            Assert.Equal(new Vector3(-0.2f, 0f, 0f), character.transform.position);

            var stranger = new GameObject("Other").AddComponent<T_C3DD66D9>();
            // A character other than the main one gets no push.
            pusher.OnTriggerEnter(stranger.gameObject.AddComponent<CapsuleCollider>());
            Assert.False(stranger.m_pushAnim);
        }
    }
}
