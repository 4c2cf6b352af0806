/*
 * Drives a cutscene actor's motion from timeline events. AddEvent sorts each event into one of
 * three nested updaters: keyframed local rotation, keyframed local position, or root motion read
 * from animation data. Apply then evaluates the updaters in that order for one time. The rotation
 * and position updaters combine every event in the chosen group and write the result through the
 * first event's keyed property. All of them share the static
 * MotionDataRootMotionUpdater.s_mostRecentKey. Keyframe registration moves it forward, an Apply
 * with active keyframes sets it to the current time, and setting the actor or seeking backwards
 * resets it to 0.
 */
using System.Collections.Generic;
// The ranged timeline event: the cutscene events these updaters weigh have a start, an active end, blend and cross-fade.
using TimelineEvent = BRAROTOR.T_7EEB648C;

namespace Cutscene_System {
public partial class ActorMotionApplier {
  private CutsceneActor objectToAffect_;
  private LocalRotationUpdater localMotionApplied = new LocalRotationUpdater();
  private LocalPositionUpdater localPositionApplied = new LocalPositionUpdater();
  /// <summary>
  /// The root motion updater is not given the actor through the setter below. Apply reads an actor
  /// back from it through a ref parameter instead.
  /// </summary>
  private MotionDataRootMotionUpdater rootMotionApplied = new MotionDataRootMotionUpdater();
  public CutsceneActor objectToAffect {
    get { return objectToAffect_; }
    set {
      objectToAffect_ = value;
      this.localMotionApplied.objectToAffect = value;
      this.localPositionApplied.objectToAffect = value;
      // The key is static, so this reset affects every applier and not only this one. Changing the
      // actor means keys recorded for the previous actor no longer count.
      MotionDataRootMotionUpdater.s_mostRecentKey = 0;
    }
  }

  public void AddEvent (TimelineEvent timelineEvent, float time) {
    // A time earlier than the recorded key means playback jumped backwards, so the key starts
    // over. Example: with the key at 5, AddEvent at time 3 sets it back to 0.
    if (MotionDataRootMotionUpdater.s_mostRecentKey > time) {
      MotionDataRootMotionUpdater.s_mostRecentKey = 0;
    }
    // Keyframe events are routed by the names of their keyed properties. One event can feed both
    // the rotation and the position updater. An event with neither property is not registered
    // anywhere.
    if (timelineEvent is KeyframeAnimationEvent) {
      BRAROTOR._157877B0D.KeyableProperty localMotionEvent = timelineEvent.FindKeyedProperty ("localRotation");
      BRAROTOR._157877B0D.KeyableProperty localPositionEvent = timelineEvent.FindKeyedProperty ("localPosition");
      KeyframeAnimationEvent keyframeEvent = timelineEvent as KeyframeAnimationEvent;

      if (localMotionEvent != null) {
        this.localMotionApplied.AddKeyframeEvent (keyframeEvent, localMotionEvent, time);
      }
      if (localPositionEvent != null) {
        this.localPositionApplied.AddKeyframeEvent (keyframeEvent, localPositionEvent, time);
      }
    } else if (timelineEvent is ALRALIA.T_90901777 && MotionDataRootMotionUpdater.s_mostRecentKey != time) {
      this.rootMotionApplied.AddEvent (timelineEvent, time);
    }
  }

  /// <summary>
  /// Order matters here. If the rotation or position updater has active events, it sets
  /// s_mostRecentKey to this time. The root motion Apply then returns at once because time equals
  /// the key.
  /// </summary>
  public void Apply (float time) {
    this.localMotionApplied.Apply (time);
    this.localPositionApplied.Apply (time);
    UnityEngine.Vector3 posToSet = UnityEngine.Vector3.zero;
    UnityEngine.Vector3 rotToSet = UnityEngine.Vector3.zero;
    CutsceneActor actor = null;
    // Position and rotation start at zero. They are written to an actor only if the root motion
    // updater hands back a non-null actor.
    this.rootMotionApplied.Apply (time, ref posToSet, ref rotToSet, ref actor);

    if (actor != null) {
      actor.m_motionLocalPosition = posToSet;
      actor.m_motionLocalRotation = rotToSet;
    }
  }

  public void Clear () {
    this.localMotionApplied.Clear ();
    this.localPositionApplied.Clear ();
    this.rootMotionApplied.Clear ();
    // Only the backing field is nulled. The rotation and position updaters keep their last
    // objectToAffect, and s_mostRecentKey keeps its value.
    this.objectToAffect_ = null;
  }

  /// <summary>
  /// Base for all three updaters. It maps each registered keyframe event to the property that will
  /// read and write its value.
  /// </summary>
  public class KeyframeAnimationUpdater : TimelineUpdater.EventUpdater {
    protected Dictionary<KeyframeAnimationEvent, BRAROTOR._157877B0D.KeyableProperty> keyedProperties = new Dictionary<KeyframeAnimationEvent, BRAROTOR._157877B0D.KeyableProperty> ();
    public void AddKeyframeEvent (KeyframeAnimationEvent keyframeEvent, BRAROTOR._157877B0D.KeyableProperty property, float time) {
      // Do not apply Animation Events that had no effect already - can happen with crossfading events
      if (keyframeEvent == null) { return; }
      // The key moves only to an active end that is later than the key and still before the
      // current time. Example: key 2, activeEndTime 3, time 5 gives key 3. An end of 6 would leave
      // it at 2.
      if (keyframeEvent.activeEndTime > MotionDataRootMotionUpdater.s_mostRecentKey && keyframeEvent.activeEndTime < time) {
        MotionDataRootMotionUpdater.s_mostRecentKey = keyframeEvent.activeEndTime;
      }
      // Dictionary.Add throws if the same event is registered twice in one updater. In that case
      // base.AddEvent is not reached.
      this.keyedProperties.Add (keyframeEvent, property);
      base.AddEvent (keyframeEvent, time);
    }
    /// <summary>
    /// Virtual so the root motion updater can also clear its per-event weights.
    /// </summary>
    public virtual void Clear () {
      this.keyedProperties.Clear ();
      base.Clear ();
    }
  }

  /// <summary>
  /// Computes the actor's local rotation from keyframe events. It multiplies the rotations of every
  /// event in the chosen group.
  /// </summary>
  public class LocalRotationUpdater : KeyframeAnimationUpdater {
    /// <summary>
    /// Scratch value reused for every read. Each read overwrites it, so the running result is held
    /// in a local and copied back at the end.
    /// </summary>
    private BRAROTOR._157877B0D.KeyableProperty.KPValue tempAnimUpdater = new BRAROTOR._157877B0D.KeyableProperty.KPValue ();
    public void AddEvent (TimelineEvent timelineEvent, float time) {
      // Do not apply Animation Events that had no effect already - can happen with crossfading events
      if (timelineEvent == null) { return; }
      // Same key rule as AddKeyframeEvent, but no keyed property is registered for the event here.
      if (timelineEvent.activeEndTime > MotionDataRootMotionUpdater.s_mostRecentKey && timelineEvent.activeEndTime < time) {
        MotionDataRootMotionUpdater.s_mostRecentKey = timelineEvent.activeEndTime;
      }
      base.AddEvent (timelineEvent, time);
    }
    /// <summary>
    /// Picks one group by priority: active events at the current time first, otherwise the latest
    /// past group, otherwise the next future group.
    /// </summary>
    public void Apply (float time) {
      this.ValidateAffectedEvents ();
      // Reset all Values
      if (this.activeEvents.Count > 0) {
        // Affect only Keyframe Animation now!
        this.affectedEvents.AddRange (this.activeEvents);
        // Marks the current time as the key. This also makes the root motion updater skip its work
        // for this same time.
        MotionDataRootMotionUpdater.s_mostRecentKey = time;
        this.ApplyKeyFrameModeValues (time);
      } else if (pastEvents.Count > 0) {
        // apply the first keyframe only, if it is in past
        this.affectedEvents.Add (pastEvents[pastEvents.Count - 1]);
        // Walks backwards from the last past event and keeps those that end with it, stopping at
        // the first that does not. Example: active ends 1.0, 2.5, 2.5 collect both 2.5 events and
        // stop at 1.0.
        for (int i = pastEvents.Count - 2; i >= 0; i--) {
          if (CoreUtils.CompareFloatingPoint.FloatEqual (pastEvents[i].activeEndTime, this.affectedEvents[0].activeEndTime, 0.001f)) {
            this.affectedEvents.Add (pastEvents[i]);
          } else {
            break;
          }
        }
        this.ApplyPastKeyframeModeValue ();
      } else if (this.futureEvents.Count > 0) {
        this.affectedEvents.Add (futureEvents[0]); // get firstKeyframe (next in line)
        // Collects the first future event and the following ones that start together with it. The
        // scan stops at the first later start.
        for (int i = 1; i < this.futureEvents.Count; i++) {
          if (CoreUtils.CompareFloatingPoint.FloatEqual (this.futureEvents[i].activeStartTime, this.affectedEvents[0].activeStartTime, 0.001f)) {
            this.affectedEvents.Add (this.futureEvents[i]);
          } else {
            break;
          }
        }
        // Get first value
        this.ApplyFutureKeyframeModeValue ();
      }
    }

    private void ApplyPastKeyframeModeValue () {
      if (this.affectedEvents.Count > 0) {
        KeyframeAnimationEvent keyframeEvent = this.affectedEvents[0] as KeyframeAnimationEvent;
        // Each event is read through its own property; the first event's property takes the
        // result. The indexer throws if an event was never added through AddKeyframeEvent.
        BRAROTOR._157877B0D.KeyableProperty property = this.keyedProperties[keyframeEvent];
        // The flag comes from the first event's timeline only and is passed for every event in the
        // group. Each past event is read at activeEndTime - startTime, its value at the end of its
        // active span. Example: start 4 and active end 6 give local time 2.
        bool currentEqualsPrevious = this.affectedEvents[0].mode.GetTimeline ().CurrentEqualsPrevious ();
        // first, find the first start Keyframe
        GetPastKeyframeAnimReadValue (affectedEvents[0].blend, property, this.objectToAffect_ as CutsceneActor, affectedEvents[0].activeEndTime - affectedEvents[0].startTime,
          affectedEvents[0].crossFade, currentEqualsPrevious, ref this.tempAnimUpdater);
        // Copied out because the next read overwrites tempAnimUpdater.m_quat.
        UnityEngine.Quaternion value = this.tempAnimUpdater.m_quat;

        //progress in the affected events keyframe events from 
        // get next keyframe events and times to and multiply it.
        for (int i = 1; i < this.affectedEvents.Count; i++) {
          GetPastKeyframeAnimReadValue (affectedEvents[i].blend,
            this.keyedProperties[affectedEvents[i] as KeyframeAnimationEvent], this.objectToAffect_ as CutsceneActor, affectedEvents[i].activeEndTime -
            affectedEvents[i].startTime, affectedEvents[i].crossFade, currentEqualsPrevious, ref this.tempAnimUpdater);
          // Quaternion products depend on order. Rotations are therefore composed in
          // affectedEvents order, which for past groups runs from the latest event backwards.
          value *= this.tempAnimUpdater.m_quat;
        }

        this.tempAnimUpdater.m_quat = value;
        this.SetKeyFrameValueLocalMotion (property, this.tempAnimUpdater);
      }
    }

    /// <summary>
    /// Same composition as the past case, but every active event is read at the current time.
    /// Example: time 5 and startTime 4 give local time 1.
    /// </summary>
    private void ApplyKeyFrameModeValues (float time) {
      if (this.affectedEvents.Count > 0) {
        KeyframeAnimationEvent keyframeEvent = this.affectedEvents[0] as KeyframeAnimationEvent;
        BRAROTOR._157877B0D.KeyableProperty property = this.keyedProperties[keyframeEvent];
        bool currentEqualsPrevious = this.affectedEvents[0].mode.GetTimeline ().CurrentEqualsPrevious ();
        // first, find the first start Keyframe
        GetPastKeyframeAnimReadValue (affectedEvents[0].blend, property, this.objectToAffect_ as CutsceneActor, time - affectedEvents[0].startTime,
          affectedEvents[0].crossFade, currentEqualsPrevious, ref this.tempAnimUpdater);
        UnityEngine.Quaternion value = this.tempAnimUpdater.m_quat;
        for (int i = 1; i < this.affectedEvents.Count; i++) {
          GetPastKeyframeAnimReadValue (affectedEvents[i].blend,
            this.keyedProperties[affectedEvents[i] as KeyframeAnimationEvent], this.objectToAffect_ as CutsceneActor, time - affectedEvents[i].startTime, affectedEvents[i].crossFade, currentEqualsPrevious, ref this.tempAnimUpdater);
          value *= this.tempAnimUpdater.m_quat;
        }

        this.tempAnimUpdater.m_quat = value;
        this.SetKeyFrameValueLocalMotion (property, this.tempAnimUpdater);
      }
    }

    /// <summary>
    /// Future events are read at activeStartTime - startTime. This holds the pose the group will
    /// start from until playback reaches it.
    /// </summary>
    private void ApplyFutureKeyframeModeValue () {
      if (this.affectedEvents.Count > 0) {
        KeyframeAnimationEvent keyframeEvent = this.affectedEvents[0] as KeyframeAnimationEvent;
        BRAROTOR._157877B0D.KeyableProperty property = this.keyedProperties[keyframeEvent];
        bool currentEqualsPrevious = this.affectedEvents[0].mode.GetTimeline ().CurrentEqualsPrevious ();
        // first, find the first start Keyframe
        GetPastKeyframeAnimReadValue (affectedEvents[0].blend, property, this.objectToAffect_ as CutsceneActor, affectedEvents[0].activeStartTime - affectedEvents[0].startTime,
          affectedEvents[0].crossFade, currentEqualsPrevious, ref this.tempAnimUpdater);
        UnityEngine.Quaternion value = this.tempAnimUpdater.m_quat;
        for (int i = 1; i < this.affectedEvents.Count; i++) {
          GetPastKeyframeAnimReadValue (affectedEvents[i].blend,
            this.keyedProperties[affectedEvents[i] as KeyframeAnimationEvent], this.objectToAffect_ as CutsceneActor, affectedEvents[i].activeStartTime - affectedEvents[i].startTime,
            affectedEvents[i].crossFade, currentEqualsPrevious, ref this.tempAnimUpdater);
          value *= this.tempAnimUpdater.m_quat;
        }
        this.tempAnimUpdater.m_quat = value;
        this.SetKeyFrameValueLocalMotion (property, this.tempAnimUpdater);
      }
    }

    /// <summary>
    /// Reads one event through ReadKeyframeRotation with no blend argument. It returns identity
    /// when there is no event or no keyed property.
    /// </summary>
    private UnityEngine.Quaternion GetKeyFrameValueLocalMotion (TimelineEvent timelineEvent, float localTime) {
      if (timelineEvent == null) {
        return UnityEngine.Quaternion.identity;
      }
      KeyframeAnimationEvent keyframeEvent = timelineEvent as KeyframeAnimationEvent;
      BRAROTOR._157877B0D.KeyableProperty property = this.keyedProperties[keyframeEvent];
      if (property == null) {
        return UnityEngine.Quaternion.identity;
      }
      bool currentEqualsPrevious = timelineEvent.mode.GetTimeline ().CurrentEqualsPrevious ();
      return ReadKeyframeRotation (property, this.objectToAffect_ as CutsceneActor, localTime, timelineEvent.crossFade, currentEqualsPrevious);

    }
  }

  /// <summary>
  /// Mirrors LocalRotationUpdater for local position. Values are summed instead of multiplied, so
  /// the order of events in a group does not change the result.
  /// </summary>
  public class LocalPositionUpdater : KeyframeAnimationUpdater {
    private BRAROTOR._157877B0D.KeyableProperty.KPValue tempAnimUpdater = new BRAROTOR._157877B0D.KeyableProperty.KPValue ();
    /// <summary>
    /// Same key rule as AddKeyframeEvent, without registering a property.
    /// </summary>
    public void AddEvent (TimelineEvent timelineEvent, float time) {
      // Do not apply Animation Events that had no effect already - can happen with crossfading events
      if (timelineEvent == null) { return; }
      if (timelineEvent.activeEndTime > MotionDataRootMotionUpdater.s_mostRecentKey && timelineEvent.activeEndTime < time) {
        MotionDataRootMotionUpdater.s_mostRecentKey = timelineEvent.activeEndTime;
      }
      base.AddEvent (timelineEvent, time);
    }

    /// <summary>
    /// Same group selection as LocalRotationUpdater.Apply: active first, then the latest past
    /// group, then the next future group.
    /// </summary>
    public void Apply (float time) {
      this.ValidateAffectedEvents ();
      // Reset all Values
      if (this.activeEvents.Count > 0) {
        // Affect only Keyframe Animation now!
        this.affectedEvents.AddRange (this.activeEvents);
        // Sets the key to the current time, so the root motion Apply for this time returns early.
        MotionDataRootMotionUpdater.s_mostRecentKey = time;
        this.ApplyKeyFrameModeValues (time);
      } else if (pastEvents.Count > 0) {
        // apply the first keyframe only, if it is in past
        this.affectedEvents.Add (pastEvents[pastEvents.Count - 1]);
        // Gathers past events that end together with the last one, walking backwards and stopping
        // at the first that differs.
        for (int i = pastEvents.Count - 2; i >= 0; i--) {
          if (CoreUtils.CompareFloatingPoint.FloatEqual (pastEvents[i].activeEndTime, this.affectedEvents[0].activeEndTime, 0.001f)) {
            this.affectedEvents.Add (pastEvents[i]);
          } else {
            break;
          }
        }
        //Apply Past Keyframe
        this.ApplyPastKeyframeModeValue ();
      } else if (this.futureEvents.Count > 0) {
        this.affectedEvents.Add (futureEvents[0]); // get firstKeyframe (next in line)
        // Gathers the next future event and any that start together with it.
        for (int i = 1; i < this.futureEvents.Count; i++) {
          if (CoreUtils.CompareFloatingPoint.FloatEqual (this.futureEvents[i].activeStartTime, this.affectedEvents[0].activeStartTime, 0.001f)) {
            this.affectedEvents.Add (this.futureEvents[i]);
          } else {
            break;
          }
        }
        // Get Future Keyframe value
        this.ApplyFutureKeyframeModeValue ();
      }
    }

    private void ApplyPastKeyframeModeValue () {
      {
        KeyframeAnimationEvent keyframeEvent = this.affectedEvents[0] as KeyframeAnimationEvent;
        BRAROTOR._157877B0D.KeyableProperty property = this.keyedProperties[keyframeEvent];
        bool currentEqualsPrevious = this.affectedEvents[0].mode.GetTimeline ().CurrentEqualsPrevious ();
        // first, find the first start Keyframe
        if (this.affectedEvents.Count > 0) {
          // Each past event is read at the end of its active span, activeEndTime - startTime.
          GetPastKeyframeAnimReadValue (affectedEvents[0].blend, property, this.objectToAffect_ as CutsceneActor, affectedEvents[0].activeEndTime - affectedEvents[0].startTime,
            affectedEvents[0].crossFade, currentEqualsPrevious, ref this.tempAnimUpdater);
          UnityEngine.Vector3 value = this.tempAnimUpdater.m_vector;

          //progress in the affected events keyframe events from 
          // get next keyframe events and times to and add it.
          for (int i = 1; i < this.affectedEvents.Count; i++) {
            GetPastKeyframeAnimReadValue (affectedEvents[i].blend,
              this.keyedProperties[affectedEvents[i] as KeyframeAnimationEvent], this.objectToAffect_ as CutsceneActor, affectedEvents[i].activeEndTime - affectedEvents[i].startTime,
              affectedEvents[i].crossFade, currentEqualsPrevious, ref this.tempAnimUpdater);
            // Additive combination. Example: (1,0,0) from one event and (0,2,0) from another give
            // (1,2,0).
            value += this.tempAnimUpdater.m_vector;
          }

          this.tempAnimUpdater.m_vector = value;
          // The sum is written through the first event's property only.
          this.SetKeyFrameValueLocalMotion (property, this.tempAnimUpdater);
        }
      }
    }

    private void ApplyKeyFrameModeValues (float time) {
      if (this.affectedEvents.Count > 0) {
        KeyframeAnimationEvent keyframeEvent = this.affectedEvents[0] as KeyframeAnimationEvent;
        BRAROTOR._157877B0D.KeyableProperty property = this.keyedProperties[keyframeEvent];
        bool currentEqualsPrevious = this.affectedEvents[0].mode.GetTimeline ().CurrentEqualsPrevious ();
        // first, find the first start Keyframe
        GetPastKeyframeAnimReadValue (affectedEvents[0].blend, property, this.objectToAffect_ as CutsceneActor, time - affectedEvents[0].startTime,
          affectedEvents[0].crossFade, currentEqualsPrevious, ref this.tempAnimUpdater);
        // Active events are all read at time - startTime and then summed.
        UnityEngine.Vector3 value = this.tempAnimUpdater.m_vector;
        for (int i = 1; i < this.affectedEvents.Count; i++) {
          GetPastKeyframeAnimReadValue (affectedEvents[i].blend,
            this.keyedProperties[affectedEvents[i] as KeyframeAnimationEvent], this.objectToAffect_ as CutsceneActor, time - affectedEvents[i].startTime, affectedEvents[i].crossFade, currentEqualsPrevious, ref this.tempAnimUpdater);
          value += this.tempAnimUpdater.m_vector;
        }

        this.tempAnimUpdater.m_vector = value;
        this.SetKeyFrameValueLocalMotion (property, this.tempAnimUpdater);
      }
    }
    private void ApplyFutureKeyframeModeValue () {
      if (this.affectedEvents.Count > 0) {
        KeyframeAnimationEvent keyframeEvent = this.affectedEvents[0] as KeyframeAnimationEvent;
        BRAROTOR._157877B0D.KeyableProperty property = this.keyedProperties[keyframeEvent];
        bool currentEqualsPrevious = this.affectedEvents[0].mode.GetTimeline ().CurrentEqualsPrevious ();
        // first, find the first start Keyframe
        GetPastKeyframeAnimReadValue (affectedEvents[0].blend, property, this.objectToAffect_ as CutsceneActor, affectedEvents[0].activeStartTime - affectedEvents[0].startTime,
          affectedEvents[0].crossFade, currentEqualsPrevious, ref this.tempAnimUpdater);
        // Future events are read at activeStartTime - startTime and summed.
        UnityEngine.Vector3 value = this.tempAnimUpdater.m_vector;
        for (int i = 1; i < this.affectedEvents.Count; i++) {
          GetPastKeyframeAnimReadValue (affectedEvents[i].blend,
            this.keyedProperties[affectedEvents[i] as KeyframeAnimationEvent], this.objectToAffect_ as CutsceneActor, affectedEvents[i].activeStartTime - affectedEvents[i].startTime,
            affectedEvents[i].crossFade, currentEqualsPrevious, ref this.tempAnimUpdater);
          value += this.tempAnimUpdater.m_vector;
        }
        this.tempAnimUpdater.m_vector = value;
        this.SetKeyFrameValueLocalMotion (property, this.tempAnimUpdater);
      }
    }
    /// <summary>
    /// Reads one event through ReadKeyframePosition. It returns zero when there is no event or no
    /// keyed property.
    /// </summary>
    private UnityEngine.Vector3 GetKeyFrameValueLocalPosition (TimelineEvent timelineEvent, float localTime) {
      // If not attached somewhere, return Vector3.Zero
      if (timelineEvent == null) {
        return UnityEngine.Vector3.zero;
      }
      // gather keyframeAnimation set
      KeyframeAnimationEvent keyframeEvent = timelineEvent as KeyframeAnimationEvent;
      BRAROTOR._157877B0D.KeyableProperty property = this.keyedProperties[keyframeEvent];
      // if there is no animation curve, return Vector3.Zero
      if (property == null) {
        return UnityEngine.Vector3.zero;
      }
      bool currentEqualsPrevious = timelineEvent.mode.GetTimeline ().CurrentEqualsPrevious ();
      return ReadKeyframePosition (property, this.objectToAffect_ as CutsceneActor, localTime, timelineEvent.crossFade, currentEqualsPrevious);
    }
  }
}
}
