/*
 * Two behavior entries for the ActorBehaviorEntry base. The animation entry registers its clip on
 * the actor's Animation component under a prefixed name and plays it looping on layer 1, either by
 * a queued crossfade or by a weight ramp it runs itself. The path entry adds movement of the actor
 * along a BehaviorPath on each update. Init must succeed before Activate. UpdateEntry and
 * MyLateUpdate then run each frame, and Reset stops the states. One per-entry info object is
 * created lazily and reused, so values a caller writes into it before Activate are read by that
 * activation.
 */
using UnityEngine;
using System.Collections.Generic;

/********************************************
 *  The Actor Behavior system offers the ability to apply behavior cues 
 *  to an actor at runtime.
 *  
 *  The behaviors are separated into different "behavior entries" which are
 *  added to a behavior system, and retrieved by key name for editing at runtime. 
 *******************************************/

[System.Serializable]
public class ActorBehaviorAnimEntry : ActorBehaviorEntry
{
    /// <summary>
    /// Crossfade length in seconds for the queued crossfade used when no manual blend is set;
    /// static, so shared by every entry.
    /// </summary>
    public static float DefaultCrossfadeValue = .3f;

    // Input data
    /// <summary> Animation to play when the entry becomes active. </summary>
    [Tooltip("Animation to play when the entry becomes active.")]
    [HideInInspector] public AnimationClip m_animClip;
    /// <summary>
    /// Applied to both states on Activate; a speed of 0 makes UpdateEntry advance state time by dt
    /// itself.
    /// </summary>
    [HideInInspector] public float m_animSpeed = 1.0f;

    // Active and cached data
    AnimationState m_animState;

    /// <summary>
    /// State returned by CrossFadeQueued; cleared at the start of each Activate and left null when
    /// a manual blend is used.
    /// </summary>
    AnimationState m_newAnimState;
    /// <summary>
    /// "AnimBeh_" plus the clip name; the key for AddClip and indexing, and the value GetName
    /// returns.
    /// </summary>
    string m_newAnimName;
    Animation m_animation;
    /// <summary>
    /// Set only by a forced-restart Activate with a positive blend-in time; while true, UpdateEntry
    /// ramps m_animState's weight instead of relying on the crossfade.
    /// </summary>
    bool m_bManualBlend = false;
    private const int m_layerForBehavior = 1; //higher values trump lower values, behaviors should play often play on some higher layer so running animations can play through underneath.
    private float m_manualBlendInTime;
    private float m_manualBlendInTimer;
    /// <summary>
    /// Raised from MyLateUpdate on each late update, once the blend timer is within one frame of
    /// the blend time, for as long as the manual blend stays set.
    /// </summary>
    public BlendFinishedCallback OnManualBlendFinished;


    // Behavior data
    private ActorBehaviorAnimEntryInfo m_cachedBehaviorInfo;
    public delegate void BlendFinishedCallback();

    /// <summary>
    /// Settings read by Activate and MyLateUpdate. Reset empties the bone maps, zeroes the blend
    /// time and turns the previous-transform offset back on.
    /// </summary>
    public class ActorBehaviorAnimEntryInfo : ActorBehaviorEntry.T_4FB68CDE
    {
        /// <summary>
        /// Blend-in seconds; Activate copies it and then sets it to 0, so each value applies to one
        /// forced restart only.
        /// </summary>
        public float m_manualBlendInTime;
        /// <summary>
        /// When false, MyLateUpdate leaves every bone alone.
        /// </summary>
        public bool m_usePrevTransformOffset;
        /// <summary>
        /// Bones to hold, keyed by name; any key found in the position map must also be in the
        /// rotation map, because MyLateUpdate indexes the rotation map without checking.
        /// </summary>
        public Dictionary<string, Transform> m_transformsToBlend = new Dictionary<string, Transform>();
        public Dictionary<string, Vector3> m_boneNameToLocalPositions = new Dictionary<string, Vector3>();
        public Dictionary<string, Quaternion> m_boneNameToLocalRotations = new Dictionary<string, Quaternion>();

        public override void Reset(ActorBehaviorEntry.T_4FB68CDE.OnActivate onActivate)
        {
            m_boneNameToLocalRotations.Clear();
            m_boneNameToLocalPositions.Clear();
            m_transformsToBlend.Clear();
            m_manualBlendInTime = 0.0f;
            m_usePrevTransformOffset = true;
            base.Reset(onActivate);
        }
    }

    /// <summary>
    /// Prefers the crossfaded copy while it is enabled; otherwise returns the state made in Init,
    /// which can be null before Init.
    /// </summary>
    public AnimationState GetActiveAnimState()
    {
        if (m_newAnimState != null && m_newAnimState.enabled)
        {
            return m_newAnimState;
        }

        return m_animState;
    }

    /// <summary>
    /// Fails with false, without calling base Init, when the actor has no Animation component or no
    /// clip is set.
    /// </summary>
    public override bool Init(GameObject actorGameObject, int behaviorPriority)
    {
        m_animation = actorGameObject.GetComponent<Animation>();

        if (m_animation == null)
        {
            GameLog.ErrorMsg("ActorBehaviorAnimEntry.Init(), animation component on parent was null, behavior not initialized.");
            return false;
        }

        m_newAnimName = "AnimBeh_"+(m_animClip != null ? m_animClip.name : m_animation.name);        // cue name to add item under or retrieve from
       
        if (m_animClip != null)
        {
            // Registering under the prefixed name keeps this clip apart from clips the Animation
            // already holds under their own names.
            m_animation.AddClip(m_animClip, m_newAnimName);
            m_animState = m_animation[m_newAnimName];

            // Leaves the state disabled at time 0, so nothing plays until Activate.
            StopAndReset(m_animState);
        }
        else
        {
            GameLog.ErrorMsg("Error in ActorBehaviorAnimEntry.Init - Animation Clip on Behaviour prefab was null on " + m_newAnimName);
            return false;
        }

        return base.Init(actorGameObject, behaviorPriority);
    }

    /// <summary>
    /// Lazily creates one instance and keeps returning it, so fields a caller sets stay in place
    /// until Activate consumes them or Reset clears them.
    /// </summary>
    public override ActorBehaviorEntry.T_4FB68CDE GetActivateInfo()
    {
        if (m_cachedBehaviorInfo == null)
        {
            m_cachedBehaviorInfo = new ActorBehaviorAnimEntryInfo();
        }

        return m_cachedBehaviorInfo;
    }

    public override void Activate(bool forceRestart, float restoreAmount = 0.0f)
    {
        // Cleared first, so GetActiveAnimState falls back to m_animState when the manual-blend
        // path skips the crossfade.
        m_newAnimState = null;

        if (m_cachedBehaviorInfo == null)
        {
            m_cachedBehaviorInfo = GetActivateInfo() as ActorBehaviorAnimEntryInfo;
        }

        // The blend time is only read on a forced restart; otherwise m_bManualBlend keeps its
        // previous value.
        if (forceRestart)
        {
            m_bManualBlend = false;

            if (m_cachedBehaviorInfo != null)
            {
                float blendTime = m_cachedBehaviorInfo.m_manualBlendInTime;

                if (blendTime > 0.0f)
                {
                    m_bManualBlend = true;
                    m_manualBlendInTimer = 0.0f;
                    m_manualBlendInTime = blendTime;
                    // For example, a value of 0.5 makes this activation ramp over 0.5 s; a later
                    // forced restart with no new value crossfades instead.
                    m_cachedBehaviorInfo.m_manualBlendInTime = 0.0f;
                }
            }
        }

        // Recovers a missing state by adding the clip again; without a clip or an Animation
        // component it logs and returns before base.Activate.
        if (m_animState == null)
        {
            if (m_animation != null)
            {
                if (m_animClip != null)
                {
                    m_animation.AddClip(m_animClip, m_newAnimName);
                    m_animState = m_animation[m_newAnimName];
                }
                else
                {
                    GameLog.ErrorMsg("Error in ActorBehaviorAnimEntry.Activate - Animation Clip on Behaviour prefab was null on " + m_newAnimName + ". Make it stop!");
                    return;
                }

                if (m_animState == null)
                {
                    GameLog.ErrorMsg("ActorBehavior error: Activate() called before Init() or the animation state retrieved in Init was null.");
                    return;
                }
            }
        }

        base.Activate(forceRestart, restoreAmount);

        if (!m_bManualBlend)
        {
            // PlayNow with the default 0.3 s fade returns a queued copy of the state, which is
            // then set to loop on the behavior layer.
            m_newAnimState = m_animation.CrossFadeQueued(m_newAnimName, ActorBehaviorAnimEntry.DefaultCrossfadeValue, QueueMode.PlayNow);
            m_newAnimState.enabled = true;
            m_newAnimState.layer = m_layerForBehavior;
            m_newAnimState.speed = m_animSpeed;
            m_newAnimState.wrapMode = WrapMode.Loop;
        }

        // The base state starts at weight 0. Only the manual-blend ramp in UpdateEntry raises it.
        m_animState.weight = 0.0f;
        m_animState.enabled = true;
        m_animState.speed = m_animSpeed;
        m_animState.layer = m_layerForBehavior;
        // Base duration comes from the clip length; the path entry overwrites it after this call.
        m_duration = m_animClip.length;
        m_animState.wrapMode = WrapMode.Loop;
    }

    /// <summary>
    /// Returns the manual-blend flag and samples the current state, the crossfaded copy when one
    /// exists, from startingJointName through ActorAnimationClipUtil; with no state it only reports
    /// false.
    /// </summary>
    public void GetCurrentAnimStateInfo(out bool bManualBlend, string startingJointName = "Hips")
    {
        if (m_animState == null)
        {
            bManualBlend = false;

            return;
        }

        bManualBlend = m_bManualBlend;

        Vector3 localPosition;
        Quaternion localRotation;
        Transform[] bonesToTestOrNull = null;

        if (m_newAnimState == null)
        {
            ActorAnimationClipUtil.SampleAnimState(m_animation, m_animState, out localPosition, out localRotation, ref bonesToTestOrNull, startingJointName);
        }
        else
        {
            ActorAnimationClipUtil.SampleAnimState(m_animation, m_newAnimState, out localPosition, out localRotation, ref bonesToTestOrNull, startingJointName);
        }

    }

    public override void UpdateEntry(float dt)
    {
        if (m_animState == null)
            return;

        // Turns the states back on if something disabled them while the entry is still enabled;
        // when both are off, only the base update runs.
        if (!m_animState.enabled && enabled)
        {
            m_animState.enabled = true;
        }
        else if (!m_animState.enabled)
        {
            base.UpdateEntry(dt);
            return;
        }

        if (m_newAnimState != null && !m_newAnimState.enabled && enabled)
        {
            m_newAnimState.enabled = true;
        }

        // At speed 0 (an m_animSpeed of 0, or after StopAndReset) the states do not advance on
        // their own, so they are stepped here by dt.
        if (m_animState.speed == 0.0f)
        {
            m_animState.time += dt;

            if (m_newAnimState != null)
            {
                m_newAnimState.time += dt;
            }
        }

        if (m_bManualBlend)
        {
            m_manualBlendInTimer += dt;
            // m_manualBlendInTime is positive whenever the flag is set. For example, with 0.5 s
            // and 0.25 s elapsed the weight is 0.5, and Lerp holds it at 1 once the timer passes
            // 0.5.
            m_animState.weight = Mathf.Lerp(0.0f, 1.0f, m_manualBlendInTimer / m_manualBlendInTime);
        }

        base.UpdateEntry(dt);
    }

    /// <summary>
    /// Runs after animation is applied. For each tracked bone, adding (stored − current) to the
    /// position and pre-multiplying the rotation by stored·inverse(current) sets the local pose
    /// back to the stored snapshot.
    /// </summary>
    public override void MyLateUpdate()
    {
        if (m_bManualBlend && m_cachedBehaviorInfo != null)
        {
            Dictionary<string, Transform>.Enumerator transEnum = m_cachedBehaviorInfo.m_transformsToBlend.GetEnumerator();

            while (m_cachedBehaviorInfo.m_usePrevTransformOffset && transEnum.MoveNext())
            {
                if (m_cachedBehaviorInfo.m_boneNameToLocalPositions.ContainsKey(transEnum.Current.Key))
                {
                    Transform transform = transEnum.Current.Value;
                    transform.localPosition += (m_cachedBehaviorInfo.m_boneNameToLocalPositions[transEnum.Current.Key] - transEnum.Current.Value.localPosition);
                    transform.localRotation = (m_cachedBehaviorInfo.m_boneNameToLocalRotations[transEnum.Current.Key] * Quaternion.Inverse(transEnum.Current.Value.localRotation)) * transform.localRotation;
                }
                else
                {
                    GameLog.ErrorMsg("Transform not found for key " + transEnum.Current.Key);
                }
            }

            // With a 0.5 s blend and a 0.016 s frame, this fires once the timer exceeds 0.484;
            // frames with zero delta time are skipped.
            if (m_manualBlendInTimer > (m_manualBlendInTime - Time.deltaTime) && Time.deltaTime != 0)
            {
                if (OnManualBlendFinished != null)
                {
                    OnManualBlendFinished();
                }
            }
        }

        base.MyLateUpdate();
    }

    /// <summary>
    /// Always reports true and does not call the base implementation.
    /// </summary>
    public override void EntryNearlyFinished()
    {
        if (OnEntryNearlyFinished != null)
        {
            OnEntryNearlyFinished(true);
        }
    }

    public override void Reset(bool bSyncToLocator)
    {
        StopAndReset(m_animState);
        StopAndReset(m_newAnimState);
        base.Reset(bSyncToLocator);
    }

    /// <summary>
    /// Disables the state and zeroes its speed, weight and time; setting the parameter to null
    /// changes only the local copy, so the fields still reference the stopped states.
    /// </summary>
    void StopAndReset(AnimationState animState)
    {
        if (animState != null)
        {
            animState.enabled = false;
            animState.speed = 0.0f;
            animState.weight = 0.0f;
            animState.time = 0.0f;
            animState = null;
        }
    }

    public override string GetName()
    {
        return m_newAnimName;
    }
}

[System.Serializable]
public class ActorBehaviorPathEntry : ActorBehaviorAnimEntry
{
    // source data
    [HideInInspector] public BehaviorPath m_behaviorPath;
    /// <summary>
    /// Fraction of the path advanced per second; Init also multiplies it by the point count to get
    /// m_distanceTotal.
    /// </summary>
    [HideInInspector] public float m_percentPerSecond = .2f;
    [HideInInspector] public PathWrapMode m_wrapMode;
     
    // Active and cached data
    private GameObject m_gameObject;
    /// <summary>
    /// Current position along the path as a fraction, wrapped into 0–1 by UpdateEntry.
    /// </summary>
    private float m_percentOffset;
    /// <summary>
    /// Point count × m_percentPerSecond; the numerator of the speed correction in UpdateEntry.
    /// </summary>
    private float m_distanceTotal;

    // Behavior data
    private ActorBehaviorPathEntryInfo m_cachedBehaviorInfo;

    public class ActorBehaviorPathEntryInfo : ActorBehaviorAnimEntryInfo
    {
        public override void Reset(ActorBehaviorEntry.T_4FB68CDE.OnActivate onActivate)
        {
            base.Reset(onActivate);
        }
    }


    /// <summary>
    /// Loop and Once set m_duration to -1 on Activate; UseDuration restores the value saved in
    /// Init.
    /// </summary>
    public enum PathWrapMode
    {
        Loop,
        Once,
        UseDuration,
    };

    /// <summary>
    /// Copy of m_duration taken in Init, so Activate can restore it after base Activate replaces it
    /// with the clip length.
    /// </summary>
    private float m_duration_backup = -1;

    /// <summary>
    /// Needs an actor and a path whose name is not empty; CalculateSegInfo runs before any point is
    /// sampled.
    /// </summary>
    public override bool Init(GameObject actorGameObject, int behaviorPriority)
    {
        if (actorGameObject == null)
        {
            GameLog.ErrorMsg("ActorBehaviorPathEntry.Init(), no valid parent GameObject found. Make sure the Behavior Component prefab is directly under the object you want the behavior to apply to.");
            return false;
        }

        if (m_behaviorPath != null && m_behaviorPath.m_pathName != string.Empty)
        {
            m_behaviorPath.CalculateSegInfo();
            m_gameObject = actorGameObject;
            m_distanceTotal = m_behaviorPath.NumPoints * m_percentPerSecond;
            m_percentOffset = 0;
        }
        else
        {
            if (m_behaviorPath == null)
            {
                GameLog.ErrorMsg("ActorBehaviorPathEntry.Init(), no valid BehaviorPath was found.");
                return false;
            }
            else if (m_behaviorPath.m_pathName == string.Empty)
            {
                GameLog.ErrorMsg("ActorBehaviorPathEntry.Init(), BehaviorPath does not have a path name, please specify one.");
                return false;
            }
        }

        //backup the duration, only to be restored if needed.
        m_duration_backup = m_duration;

        if (m_duration > -1 && m_wrapMode != PathWrapMode.UseDuration)
        {
            GameLog.WarningMsg("ActorBehaviorPathEntry.Init(), a positive Duration has been specified, but it will not be used unless wrap mode is set to UseDuration.");
        }

        return base.Init(actorGameObject, behaviorPriority);
    }

    public override ActorBehaviorEntry.T_4FB68CDE GetActivateInfo()
    {
        if (m_cachedBehaviorInfo == null)
        {
            m_cachedBehaviorInfo = new ActorBehaviorPathEntryInfo();
        }

        return m_cachedBehaviorInfo;
         
    }

    public override void Activate(bool forceRestart,float restoreAmount = 0.0f)
    {
        // Base Activate sets m_duration to the clip length first, so the wrap-mode choice below
        // must come after it.
        base.Activate(forceRestart,restoreAmount);

        if (m_wrapMode == PathWrapMode.Loop || m_wrapMode == PathWrapMode.Once)
        {
            m_duration = -1;
        }else if (m_wrapMode == PathWrapMode.UseDuration)
        {
            m_duration = m_duration_backup;
        }

        // restoreAmount resumes from a saved path fraction; 0 starts at the path's beginning.
        m_percentOffset = restoreAmount;
       
    }

    public override void UpdateEntry(float dt)
    {
        if (m_behaviorPath == null)
            return;

        base.UpdateEntry(dt);

        // Skipping near-zero dt avoids the division by dt below.
        if (MoonMath.FloatEqual(0.0f, dt, 0.001f))
        {
            return;
        }

        // Looks one step ahead and measures the actor's horizontal distance to that point. For
        // example, 0.2 per second over 0.02 s gives a lookahead of 0.004; with 10 points (total 2)
        // and a 0.1 gap, velocity is 5, speed is 2/5 = 0.4, and the offset grows by 0.0016.
        float distancePerSecond = m_percentPerSecond * dt;
        float dtPercent = m_percentOffset + distancePerSecond;

        
        if (dtPercent < 0.0f)
        {
                dtPercent = Mathf.Max(0.0f, dtPercent);
        }

        Vector3 nextPos = m_behaviorPath.GetPoint(dtPercent);
        Vector3 frameDir = nextPos - m_gameObject.transform.position;
        frameDir.y = 0;
        float framemagnitude = Vector3.Magnitude(frameDir);
        float calcVel = (framemagnitude / dt);
        float calcSpeed = 0.0f;

        
        // No measurable movement (or NaN) makes the speed 0, so the offset holds still this frame.
        if (MoonMath.FloatEqual(0.0f, calcVel, 0.001f) || float.IsNaN(calcVel))
        {
            calcSpeed = 0.0f;
        }
        else
        {
            calcSpeed = m_distanceTotal / calcVel;
        }

        m_percentOffset += ((distancePerSecond) * calcSpeed);

        float extra = 0.0f;
        // Wraps into 0–1 and keeps the overflow: 1.03 becomes 0.03 with extra 0.03, and −0.02
        // becomes 0.98 with extra 0.98.
        if (m_percentOffset > 1)
        {
            extra = m_percentOffset - 1;
            m_percentOffset = extra;
        }
        else if (m_percentOffset < 0.0f)
        {
            extra = m_percentOffset + 1.0f;
            m_percentOffset = extra;  

            extra = Mathf.Abs(extra);       //need positive time positions, but because the behavior is moving backward, the remainder time is also negative
        }

        m_gameObject.transform.position = m_behaviorPath.GetPoint(m_percentOffset);
        // Faces the horizontal direction toward the lookahead point; the position is snapped to
        // the path rather than moved by physics.
        m_gameObject.transform.forward = frameDir.normalized;

        // In Once mode any wrap ends the entry, passing the overflow to EntryComplete.
        if (m_wrapMode == PathWrapMode.Once && extra > 0.0f)
        {
            EntryComplete(extra);
        }
     }

    public override void Reset(bool bSyncToLocator)
    {
        base.Reset(bSyncToLocator);
        // Base Reset stops the animation states; this rewinds the path to its start.
        m_percentOffset = 0;
        
    }

    public override string GetName()
    {
        // Path entries are named by their path, not by their clip.
        return "PathBeh_" + m_behaviorPath.m_pathName;
    }
}
