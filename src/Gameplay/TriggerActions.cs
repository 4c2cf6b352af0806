/*
 * Defines two trigger actions and a controller that drives facial emotion poses through a legacy
 * Unity Animation component. ChangeBehaviorAction asks a target to switch behavior, and
 * ExecuteCommandAction hands its command to the game state manager. FaceEmotionController's
 * constructor registers each pose clip as an additive state masked to the face root and records
 * where each pose sits in the shared animation list. Each pass, ResetSortedWeightObjects clears
 * the weight slots, HandleEmotionEvent is called per event to accumulate pose weights and use up
 * the remaining weight, and ProcessWeights writes the heaviest slots back into the list.
 */
using System;
using System.Collections.Generic;

namespace Gameplay
{
    /// <summary>
    /// Succeeds only when a target is set and accepts the behavior change; it completes at once.
    /// </summary>
    public class ChangeBehaviorAction : TriggerAction
    {
        public ChangeBehaviorAction() : base()
        {
        }

        [Core.Inspectable]
        public _16E58E206.T_DFD666E2 behavior { get; set; }

        [Core.Inspectable]
        public ALRALIA.T_FD77464D target { get; set; }

        public override bool Trigger()
        {
            if (target != null)
            {
                // The result of the target's attempt becomes the trigger result, so a refused
                // change reports failure.
                return target.AttemptChangeToBehavior(behavior, 0f, false);
            }
            return false;
        }

        public override bool IsComplete()
        {
            return true;
        }
    }

    public abstract class ActionNode : ALRALIA.T_BBF8B9E4
    {
        protected ActionNode() : base()
        {
        }
    }

    public class ExecuteCommandAction : TriggerAction
    {
        public ExecuteCommandAction() : base()
        {
        }

        /// <summary>
        /// Trigger passes this to the game state manager even when it is null.
        /// </summary>
        public GameCommand executable { get; set; }

        public override bool Trigger()
        {
            GameManager.Instance.m_gameStateManager.ExecuteCommand(executable);
            return true;
        }

        public override bool IsComplete()
        {
            return true;
        }

        public override void PostLoadLate()
        {
            // The owning project is copied onto the command after the base late load, and only
            // when a command is set.
            base.PostLoadLate();
            if (executable != null)
            {
                executable.m_owningProject = m_owningProject;
            }
        }
    }

    public class FaceEmotionController
    {
        /// <summary>
        /// Every pose state goes on this layer as additive, except the neutral pose, which is moved
        /// to c_neutralFaceLayer.
        /// </summary>
        private const int c_emotionLayer = 61;
        /// <summary>
        /// Fallback lookup path, used only when the model has no FaceRig or its face root is unset.
        /// </summary>
        public const string c_faceRootPath =
            "Joint_GRP/Bind_Joint_GRP/Bind_Root/Bind_Spine/Bind_Spine1/Bind_Spine2/Bind_Neck/Bind_Head/HeadJointFix/Face_Root";
        public static int c_neutralFaceLayer = 1;
        public static float c_neutralFaceLayerWeight = 0.04f;
        /// <summary>
        /// Matched as a substring, so any clip name containing it, such as "E_Face_Neutral_A",
        /// counts as the neutral pose.
        /// </summary>
        public static string c_neutralFacePoseName = "E_Face_Neutral";

        /// <summary>
        /// Per-pose weights that the emotion event fills for the current time, indexed by pose
        /// position.
        /// </summary>
        private float[] m_emotionWeights;
        /// <summary>
        /// Index into the shared animation list of the neutral pose, or -1 when no clip name
        /// matched.
        /// </summary>
        public int m_neutralFaceIndex = -1;
        /// <summary>
        /// Cleared when the face root is missing or any pose lacks an animation or clip, which
        /// makes HandleEmotionEvent a no-op.
        /// </summary>
        private bool m_canAnimateFace = true;

        /// <summary>
        /// One slot pairs an index into the animation list with a weight; an index of -1 marks an
        /// empty slot.
        /// </summary>
        private class SortedWeight
        {
            public int m_animIndex;
            public float m_weight;

            public SortedWeight()
            {
                m_animIndex = -1;
                m_weight = 0f;
            }

            public void SetValues(int m_animIndex, float m_weight)
            {
                this.m_animIndex = m_animIndex;
                this.m_weight = m_weight;
            }
        }

        private List<SortedWeight> m_sortedWeights;
        private List<EmotionSet> m_emotionSetBuffer = new List<EmotionSet>();
        public static int MAX_NUM_ANIMS_ALLOWED = 32;
        /// <summary>
        /// Filled in order of valid poses only, so skipped poses leave trailing -1 entries; each
        /// value is an index into the shared animation list.
        /// </summary>
        private int[] m_poseAnimIndices;
        private int m_poseCount;
        private UnityEngine.GameObject m_modelGO;
        private UnityEngine.Animation m_animation;
        private ActorModel m_actor;

        /// <summary>
        /// The list passed by ref gains one entry for each pose clip not already present, and
        /// entries that are present are reconfigured in place.
        /// </summary>
        public FaceEmotionController(ref List<AnimationEntry> allAnimations, UnityEngine.GameObject modelGO, UnityEngine.Animation anim, ActorModel actor)
        {
            m_modelGO = modelGO;
            m_animation = anim;
            m_actor = actor;
            string faceRootPath = c_faceRootPath;
            UnityEngine.Transform faceRoot = null;
            FaceRig faceRig = m_modelGO.GetComponent<FaceRig>();
            // A FaceRig's own face root takes priority, and its full path is kept only for the
            // warning message.
            if (faceRig == null || faceRig.m_faceRoot == null)
            {
                faceRoot = m_modelGO.transform.Find(c_faceRootPath);
            }
            else
            {
                faceRootPath = CharacterRig.GetFullTransformPath(faceRig.m_faceRoot);
                faceRoot = faceRig.m_faceRoot;
            }
            if (faceRoot == null)
            {
                m_canAnimateFace = false;
                CoreUtils.Logger.WarningMsg("Cannot animate this character's face since it can't find the corresponding face root: " + faceRootPath);
                // Returning here leaves the arrays and slot list null, so ProcessWeights and
                // ResetSortedWeightObjects do nothing for this actor.
                return;
            }
            // Throws unless the actor has exactly one EmotionSet child.
            EmotionSet emotionSet = GetEmotionSet();
            m_poseAnimIndices = new int[emotionSet.poseAnimations.Length];
            m_emotionWeights = new float[emotionSet.poseAnimations.Length];
            m_sortedWeights = new List<SortedWeight>(emotionSet.poseAnimations.Length);
            for (int i = 0; i < m_poseAnimIndices.Length; i++)
            {
                m_poseAnimIndices[i] = -1;
                m_emotionWeights[i] = 0;
                m_sortedWeights.Add(new SortedWeight());
                m_sortedWeights[i].SetValues(-1, 0);
            }
            foreach (AnimationWeightPointer pose in emotionSet.poseAnimations)
            {
                if (pose.poseAnim == null)
                {
                    CoreUtils.Logger.WarningMsg("An emotion pose has a null poseAnim; AnimationWeightPointer.nodeName: " + pose.nodeName);
                    // Logging continues over the remaining poses, but the flag now stops all face
                    // animation for this actor.
                    m_canAnimateFace = false;
                }
                else if (pose.poseAnim.clip == null)
                {
                    CoreUtils.Logger.WarningMsg("A Face Pose doesn't have a clip, do you need to redo the Meta file?  Animation name: " + pose.nodeName);
                    m_canAnimateFace = false;
                }
                else
                {
                    // The indexer yields null when no clip has that name, so the clip is added and
                    // the state fetched again.
                    UnityEngine.AnimationState state = m_animation[pose.poseAnim.clipName];
                    if (state == null)
                    {
                        m_animation.AddClip(pose.poseAnim.clip, pose.poseAnim.clipName);
                    }
                    state = m_animation[pose.poseAnim.clipName];
                    state.layer = c_emotionLayer;
                    state.blendMode = UnityEngine.AnimationBlendMode.Additive;
                    state.wrapMode = UnityEngine.WrapMode.ClampForever;
                    // This defaults to the position a newly appended entry will take; it is
                    // replaced when an entry with the same name already exists.
                    int z = allAnimations.Count;
                    AnimationEntry entry = new AnimationEntry(pose.poseAnim.clipName, state);
                    entry.m_stAnim = pose.poseAnim;
                    entry.m_animType = ALRALIA.AnimationType.kEmotion;
                    bool found = false;
                    for (int j = 0; j < allAnimations.Count; j++)
                    {
                        if (allAnimations[j].m_name.Equals(pose.poseAnim.clipName))
                        {
                            allAnimations[j].m_state.layer = c_emotionLayer;
                            allAnimations[j].m_state.blendMode = UnityEngine.AnimationBlendMode.Additive;
                            allAnimations[j].m_state.wrapMode = UnityEngine.WrapMode.ClampForever;
                            allAnimations[j].m_stAnim = pose.poseAnim;
                            allAnimations[j].m_animType = ALRALIA.AnimationType.kEmotion;
                            found = true;
                            z = j;
                            break;
                        }
                    }
                    if (!found)
                    {
                        allAnimations.Add(entry);
                    }
                    // m_poseCount counts valid poses only, so valid poses fill the array from the
                    // start.
                    m_poseAnimIndices[m_poseCount] = z;
                    m_poseCount++;
                    // The neutral pose blends normally on a low layer, giving a base face that the
                    // additive emotion layers sit on top of.
                    if (pose.poseAnim.clipName.Contains(c_neutralFacePoseName))
                    {
                        m_neutralFaceIndex = z;
                        state.layer = c_neutralFaceLayer;
                        state.blendMode = UnityEngine.AnimationBlendMode.Blend;
                    }
                }
            }
            for (int i = 0; i < m_poseAnimIndices.Length; i++)
            {
                if (m_poseAnimIndices[i] >= 0)
                {
                    AnimationEntry poseEntry = allAnimations[m_poseAnimIndices[i]];
                    // Limits each pose state to the face root transform and its children, so the
                    // poses leave the body alone.
                    poseEntry.m_state.AddMixingTransform(faceRoot);
                }
            }
        }

        public void SetNeutralAnimationEnabled(bool enabled, ref List<AnimationEntry> allAnimations)
        {
            // When the index is in range and has a state, the neutral pose is forced to full
            // weight and enabled; otherwise only an error is logged.
            if (m_neutralFaceIndex >= 0 && m_neutralFaceIndex < allAnimations.Count && allAnimations[m_neutralFaceIndex].m_state != null)
            {
                allAnimations[m_neutralFaceIndex].m_weight = 1;
                allAnimations[m_neutralFaceIndex].m_state.weight = 1;
                allAnimations[m_neutralFaceIndex].m_state.enabled = true;
            }
            else
            {
                CoreUtils.Logger.ErrorMsg(string.Format(
                    "Actor \"{0}\" attempted to enable its neutral face emotion at index {1} and was unable to find its animation state", m_actor.nodeName, m_neutralFaceIndex));
            }
        }

        public void ResetSortedWeightObjects()
        {
            if (m_sortedWeights != null)
            {
                // ProcessWeights reorders this list, so the slots no longer line up with pose
                // positions; setting every slot to (-1, 0) lets the next HandleEmotionEvent pass
                // write by pose position again.
                for (int i = 0; i < m_sortedWeights.Count; i++)
                {
                    m_sortedWeights[i].SetValues(-1, 0);
                }
            }
        }

        public float HandleEmotionEvent(ref List<AnimationEntry> allAnimations, ALRALIA.T_2188093C emotionEvent, float time, float remainingWeight)
        {
            if (!m_canAnimateFace)
            {
                return remainingWeight;
            }
            emotionEvent.GetEmotionWeights(time, m_emotionWeights);
            // With crossFade 0.5, blend 1 and remainingWeight 1, eventWeight is 0.5 and the method
            // returns 0.5 for later events.
            float eventWeight = emotionEvent.crossFade * emotionEvent.blend;
            eventWeight *= remainingWeight;
            if (eventWeight <= 0)
            {
                return remainingWeight;
            }
            for (int i = 0; i < m_poseAnimIndices.Length; i++)
            {
                if (m_poseAnimIndices[i] >= 0)
                {
                    int index = m_poseAnimIndices[i];
                    // Skips poses whose index falls outside the list or that have no matching
                    // slot.
                    if (index < allAnimations.Count && i < m_sortedWeights.Count)
                    {
                        float W;
                        W = m_emotionWeights[i];
                        // A slot written earlier in this pass adds its weight; for pose weight 0.8
                        // and slot weight 0.4, W becomes min(1.2, 1) = 1, then 1 × 0.5 = 0.5.
                        if (m_sortedWeights[i].m_animIndex >= 0)
                        {
                            W += m_sortedWeights[i].m_weight;
                        }
                        W = UnityEngine.Mathf.Min(W, 1);
                        W *= eventWeight;
                        // The neutral pose is held at full weight however the event is scaled.
                        if (index == m_neutralFaceIndex)
                        {
                            W = 1;
                        }
                        m_sortedWeights[i].SetValues(index, W);
                    }
                }
            }
            // Events that add no weight return remainingWeight unchanged at the earlier checks.
            return remainingWeight - eventWeight;
        }

        public void ProcessWeights(ref List<AnimationEntry> allAnimations, int usedAnimationCount)
        {
            if (m_sortedWeights == null)
            {
                return;
            }
            // With 28 animations already in use, only the 4 heaviest slots are written; at 32 or
            // more in use, nothing is written.
            int available = MAX_NUM_ANIMS_ALLOWED - usedAnimationCount;
            m_sortedWeights.Sort(delegate(SortedWeight first, SortedWeight second)
            {
                // Sorts by descending weight, so a neutral slot at weight 1 comes first and empty
                // slots at weight 0 sort after positive ones.
                return second.m_weight.CompareTo(first.m_weight);
            });
            for (int i = 0; i < available && i < m_sortedWeights.Count; i++)
            {
                if (m_sortedWeights[i].m_animIndex >= 0)
                {
                    allAnimations[m_sortedWeights[i].m_animIndex].m_weight = m_sortedWeights[i].m_weight;
                }
            }
        }

        private EmotionSet GetEmotionSet()
        {
            if (m_actor == null)
            {
                throw new InvalidOperationException("null actor model");
            }
            // The shared buffer is cleared before and after use so it keeps no EmotionSet between
            // calls.
            m_emotionSetBuffer.Clear();
            m_actor.GetChildrenOfType<EmotionSet>(m_emotionSetBuffer);
            if (m_emotionSetBuffer.Count != 1)
            {
                // Both zero and several EmotionSet children reach this throw.
                throw new InvalidOperationException("actor model should have either 1 or 0 child EmotionSet");
            }
            EmotionSet emotionSet = m_emotionSetBuffer[0];
            if (emotionSet == null)
            {
                throw new InvalidOperationException("unable to cast to EmotionSet");
            }
            m_emotionSetBuffer.Clear();
            return emotionSet;
        }
    }
}
