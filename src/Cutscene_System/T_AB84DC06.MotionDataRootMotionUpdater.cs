/*
 * Adds root motion from animation events that carry rootMotionData to the local position and
 * rotation of the event owner, cast to ALRALIA.T_FD77464D. Each Apply first totals the motion of
 * past events that reach beyond s_mostRecentKey, using clip length to count whole loops, and
 * applies that offset if it is large enough. It then weights every active event by crossFade times
 * blend. That weight is reduced by placeholder animations on lower track indices recorded during
 * AddEvent. The weighted deltas are summed and applied to the first active event's owner.
 * Placeholder blends are rebuilt between applies.
 */
using System.Collections.Generic;
// The ranged timeline event: the cutscene events these updaters weigh have a start, an active end, blend and cross-fade.
using TimelineEvent = BRAROTOR.T_7EEB648C;

namespace Cutscene_System {
public partial class ActorMotionApplier {
  public class MotionDataRootMotionUpdater : KeyframeAnimationUpdater {
    /// <summary>
    /// Shared by all instances and by the local rotation and position updaters. It holds the last
    /// time whose motion counts as already applied, and 0 means none.
    /// </summary>
    public static float s_mostRecentKey = 0f;
    /// <summary>
    /// Filled by AddPlaceholderAnimation during AddEvent. Cleared at the end of each Apply that
    /// gets past the early return.
    /// </summary>
    private Dictionary<int, float> placeholderAnimBlends = new Dictionary<int, float> (); // placeholder animation index and Blend;
    /// <summary>
    /// Offsets are totalled from past events. They are reset at the start of every Apply.
    /// </summary>
    private UnityEngine.Vector3 m_posOffset = UnityEngine.Vector3.zero;
    private UnityEngine.Vector3 m_rotOffset = UnityEngine.Vector3.zero;

    public void AddPlaceholderAnimation (ALRALIA.T_90901777 anim, float time) {
      // Records a blend only when the event's _1A93291DB check passes for this time. Example:
      // crossFade 0.5 and blend 1.2 give 0.6; an existing 0.8 on the same track stays 0.8.
      if (anim._1A93291DB (time)) {
        float value = 0f;
        // Each entry weighs crossFade*blend clamped to 0..1; an existing entry keeps the larger.
        if (this.placeholderAnimBlends.TryGetValue (anim.track.index, out value)) {
          value = UnityEngine.Mathf.Max (UnityEngine.Mathf.Clamp01 (anim.crossFade * anim.blend), value);
          this.placeholderAnimBlends[anim.track.index] = value;
        } else {
          this.placeholderAnimBlends.Add (anim.track.index, UnityEngine.Mathf.Clamp01 (anim.crossFade * anim.blend));
        }
      } else {
        return;
      }
    }

    public void AddEvent (TimelineEvent timelineEvent, float time) {      // Do not apply Animation Events that had no effect already - can happen with crossfading events
      if (timelineEvent == null) { return; }
      // The as-cast gives null for other event types, and reading its animation then throws. The
      // exception is caught and logged, and the event is not added. Events whose animation has no
      // rootMotionData are dropped silently.
      try {
        ALRALIA.T_90901777 tAnim = (timelineEvent as ALRALIA.T_90901777);
        if (tAnim.animation.rootMotionData == null) { return; }
      }
      catch (System.NullReferenceException Exc) {
        CoreUtils.Logger.ErrorMsg (string.Format ("MotionDataRootMotionUpdater.AddEvent: could not add Animation Event {0}", Exc.Message));
        return;
      }

      // Registered with the base updater before its placeholder blend is recorded.
      base.AddEvent (timelineEvent, time);
      this.AddPlaceholderAnimation (timelineEvent as ALRALIA.T_90901777, time);
    }

    public void Apply (float time, ref UnityEngine.Vector3 position, ref UnityEngine.Vector3 rotation, ref CutsceneActor actor) {
      this.m_posOffset = this.m_rotOffset = UnityEngine.Vector3.zero;

      // Exact float comparison with the shared key. Returning here also leaves
      // placeholderAnimBlends as they are until a later Apply.
      if (time == s_mostRecentKey) { return; }
      this.ValidateAffectedEvents ();
      {
        this.ApplyFutureKeyframeModeValues ();
      }
      // as we have a "Future Offset", we can apply it now to the root motion, cause we are not applying anything else then the root motion values here!
      if (this.m_posOffset.sqrMagnitude > 0.0001f || this.m_rotOffset.sqrMagnitude > 0.0001f) {
        // Offsets are only summed inside the pastEvents loop, so a nonzero offset means
        // pastEvents[0] exists.
        ALRALIA.T_FD77464D targetRootMotionCtrl = this.pastEvents[0].owner as ALRALIA.T_FD77464D;
        if (targetRootMotionCtrl != null) {
          // Position is turned by the current rotation before the rotation offset is added, as in
          // the active-event path below.
          targetRootMotionCtrl.localPosition += targetRootMotionCtrl.localRotation * this.m_posOffset;
          targetRootMotionCtrl.localRotation *= UnityEngine.Quaternion.Euler (this.m_rotOffset);
        }
      }

      // if there are keyframe events in effect, apply them
      if (this.activeEvents.Count > 0) {
        // Applied after the past offset, so the active deltas build on the position and rotation
        // that offset produced.
        this.ApplyKeyFrameModeValues (time, ref position, ref rotation, ref actor);
      }
      // Cleared so the next frame's AddEvent calls start from an empty set of track blends.
      this.placeholderAnimBlends.Clear ();
    }

    /// <summary>
    /// Applies the keyframe mode values.
    /// </summary>
    /// <param name="time">Current time.</param>
    private void ApplyKeyFrameModeValues (float time, ref UnityEngine.Vector3 position, ref UnityEngine.Vector3 rotation, ref CutsceneActor actor) {
      if (this.activeEvents.Count > 0) {
        // Weights are keyed by the event's index in activeEvents and rebuilt on every call.
        this.eventWeights.Clear ();
        for (int i = 0; i < this.activeEvents.Count; i++) {
          ALRALIA.T_90901777 animEvent = this.activeEvents[i] as ALRALIA.T_90901777;
          float value = UnityEngine.Mathf.Clamp01 (animEvent.crossFade * animEvent.blend);
          // take blending affects of placeholderAnimations into calculation
          float multi = 1;
          // Each placeholder on a lower track index scales the remaining share by 1 - v. Example:
          // blends {0: 0.5, 1: 0.4} give 0.5 * 0.6 = 0.3 for track 2. With crossFade*blend at 0.8,
          // the weight is 0.24.
          for (int j = 0; j < animEvent.track.index; j++) {
            float v = 0;
            if (this.placeholderAnimBlends.TryGetValue (j, out v)) {
              multi -= v * multi;
            }
          }
          multi = UnityEngine.Mathf.Clamp01 (multi);
          this.eventWeights.Add (i, value * multi);
        }

        UnityEngine.Vector3 positionSum = UnityEngine.Vector3.zero;
        UnityEngine.Vector3 rotationSum = UnityEngine.Vector3.zero;
        // get rotation and position sum - additive
        for (int i = 0; i < this.activeEvents.Count; i++) {
          // Local time is clamped to the event's span. Example: time 7, startTime 4, duration 2
          // gives 2. Rotation deltas are added as Euler vectors.
          UnityEngine.Vector3 localRot = this.GetKeyFrameRotationDelta (this.activeEvents[i], UnityEngine.Mathf.Clamp (time - this.activeEvents[i].startTime, 0, this.activeEvents[i].duration), this.eventWeights[i]);
          rotationSum += localRot;
        }
        // ApplyPosition
        for (int i = 0; i < this.activeEvents.Count; i++) {
          UnityEngine.Vector3 localPos = this.GetKeyFramePositionDelta (this.activeEvents[i], UnityEngine.Mathf.Clamp (time - this.activeEvents[i].startTime, 0, this.activeEvents[i].duration), this.eventWeights[i]);
          positionSum += localPos;
        }

        // Only the first active event's owner receives the sums from all active events.
        ALRALIA.T_FD77464D targetRootMotionCtrl = this.activeEvents[0].owner as ALRALIA.T_FD77464D;
        if (targetRootMotionCtrl != null) {
          // Position is turned by the current rotation before the rotation delta is added.
          targetRootMotionCtrl.localPosition += targetRootMotionCtrl.localRotation * positionSum;
          targetRootMotionCtrl.localRotation *= UnityEngine.Quaternion.Euler (rotationSum);
        }
      }
    }

    /// <summary>
    /// Totals, for each past event still reaching past s_mostRecentKey, the root motion from its
    /// start point to activeEndTime. The result goes into m_posOffset and m_rotOffset.
    /// </summary>
    private void ApplyFutureKeyframeModeValues () {
      if (this.pastEvents.Count > 0) {
        for (int eventInd = 0; eventInd < this.pastEvents.Count; eventInd++) {
          // Events that begin at or after the key count from their startOffset.
          if (this.pastEvents[eventInd].activeStartTime >= s_mostRecentKey) {
            ALRALIA.T_90901777 animEvent = this.pastEvents[eventInd] as ALRALIA.T_90901777;
            // add upcomming values, ignore if not tracked
            UnityEngine.Vector3 posOffset, rotOffset;
            posOffset = rotOffset = UnityEngine.Vector3.zero;
            int i = 0;
            // Motion is the curve value at the end, plus one whole-clip motion per completed loop,
            // minus the curve value at the start. Example: length 2, startOffset 0.5,
            // activeEndTime 5 give 2 loops, so P(1) + 2*Last - P(0.5). If startOffset equals the
            // length exactly, neither branch runs.
            if (this.pastEvents[eventInd].startOffset < animEvent.animation.clip.length) {
              rotOffset -= animEvent.animation.rootMotionData.GetRotationAtTime (this.pastEvents[eventInd].startOffset);
              posOffset -= animEvent.animation.rootMotionData.GetPositionAtTime (this.pastEvents[eventInd].startOffset);
            } else if (this.pastEvents[eventInd].startOffset > animEvent.animation.clip.length) {
              i -= UnityEngine.Mathf.FloorToInt (this.pastEvents[eventInd].startOffset / animEvent.animation.clip.length);
              rotOffset -= animEvent.animation.rootMotionData.GetRotationAtTime (this.pastEvents[eventInd].startOffset + (i * animEvent.animation.clip.length));
              posOffset -= animEvent.animation.rootMotionData.GetPositionAtTime (this.pastEvents[eventInd].startOffset + (i * animEvent.animation.clip.length));
            }
            i += UnityEngine.Mathf.FloorToInt (animEvent.activeEndTime / animEvent.animation.clip.length);
            rotOffset += animEvent.animation.rootMotionData.GetLastRotation () * i;
            posOffset += animEvent.animation.rootMotionData.GetLastPosition () * i;
            // all but sent time
            rotOffset += animEvent.animation.rootMotionData.GetRotationAtTime (animEvent.activeEndTime% animEvent.animation.clip.length);
            posOffset += animEvent.animation.rootMotionData.GetPositionAtTime (animEvent.activeEndTime% animEvent.animation.clip.length);

            this.m_rotOffset += rotOffset;
            this.m_posOffset += posOffset;
          } else if (this.pastEvents[eventInd].activeEndTime > s_mostRecentKey) {
            // see if need to shift current animation
            ALRALIA.T_90901777 animEvent = this.pastEvents[eventInd] as ALRALIA.T_90901777;
            // add upcomming values, ignore if not tracked
            float elapsed = s_mostRecentKey - this.pastEvents[eventInd].startTime;
            // Events already running at the key count from elapsed = key - startTime. Example:
            // startTime 3 and key 4 give elapsed 1.
            UnityEngine.Vector3 posOffset, rotOffset;
            posOffset = rotOffset = UnityEngine.Vector3.zero;
            int i = 0;
            if (elapsed < animEvent.animation.clip.length) {
              rotOffset -= animEvent.animation.rootMotionData.GetRotationAtTime (elapsed);
              posOffset -= animEvent.animation.rootMotionData.GetPositionAtTime (elapsed);
            } else if (elapsed > animEvent.animation.clip.length) {
              i -= UnityEngine.Mathf.FloorToInt (elapsed / animEvent.animation.clip.length);
              rotOffset -= animEvent.animation.rootMotionData.GetRotationAtTime (elapsed + (i * animEvent.animation.clip.length));
              posOffset -= animEvent.animation.rootMotionData.GetPositionAtTime (elapsed + (i * animEvent.animation.clip.length));
            }
            i += UnityEngine.Mathf.FloorToInt (animEvent.activeEndTime / animEvent.animation.clip.length);
            rotOffset += animEvent.animation.rootMotionData.GetLastRotation () * i;
            posOffset += animEvent.animation.rootMotionData.GetLastPosition () * i;

            // all but sent time
            rotOffset += animEvent.animation.rootMotionData.GetRotationAtTime (animEvent.activeEndTime% animEvent.animation.clip.length);
            posOffset += animEvent.animation.rootMotionData.GetPositionAtTime (animEvent.activeEndTime% animEvent.animation.clip.length);

            this.m_rotOffset += rotOffset;
            this.m_posOffset += posOffset;
          }
        }
      }
    }

    /// <summary>
    /// Weighted rotation delta of one event up to time, using the same loop arithmetic as the past
    /// offsets.
    /// </summary>
    private UnityEngine.Vector3 GetKeyFrameRotationDelta (TimelineEvent timelineEvent, float time, float weight) {
      UnityEngine.Vector3 rotation = UnityEngine.Vector3.zero;
      ALRALIA.T_8F32748D animation = (timelineEvent as ALRALIA.T_90901777).animation;
      // Animations whose root motion type orders below kZFacing contribute no rotation.
      if (animation.rootMotion < ALRALIA.T_8F32748D.RootMotionType.kZFacing) {
        return rotation;
      }
      float offset = 0;
      // The start point is the key when the event's _1A93291DB check passes for it, otherwise its
      // startOffset.
      if (timelineEvent._1A93291DB (s_mostRecentKey)) {
        offset = s_mostRecentKey - timelineEvent.startTime;
      } else if (timelineEvent.startOffset != 0) {
        offset = timelineEvent.startOffset;
      }

      int animCt = 0;
      // Example: length 2, offset 0, time 5 give R(1) + 2*Last - R(0). A weight of 0.5 halves
      // that.
      if (offset < animation.clip.length) {
        rotation -= animation.rootMotionData.GetRotationAtTime (offset);
      } else if (offset > animation.clip.length) {
        animCt -= UnityEngine.Mathf.FloorToInt (offset / animation.clip.length);
        offset %= animation.clip.length;
        rotation -= animation.rootMotionData.GetRotationAtTime (offset);
      }

      animCt += UnityEngine.Mathf.FloorToInt (time / animation.clip.length);
      // The loop count is clamped at 0, so a start beyond the current time adds no negative whole
      // loops.
      rotation += animation.rootMotionData.GetLastRotation () * UnityEngine.Mathf.Max (0, animCt);

      time %= animation.clip.length;

      rotation += animation.rootMotionData.GetRotationAtTime (time);
      rotation *= weight;
      return rotation;
    }
    /// <summary>
    /// Same as GetKeyFrameRotationDelta for position, but with no root motion type check.
    /// </summary>
    private UnityEngine.Vector3 GetKeyFramePositionDelta (TimelineEvent timelineEvent, float time, float weight) {
      UnityEngine.Vector3 position = UnityEngine.Vector3.zero;
      ALRALIA.T_8F32748D animation = (timelineEvent as ALRALIA.T_90901777).animation;
      float offset = 0;
      if (timelineEvent._1A93291DB (s_mostRecentKey)) {
        offset = s_mostRecentKey - timelineEvent.startTime;
      } else if (timelineEvent.startOffset != 0) {
        offset = timelineEvent.startOffset;
      }

      int animCt = 0;
      if (offset < animation.clip.length) {
        position -= animation.rootMotionData.GetPositionAtTime (offset);
      } else if (offset > animation.clip.length) {
        animCt -= UnityEngine.Mathf.FloorToInt (offset / animation.clip.length);
        offset %= animation.clip.length;
        position -= animation.rootMotionData.GetPositionAtTime (offset);
      }

      animCt += UnityEngine.Mathf.FloorToInt (time / animation.clip.length);
      position += animation.rootMotionData.GetLastPosition () * UnityEngine.Mathf.Max (0, animCt);

      time %= animation.clip.length;

      position += animation.rootMotionData.GetPositionAtTime (time);
      position *= weight;

      return position;
    }

    /// <summary>
    /// Weight per index into activeEvents, rebuilt in ApplyKeyFrameModeValues.
    /// </summary>
    private Dictionary<int, float> eventWeights = new Dictionary<int, float> ();

    /// <summary>
    /// Empties the keyed events through the base class and the per-event weights.
    /// </summary>
    public override void Clear () {
      base.Clear ();

      this.eventWeights.Clear ();
    }
  }
}
}
