/*
 * Sets a chosen light probe mode on the skinned mesh renderers found under the target object's
 * instance. PostLoadLate gathers the SkinnedMeshRenderer components from targetObject.Instance and
 * its children, then calls the base method. Started runs the base method first and then applies
 * the mode. PostLoadLate has to run before Started: if it does not, or if the target or its
 * Instance is null, the renderer array stays null and nothing is changed.
 */
using UnityEngine;
using BRAROTOR;

namespace ALRALIA
{
    public class T_E47D74FC : T_5CE5BCCD
    {
        /// <summary>
        /// Each member is paired with the Unity LightProbeUsage value of the same name in the
        /// switch in ApplyLightProbeUsage.
        /// </summary>
        public enum eLightProbeUsage
        {
            kOff,
            kBlendProbes,
            kUseProxyVolume,
        }

        /// <summary>
        /// Stays null until PostLoadLate finds a non-null target instance; ApplyLightProbeUsage
        /// checks for null before using it.
        /// </summary>
        private SkinnedMeshRenderer[] _skinnedMeshRenderers;
        private T_4B84CB26 _targetObject;
        private eLightProbeUsage _lightProbeUsage;

        public T_E47D74FC() {}

        [T_F7663028]
        public T_4B84CB26 targetObject { get { return _targetObject; } set { _targetObject = value; } }
        public eLightProbeUsage lightProbeUsage { get { return _lightProbeUsage; } set { _lightProbeUsage = value; } }

        #region Private Method

        /// <summary>
        /// Light Probe の設定を、スクリプト上のメンバ変数 lightProbeUsage の値に基づいて、変更する。
        /// </summary>
        private void ApplyLightProbeUsage()
        {
            if (_skinnedMeshRenderers != null)
            {
                for (int i = 0; i < _skinnedMeshRenderers.Length; i++)
                {
                    switch (lightProbeUsage)
                    {
                        case eLightProbeUsage.kOff:
                            _skinnedMeshRenderers[i].lightProbeUsage = UnityEngine.Rendering.LightProbeUsage.Off; break;
                        case eLightProbeUsage.kBlendProbes:
                            _skinnedMeshRenderers[i].lightProbeUsage = UnityEngine.Rendering.LightProbeUsage.BlendProbes; break;
                        case eLightProbeUsage.kUseProxyVolume:
                            _skinnedMeshRenderers[i].lightProbeUsage = UnityEngine.Rendering.LightProbeUsage.UseProxyVolume; break;
                        // Any value outside the three named members, such as an int cast to the
                        // enum, falls back to BlendProbes.
                        default:
                            _skinnedMeshRenderers[i].lightProbeUsage = UnityEngine.Rendering.LightProbeUsage.BlendProbes; break;
                    }
                }
            }
        }
        #endregion

        #region Override Method
        public override void PostLoadLate()
        {
            if (targetObject != null && targetObject.Instance != null)
            {
                // GetComponentsInChildren also checks the instance's own object, and by default it
                // leaves out inactive children.
                _skinnedMeshRenderers = targetObject.Instance.transform.GetComponentsInChildren<SkinnedMeshRenderer>();
            }
            base.PostLoadLate();
        }

        public override void Started()
        {
            base.Started();
            // The mode is applied only here, so changing lightProbeUsage after Started has no
            // effect from this class.
            ApplyLightProbeUsage();
        }
        #endregion
    }
}
