using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>A level's graphics (its main light and shadows follow the quality level) and the wandering flame.</summary>
    public class Issue15MoreTests : EngineTest
    {
        [Fact]
        public void ALevelsMainLightTakesTheQualityLevelsShadowsAndTheLevelItsShadowSplits()
        {
            Program.BuildFirstScene();
            Engine.Frame();
            T_1005C221.T_A00AC79F.SetQualityLevel(T_1005C221.QualityLevels.kLow);
            var level = new GameObject("Level");
            level.SetActive(false);
            IMScene scene = level.AddComponent<IMScene>();
            scene.m_mainDirectionalLight = new GameObject("Sun").AddComponent<Light>();
            scene.m_shadowCascades = 2;
            level.SetActive(true);
            Engine.Frame();
            Assert.Equal(UnityEngine.Rendering.LightShadowResolution.Low, scene.m_mainDirectionalLight.shadowResolution);
            Assert.Equal(30f, QualitySettings.shadowDistance);
            Assert.Equal(2, QualitySettings.shadowCascades);
            Assert.Equal(0.4f, QualitySettings.shadowCascade2Split, 4);

            T_1005C221.T_A00AC79F.SetQualityLevel(T_1005C221.QualityLevels.kHella);
            Engine.Frame();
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
            mover.m_maxMovement = new Vector3(0.5f, 0.2f, 0.5f);
            mover.m_movementTimes = new Vector2(0.1f, 0.3f);
            var seen = new System.Collections.Generic.HashSet<Vector3>();
            for (int i = 0; i < 60; i++)
            {
                Engine.Frame();
                Vector3 offset = flame.transform.localPosition - new Vector3(1f, 2f, 3f);
                Assert.InRange(offset.x, -0.5f, 0.5f);
                Assert.InRange(offset.y, -0.2f, 0.2f);
                Assert.InRange(offset.z, -0.5f, 0.5f);
                seen.Add(flame.transform.localPosition);
            }
            Assert.True(seen.Count > 30);
        }
    }
}
