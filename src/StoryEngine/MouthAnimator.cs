/*
 * Drives lip sync for one actor by blending per-viseme animation clips on the actor's mouth bones.
 * The constructor finds the mouth root and looks up the actor's single VisemeSet. It registers one
 * additive speech-layer AnimInfo per viseme in the caller's shared list and keeps each entry's
 * index. HandleDialog then asks a delegate for the current viseme weights, raises the matching
 * AnimInfo weights, and returns a feather weight clamped to 0..1. UpdateOutsideEvent zeroes those
 * weights again. If setup fails, the animator disables itself and dialog calls do nothing.
 */
using ALRALIA;
namespace StoryEngine {
    internal class MouthAnimator {
        private const int c_speechLayer = 62;
        public const string c_mouthRootPath2 = "Joint_GRP/Bind_Joint_GRP/Bind_Root/Bind_Spine/Bind_Spine1/Bind_Spine2/Bind_Neck/Bind_Head/FaceBones/Bind_Face_Root/Bind_Mouth_Root";
        public const string c_mouthRootPath = "Joint_GRP/Bind_Joint_GRP/Bind_Root/Bind_Spine/Bind_Spine1/Bind_Spine2/Bind_Neck/Bind_Head/HeadJointFix/Mouth_Root";
        /// <summary>
        /// Filled in place by the weights delegate on each HandleDialog call, one entry per viseme
        /// in the VisemeSet.
        /// </summary>
        private float[] m_visemeWeights;
        /// <summary>
        /// Index into the caller's AnimInfo list for each viseme, or -1 when that viseme has no
        /// usable animation.
        /// </summary>
        private int[] m_visemeAnimIndices;
        private UnityEngine.GameObject m_gameObject;
        private UnityEngine.Animation m_unityAnimation;
        private ActorModel m_actorModel;
        private int m_neutralVisemeIndex;
        private bool m_enabled = true;
        /// <summary>
        /// Reused by GetVisemeSet and cleared before and after each lookup.
        /// </summary>
        private System.Collections.Generic.List<VisemeSet> m_visemeSetBuffer = new System.Collections.Generic.List<VisemeSet>();
        /// <summary>
        /// The mouth root from a CharacterRig component is preferred; otherwise the two fixed paths
        /// are tried in order. With no root found, the arrays are never created and the animator
        /// stays disabled.
        /// </summary>
        public MouthAnimator(ref System.Collections.Generic.List<AnimInfo> animInfos, UnityEngine.GameObject gameObject, UnityEngine.Animation unityAnimation, ActorModel actorModel) {
            m_gameObject = gameObject;
            m_unityAnimation = unityAnimation;
            m_actorModel = actorModel;
            string mouthRootPath = c_mouthRootPath;
            UnityEngine.Transform mouthRoot = null;
            CharacterRig rig = m_gameObject.GetComponent<CharacterRig>();
            if (rig == null || rig.m_mouthRoot == null) {
                mouthRoot = m_gameObject.transform.Find(c_mouthRootPath);
                if (mouthRoot == null) {
                    mouthRoot = m_gameObject.transform.Find(c_mouthRootPath2);
                }
            } else {
                mouthRootPath = CharacterRig.GetFullTransformPath(rig.m_mouthRoot);
                mouthRoot = rig.m_mouthRoot;
            }
            if (mouthRoot == null) {
                m_enabled = false;
                CoreUtils.Logger.WarningMsg("Problem with dialog for model: " + m_actorModel.nodeName);
                CoreUtils.Logger.WarningMsg("Cannot animate this character's mouth since it can't find the corresponding mouth root: " + mouthRootPath);
                return;
            }
            VisemeSet visemeSet = GetVisemeSet();
            m_visemeWeights = new float[visemeSet.Visemes.Length];
            m_visemeAnimIndices = new int[visemeSet.Visemes.Length];
            for (int i = 0; i < m_visemeAnimIndices.Length; i++) {
                m_visemeAnimIndices[i] = -1;
            }
            for (int i = 0; i < visemeSet.Visemes.Length; i++) {
                m_visemeAnimIndices[i] = SetupVisemeAnimation(ref animInfos, visemeSet.Visemes[i].Animation);
            }
            for (int i = 0; i < m_visemeAnimIndices.Length; i++) {
                if (m_visemeAnimIndices[i] >= 0) {
                    AnimInfo animInfo = animInfos[m_visemeAnimIndices[i]];
                    // A failed mixing transform is logged per clip and the loop continues, so the
                    // other visemes still get restricted to the mouth hierarchy.
                    try {
                        animInfo.m_state.AddMixingTransform(mouthRoot);
                    } catch (System.Exception ex) {
                        CoreUtils.Logger.WarningMsg("Error while trying to mix anim: " + animInfo.m_name);
                        CoreUtils.Logger.WarningMsg(ex.Message);
                    }
                }
            }
        }
        /// <summary>
        /// This needs a completed constructor, because the index array is only built once a mouth
        /// root is found. Disabling also forces both weights to 0, whatever weight is passed.
        /// </summary>
        public void SetNeutralMouthEnabled(bool enabled, ref System.Collections.Generic.List<AnimInfo> animInfos, float weight = 1f) {
            animInfos[m_visemeAnimIndices[m_neutralVisemeIndex]].m_weight = enabled ? weight : 0f;
            animInfos[m_visemeAnimIndices[m_neutralVisemeIndex]].m_state.weight = enabled ? weight : 0f;
            animInfos[m_visemeAnimIndices[m_neutralVisemeIndex]].m_state.enabled = enabled;
        }
        /// <summary>
        /// The feather weight comes in as the sentinel -1. Example: two active visemes with weights
        /// 0.5 and 0.4 and feather modifiers 1 and 0.5. The first gives 0.5, which replaces the
        /// sentinel; the second adds 0.2, giving 0.7. If no viseme is active, the sentinel becomes
        /// 1. The result is then clamped to 0..1.
        /// </summary>
        private void ApplyVisemeWeights(ref System.Collections.Generic.List<AnimInfo> animInfos, ref float featherWeight) {
            VisemeSet visemeSet = GetVisemeSet();
            for (int i = 0; i < m_visemeWeights.Length; i++) {
                if (m_visemeAnimIndices[i] >= 0) {
                    // Taking the maximum only raises weights within a frame, so UpdateOutsideEvent
                    // must zero them between frames.
                    animInfos[m_visemeAnimIndices[i]].m_weight = System.Math.Max(m_visemeWeights[i], animInfos[m_visemeAnimIndices[i]].m_weight);
                    if (animInfos[m_visemeAnimIndices[i]].m_weight > 0f) {
                        float feather = visemeSet.Visemes[i].featherSetModifier * animInfos[m_visemeAnimIndices[i]].m_weight;
                        if (CoreUtils.CompareFloatingPoint.FloatEqual(featherWeight, -1f, 0.0001f)) {
                            featherWeight = feather;
                        } else {
                            featherWeight = featherWeight + feather;
                        }
                    }
                }
            }
            if (CoreUtils.CompareFloatingPoint.FloatEqual(featherWeight, -1f, 0.0001f)) {
                featherWeight = 1f;
            }
            featherWeight = System.Math.Max(featherWeight, 0f);
            featherWeight = System.Math.Min(featherWeight, 1f);
        }
        public void HandleDialog(ref System.Collections.Generic.List<AnimInfo> animInfos, ref float featherWeight, MouthAnimator.GetVisemeWeightsDelegate getVisemeWeights, float time) {
            if (!m_enabled) {
                return;
            }
            try {
                // Reset to the sentinel on each call; if the delegate throws, the caller may get
                // the sentinel back.
                featherWeight = -1f;
                getVisemeWeights(time, m_visemeWeights);
                ApplyVisemeWeights(ref animInfos, ref featherWeight);
            } catch (System.Exception ex) {
                CoreUtils.Logger.ErrorMsg("HandleDialog: " + ex.Message);
            }
        }
        /// <summary>
        /// Zeroes each viseme's weight so the next frame's maximum starts fresh; indices outside
        /// the list are skipped.
        /// </summary>
        public void UpdateOutsideEvent(ref System.Collections.Generic.List<AnimInfo> animInfos) {
            if (m_visemeWeights != null) {
                for (int i = 0; i < m_visemeWeights.Length; i++) {
                    if (m_visemeAnimIndices[i] >= 0 && m_visemeAnimIndices[i] < animInfos.Count) {
                        animInfos[m_visemeAnimIndices[i]].m_weight = 0f;
                    }
                }
            }
        }
        /// <summary>
        /// A missing animation or clip disables the whole animator but returns -1, so setup
        /// continues for the remaining visemes.
        /// </summary>
        private int SetupVisemeAnimation(ref System.Collections.Generic.List<AnimInfo> animInfos, ActorAnimation animation) {
            if (animation == null) {
                CoreUtils.Logger.WarningMsg("An Viseme animation is not set correctly for this model: " + m_actorModel.nodeName);
                m_enabled = false;
                return -1;
            }
            if (animInfos == null) {
                throw new System.ArgumentNullException("animInfos");
            }
            if (m_unityAnimation == null) {
                throw new System.InvalidOperationException("m_unityAnimation is null");
            }
            if (animation.clip == null) {
                CoreUtils.Logger.WarningMsg("A Viseme doesn't have a clip, do you need to redo the Meta file?");
                m_enabled = false;
                return -1;
            }
            // The clip is added under its clip name only when no state exists yet, and the state
            // is read back afterwards.
            UnityEngine.AnimationState state = m_unityAnimation[animation.clipName];
            if (state == null) {
                m_unityAnimation.AddClip(animation.clip, animation.clipName);
            }
            state = m_unityAnimation[animation.clipName];
            if (state == null) {
                throw new System.InvalidOperationException("added clip but returned state is still null for animation: " + animation.clipName);
            }
            state.layer = c_speechLayer;
            state.blendMode = UnityEngine.AnimationBlendMode.Additive;
            state.wrapMode = UnityEngine.WrapMode.ClampForever;
            AnimInfo animInfo = new AnimInfo(animation.clipName, state);
            animInfo.m_stAnim = animation;
            animInfo.m_animType = AnimationType.kSpeech;
            // An existing entry with the same name is reconfigured for speech and reused, and the
            // freshly built AnimInfo is discarded. Otherwise the new entry is appended and its
            // index returned.
            for (int i = 0; i < animInfos.Count; i++) {
                if (animInfos[i].m_name.Equals(animation.clipName)) {
                    animInfos[i].m_stAnim = animation;
                    animInfos[i].m_animType = AnimationType.kSpeech;
                    animInfos[i].m_state.layer = c_speechLayer;
                    animInfos[i].m_state.blendMode = UnityEngine.AnimationBlendMode.Additive;
                    animInfos[i].m_state.wrapMode = UnityEngine.WrapMode.ClampForever;
                    return i;
                }
            }
            int index = animInfos.Count;
            animInfos.Add(animInfo);
            return index;
        }
        /// <summary>
        /// This runs in the constructor and again on every weight update, and it throws unless the
        /// actor model has exactly one VisemeSet child.
        /// </summary>
        private VisemeSet GetVisemeSet() {
            m_visemeSetBuffer.Clear();
            m_actorModel.GetChildrenOfType<VisemeSet>(m_visemeSetBuffer);
            if (m_visemeSetBuffer.Count != 1) {
                throw new System.InvalidOperationException("ActorSpeechComponent requires exactly 1 VisemeSet below parent ActorModel");
            }
            VisemeSet visemeSet = m_visemeSetBuffer[0];
            m_visemeSetBuffer.Clear();
            return visemeSet;
        }
        /// <summary>
        /// The callee writes the weights for the given time into the supplied array, one per
        /// viseme.
        /// </summary>
        public delegate void GetVisemeWeightsDelegate(float time, float[] weights);
    }
}
