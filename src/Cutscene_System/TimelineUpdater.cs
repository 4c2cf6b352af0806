using System.Collections.Generic;
using UnityEngine;
using TimelineEvent = BRAROTOR.T_7EEB648C;
using KeyableProperty = BRAROTOR._157877B0D.KeyableProperty;

namespace Cutscene_System {
public class TimelineUpdater {
  /// <summary>
  /// Sorts the events given for one time into those already over, those active and those still to
  /// come, and reads and writes their keyed values on the object they affect.
  /// </summary>
  public class EventUpdater {
    protected BRAROTOR.T_4B84CB26 objectToAffect_;
    /// <summary>Ended before the time, by active end, earliest first.</summary>
    protected List<TimelineEvent> pastEvents = new List<TimelineEvent> ();
    /// <summary>Active at the time, in the order added.</summary>
    protected List<TimelineEvent> activeEvents = new List<TimelineEvent> ();
    /// <summary>Starting after the time, by active start, earliest first.</summary>
    protected List<TimelineEvent> futureEvents = new List<TimelineEvent> ();
    /// <summary>The group an Apply picks; emptied at the start of each Apply.</summary>
    protected List<TimelineEvent> affectedEvents = new List<TimelineEvent> ();

    public BRAROTOR.T_4B84CB26 objectToAffect {
      get { return objectToAffect_; }
      set { objectToAffect_ = value; }
    }

    public void AddEvent (TimelineEvent timelineEvent, float time) {
      if (timelineEvent._1A93291DB (time)) {
        activeEvents.Add (timelineEvent);
      } else if (timelineEvent.activeEndTime < time) {
        int i = pastEvents.FindLastIndex (e => e.activeEndTime <= timelineEvent.activeEndTime);
        pastEvents.Insert (i + 1, timelineEvent);
      } else {
        int i = futureEvents.FindLastIndex (e => e.activeStartTime <= timelineEvent.activeStartTime);
        futureEvents.Insert (i + 1, timelineEvent);
      }
    }

    public void ValidateAffectedEvents () {
      affectedEvents.Clear ();
    }

    public void Clear () {
      pastEvents.Clear ();
      activeEvents.Clear ();
      futureEvents.Clear ();
      affectedEvents.Clear ();
    }

    /// <summary>
    /// Samples the property at the event's local time, weighted by blend and cross-fade, into the
    /// rotation or the vector of value, as the property keys.
    /// </summary>
    protected static void GetPastKeyframeAnimReadValue (float blend, KeyableProperty property, CutsceneActor actor, float localTime,
      float crossFade, bool currentEqualsPrevious, ref KeyableProperty.KPValue value) {
      float weight = Mathf.Clamp01 (blend * crossFade);
      if (property.ImplementsQuatFrame ()) {
        value.m_quat = ReadKeyframeRotation (property, actor, localTime, weight, currentEqualsPrevious);
      } else if (property.ImplementsVector3Frame ()) {
        value.m_vector = ReadKeyframePosition (property, actor, localTime, weight, currentEqualsPrevious);
      }
    }

    /// <summary>
    /// The keyed rotation at the local time, scaled by the weight; while the timeline stands still
    /// a value a tool holds on the key is read in its place.
    /// </summary>
    protected static Quaternion ReadKeyframeRotation (KeyableProperty property, CutsceneActor actor, float localTime, float weight, bool currentEqualsPrevious) {
      if (currentEqualsPrevious && property.m_tempOverrideValue is Quaternion) {
        return (Quaternion)property.m_tempOverrideValue;
      }
      return property.GetQuatFrame (localTime, weight);
    }

    /// <summary>
    /// The keyed position at the local time, scaled by the weight; while the timeline stands still
    /// a value a tool holds on the key is read in its place.
    /// </summary>
    protected static Vector3 ReadKeyframePosition (KeyableProperty property, CutsceneActor actor, float localTime, float weight, bool currentEqualsPrevious) {
      if (currentEqualsPrevious && property.m_tempOverrideValue is Vector3) {
        return (Vector3)property.m_tempOverrideValue;
      }
      return property.GetVector3Frame (localTime, weight);
    }

    /// <summary>
    /// Writes the value onto the property of the affected object.
    /// </summary>
    protected void SetKeyFrameValueLocalMotion (KeyableProperty property, KeyableProperty.KPValue value) {
      value.Set (property, objectToAffect_);
    }
  }
}
}
