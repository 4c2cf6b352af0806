/*
 * Checks the static camera API on T_421B9CDF: position and look-at, field of view from focal
 * length, view rect, depth of field, vignette, color grading, fog, surround view, a camera rig,
 * debug flying and screen fade. The constructor starts the first scene and clears the class's
 * static state. It then parents the main camera under a Rig and gives it an Overlay child camera
 * that carries a fresh PostProcessingProfile. Calls aimed at the main camera are read back from
 * the child's field of view, rect and profile, which shows they are passed on to child cameras.
 */
using UnityEngine;
using UnityEngine.PostProcessing;
using Xunit;

namespace Game.Tests
{
    public class CameraApiTests : EngineTest
    {
        private readonly Camera m_main;
        private readonly Camera m_child;
        private readonly PostProcessingProfile m_profile;

        public CameraApiTests()
        {
            Program.BuildFirstScene();
            Engine.Frame();
            // The class is used only through static members, so affected-camera state and
            // SurroundViewFOVPercent are reset here for every test.
            T_421B9CDF.ResetAffectedCameras();
            T_421B9CDF.SurroundViewFOVPercent = 1f;
            var rig = new GameObject("Rig");
            m_main = Camera.main;
            m_main.transform.SetParent(rig.transform);
            m_child = new GameObject("Overlay").AddComponent<Camera>();
            m_child.transform.SetParent(m_main.transform);
            m_profile = ScriptableObject.CreateInstance<PostProcessingProfile>();
            // Only the child has a PostProcessingBehaviour, so every profile assertion sees values
            // that travelled from the main camera to its child.
            m_child.gameObject.AddComponent<PostProcessingBehaviour>().profile = m_profile;
        }

        [Fact]
        public void TheCameraApiSetsTheCameraAndItsChildCameras()
        {
            T_421B9CDF.SetMainCameraPosition(new Vector3(1f, 2f, 3f));
            T_421B9CDF.SetMainCameraLookAt(new Vector3(1f, 2f, 10f));
            T_421B9CDF.SetMainCameraFOVFromFocalLength(24f);
            T_421B9CDF.SetCameraViewRect(m_main, new Rect(0f, 0f, 0.5f, 1f));
            T_421B9CDF.SetCameraDOFValues(m_main, true, true, 2f, 85f, 1.4f, 3, false);
            T_421B9CDF.SetCameraVignetteAndChromaticAberrationValues(m_main, true, 0.3f, 0.6f, 0.2f);
            T_421B9CDF.SetCameraGlobalFogValues(m_main, true, new Color32(10, 20, 30, 255), 5f, 50f);
            T_421B9CDF.SetMainCameraCCBrightness(0.4f);

            Assert.Equal(new Vector3(1f, 2f, 3f), m_main.transform.position);
            Assert.True(Vector3.Angle(Vector3.forward, m_main.transform.forward) < 0.1f);
            // A focal length of 24 gives a field of view of about 49.9, copied to the child. The
            // inverse getter turns it back into 24.
            Assert.Equal(49.9f, m_main.fieldOfView, 1);
            Assert.Equal(m_main.fieldOfView, m_child.fieldOfView);
            Assert.Equal(24f, T_421B9CDF.GetMainCameraFocalLengthFromFOV(), 3);
            Assert.Equal(0.5f, m_child.rect.width);
            Assert.True(m_profile.depthOfField.enabled);
            // The depth of field call carries 85 as focal length, read back here. With the other
            // flags it passed, it also leaves the kernel at VeryLarge and the debug view on
            // FocusPlane.
            Assert.Equal(DepthOfFieldModel.KernelSize.VeryLarge, m_profile.depthOfField.settings.kernelSize);
            Assert.Equal(85f, m_profile.depthOfField.settings.focalLength);
            Assert.Equal(BuiltinDebugViewsModel.Mode.FocusPlane, m_profile.debugViews.settings.mode);
            Assert.Equal(0.3f, m_profile.vignette.settings.intensity);
            Assert.Equal(0.2f, m_profile.chromaticAberration.settings.intensity);
            Assert.Equal(0.4f, m_profile.colorGrading.settings.basic.brightnessAdjust);
            // Fog is global, so its end distance is read from RenderSettings rather than from a
            // camera.
            Assert.Equal(50f, RenderSettings.fogEndDistance);
        }

        [Fact]
        public void SwitchedOffLooksFallBackToTheScenesDefaults()
        {
            T_421B9CDF.SetCameraVignetteAndChromaticAberrationValues(m_main, false, 0.3f, 0.6f, 0.2f);
            T_421B9CDF.SetCameraColorStrokesValues(m_main, false, Vector3.one, Vector3.one, new Color32(), Vector3.one, Vector3.one, new Color32());
            T_421B9CDF.SetCameraGlobalFogValues(m_main, false, new Color32(), 5f, 50f);
            // With the enable flag false, the passed values are ignored. Vignette returns to the
            // default settings, color strokes to a light source at (0, 1.2, 0.2), and fog end to
            // 300.
            Assert.Equal(ALRALIA.T_23E75CD1.s_defaultVignetteSettings.m_vignetting, m_profile.vignette.settings.intensity);
            Assert.Equal(new Vector3(0f, 1.2f, 0.2f), m_profile.colorStrokes.settings.lightSrcPos0);
            Assert.Equal(300f, RenderSettings.fogEndDistance);
        }

        [Fact]
        public void SurroundViewWidensTheMainCameraOnly()
        {
            T_421B9CDF.SetMainCameraFOVFromFocalLength(24f);
            float normal = m_main.fieldOfView;
            // A percent below 1 widens the main camera only. Its focal length still reads back as
            // 24, and another camera given 24 gets the same field of view as before the change.
            T_421B9CDF.SurroundViewFOVPercent = 0.8f;
            T_421B9CDF.SetMainCameraFOVFromFocalLength(24f);
            Assert.True(m_main.fieldOfView > normal);
            Assert.Equal(24f, T_421B9CDF.GetMainCameraFocalLengthFromFOV(), 3);
            var other = new GameObject("Other").AddComponent<Camera>();
            T_421B9CDF.SetCameraFOVFromFocalLength(other, 24f);
            Assert.Equal(normal, other.fieldOfView, 3);
        }

        [Fact]
        public void ARigMovesInsteadOfTheMainCameraAndDebugFlyingBlocksMoves()
        {
            // With cameraParentObject set, position calls move that object while the main camera
            // keeps a zero local position.
            T_421B9CDF.cameraParentObject = m_main.transform.parent.gameObject;
            T_421B9CDF.SetMainCameraPosition(new Vector3(0f, 5f, 0f));
            Assert.Equal(new Vector3(0f, 5f, 0f), T_421B9CDF.cameraParentObject.transform.position);
            Assert.Equal(Vector3.zero, m_main.transform.localPosition);

            // While debug flying, position and field of view calls are dropped, but the
            // orthographic switch still reaches the child camera.
            GameManager.Instance.m_gameModeManager.isDebugFlying = true;
            T_421B9CDF.SetMainCameraPosition(new Vector3(9f, 9f, 9f));
            T_421B9CDF.SetMainCameraFOV(10f);
            T_421B9CDF.SetMainCameraOrthographic(true);
            Assert.Equal(new Vector3(0f, 5f, 0f), T_421B9CDF.cameraParentObject.transform.position);
            Assert.NotEqual(10f, m_main.fieldOfView);
            Assert.True(m_child.orthographic);
        }

        [Fact]
        public void FadeGoesToTheScreenFade()
        {
            var fade = new GameObject("Fade");
            fade.AddComponent<ScreenFade>().texture = fade.AddComponent<UnityEngine.UI.RawImage>();
            // The amount becomes the alpha: black at 0.5 gives (0, 0, 0, 0.5) on the ScreenFade's
            // RawImage.
            T_421B9CDF.SetMainCameraFadeValue(0.5f, Color.black);
            Assert.Equal(new Color(0f, 0f, 0f, 0.5f), fade.GetComponent<UnityEngine.UI.RawImage>().color);
        }
    }
}
