/*
 * Keeps one main timeline, a timeline per running sequence, an optional continuous timeline and
 * externally registered timelines, all in static state that every call shares. StartTimelineFor
 * lends a timeline to a sequence, reusing pooled instances before creating new ones. EndTimeline
 * either returns a timeline to the pool at once or asks it to stop later. Each frame
 * UpdateCurrentTimelinesForFrame and then UpdateLateCurrentTimelinesForFrame advance the main,
 * continuous and registered timelines and then run the post-update callbacks. Awake must run
 * first, because it creates the renderer and the main timeline that GetTimeline falls back to.
 */
using System;
using System.Collections.Generic;

public class TimelineManager : UnityEngine.MonoBehaviour
{
	private static TimelineManager s_instance;
	private static Timeline s_mainTimeline;
	private static TimelineRenderer s_renderer;
	protected static Timeline s_continuousTimeline;

	private static List<Timeline> s_timelinePool = new List<Timeline>();
	/// <summary>
	/// Holds the timelines currently lent to sequences; StartTimelineFor adds entries and
	/// EndTimeline or PurgeTimeChangedEventsFromAll remove them.
	/// </summary>
	private static Dictionary<SceneObject, Timeline> s_timelinesBySequence = new Dictionary<SceneObject, Timeline>();
	/// <summary>
	/// The getter refills and returns this same list, so a caller's copy changes on the next read
	/// of UsedTimelines.
	/// </summary>
	private static List<Timeline> s_usedTimelines = new List<Timeline>();
	private static Action<float> s_onPostTimelineUpdate = null;
	private static Action<float> s_onPostLateTimelineUpdate = null;
	private static List<Timeline> s_registeredTimelines = new List<Timeline>();
	/// <summary>
	/// A scratch copy of the dictionary values, so EndTimeline can remove entries while
	/// UpdateTimelines loops over them.
	/// </summary>
	private static List<Timeline> s_updateBuffer = new List<Timeline>();

	public static List<Timeline> UsedTimelines
	{
		get
		{
			s_usedTimelines.Clear();
			foreach (KeyValuePair<SceneObject, Timeline> entry in s_timelinesBySequence)
			{
				s_usedTimelines.Add(entry.Value);
			}
			return s_usedTimelines;
		}
	}

	public static List<Timeline> RegisteredTimelines
	{
		get
		{
			return s_registeredTimelines;
		}
	}

	public static Timeline continuousTimeline
	{
		get
		{
			return s_continuousTimeline;
		}
		set
		{
			// Assigning the same instance does nothing. A different value, including null, ends
			// the previous timeline immediately if it still has an owning sequence.
			if (!ReferenceEquals(s_continuousTimeline, value))
			{
				if (s_continuousTimeline != null && s_continuousTimeline.OwningSequence != null)
				{
					s_continuousTimeline.OwningSequence.EndContinuous();
					EndTimeline(s_continuousTimeline, true);
				}
				s_continuousTimeline = value;
			}
		}
	}

	private void Awake()
	{
		// Only the first instance takes effect; later instances leave the static state alone.
		if (s_instance == null)
		{
			s_instance = this;
			if (s_renderer == null)
			{
				s_renderer = s_instance.gameObject.AddComponent<TimelineRenderer>();
			}
			if (s_mainTimeline == null)
			{
				s_mainTimeline = new Timeline(s_renderer);
			}
			s_mainTimeline.ResetInfo();
			// Keeps the main timeline out of the registered list, which the frame loops walk after
			// updating the main timeline separately, so it is not updated twice.
			UnregisterTimeline(s_mainTimeline);
		}
	}

	public static bool RegisterNewTimeline(Timeline timeline)
	{
		// A timeline can be registered at most once; false means it was already present.
		if (!s_registeredTimelines.Contains(timeline))
		{
			s_registeredTimelines.Add(timeline);
			return true;
		}
		return false;
	}

	public static bool UnregisterTimeline(Timeline timeline)
	{
		if (s_registeredTimelines.Contains(timeline))
		{
			s_registeredTimelines.Remove(timeline);
			return true;
		}
		return false;
	}

	public static void RegisterPostTimelineUpdate(Action<float> callback)
	{
		// Uses delegate combination, so adding the same callback twice makes it run twice, and
		// each unregister removes one copy.
		s_onPostTimelineUpdate += callback;
	}

	public static void RegisterPostLateTimelineUpdate(Action<float> callback)
	{
		s_onPostLateTimelineUpdate += callback;
	}

	public static void UnRegisterPostTimelineUpdate(Action<float> callback)
	{
		s_onPostTimelineUpdate -= callback;
	}

	public static void UnRegisterPostLateTimelineUpdate(Action<float> callback)
	{
		s_onPostLateTimelineUpdate -= callback;
	}

	public static void UpdateTimelines(TimelineGamePlayState playState, float time = -1f, bool mainOnly = false)
	{
		// A time of -1 means "use the main timeline's own time"; for example, time 2.5 moves the
		// main timeline to 2.5.
		float mainTime = time == -1f ? GetTimeline(null).CurrentTime : time;
		GetTimeline(null).UpdateSceneTime(mainTime, playState);
		if (!mainOnly)
		{
			s_updateBuffer.Clear();
			s_updateBuffer.AddRange(s_timelinesBySequence.Values);
			for (int i = 0; i < s_updateBuffer.Count; i++)
			{
				Timeline timeline = s_updateBuffer[i];
				float timelineTime = timeline.CurrentTime;
				// Sequence timelines advance by the main timeline's TimeDelta, but the continuous
				// one keeps its own time; for example, 1.0 plus a delta of 0.016 gives 1.016.
				if (mainTime > -1f && !ReferenceEquals(timeline, s_continuousTimeline))
				{
					timelineTime += GetTimeline(null).TimeDelta;
				}
				// A true result from UpdateSceneTime ends the timeline immediately, but only while
				// its sequence is still mapped.
				if (timeline.UpdateSceneTime(timelineTime, playState) && timeline.OwningSequence != null && s_timelinesBySequence.ContainsKey(timeline.OwningSequence))
				{
					EndTimeline(timeline, true);
				}
			}
		}
		s_updateBuffer.Clear();
	}

	public static void UpdateCurrentTimelinesForFrame()
	{
		if (s_mainTimeline != null)
		{
			s_mainTimeline.Update();
		}
		else if (GameManager.Instance != null && !GameManager.Instance.IsUnityWalkTestWorld())
		{
			DebugLog.ErrorMsg("TimelineManager.UpdateCurrentTimelinesForFrame(): The main timeline has somehow been destroyed!");
		}
		// The continuous timeline only runs while the graph manager is in continuous play mode.
		if (s_continuousTimeline != null && GameManager.Instance.m_graphManager.m_continuousPlayMode)
		{
			s_continuousTimeline.Update();
		}
		for (int i = 0; i < s_registeredTimelines.Count; i++)
		{
			// Skips the continuous timeline so it is not updated again here, or outside continuous
			// mode.
			if (!ReferenceEquals(s_registeredTimelines[i], s_continuousTimeline))
			{
				s_registeredTimelines[i].Update();
			}
		}
		ProfileUtil.StartProfile("PostTimelineUpdates", true);
		PostTimelineUpdates();
		ProfileUtil.EndProfile("PostTimelineUpdates");
	}

	public static void ReEvaluateTimelinesForFrame()
	{
		if (s_mainTimeline != null)
		{
			// Setting a timeline to its current time re-applies that time without advancing it.
			s_mainTimeline.SetTime(s_mainTimeline.CurrentTime);
		}
		for (int i = 0; i < s_registeredTimelines.Count; i++)
		{
			if (!ReferenceEquals(s_registeredTimelines[i], s_continuousTimeline))
			{
				s_registeredTimelines[i].SetTime(RegisteredTimelines[i].CurrentTime);
			}
		}
		PostTimelineUpdates();
	}

	public static void PostTimelineUpdates()
	{
		if (s_onPostTimelineUpdate != null)
		{
			// Callbacks always receive the main timeline's time, whatever the other timelines are
			// at.
			s_onPostTimelineUpdate(GetTimeline(null).CurrentTime);
		}
	}

	public static void PostTimelineUpdatesForTime(float time)
	{
		if (s_onPostTimelineUpdate != null)
		{
			s_onPostTimelineUpdate(time);
		}
	}

	public static void UpdateLateCurrentTimelinesForFrame()
	{
		ProfileUtil.StartProfile("TimelineManager LateUpdate", true);
		ProfileUtil.StartProfile("Timelines LateUpdate", true);
		if (s_mainTimeline != null)
		{
			s_mainTimeline.LateUpdate();
		}
		else if (GameManager.Instance != null && !GameManager.Instance.IsUnityWalkTestWorld())
		{
			DebugLog.ErrorMsg("TimelineManager.UpdateCurrentTimelinesForFrame(): The main timeline has somehow been destroyed!");
		}
		if (s_continuousTimeline != null && GameManager.Instance.m_graphManager.m_continuousPlayMode)
		{
			s_continuousTimeline.LateUpdate();
		}
		for (int i = 0; i < s_registeredTimelines.Count; i++)
		{
			if (!ReferenceEquals(s_registeredTimelines[i], s_continuousTimeline))
			{
				s_registeredTimelines[i].LateUpdate();
			}
		}
		ProfileUtil.EndProfile("Timelines LateUpdate");
		PostLateTimelineUpdates();
		ProfileUtil.EndProfile("TimelineManager LateUpdate");
	}

	public static void PostLateTimelineUpdates()
	{
		ProfileUtil.StartProfile("PostLateTimelineUpdates", true);
		ProfileUtil.StartProfile("Apply Animation Bake", true);
		Project project = Project.ActiveProject;
		if (project != null && project.m_bakedAnimDataProvider != null)
		{
			for (int i = 0; i < s_registeredTimelines.Count; i++)
			{
				// Samples baked animation for each registered timeline's sequence at that
				// timeline's own time.
				project.m_bakedAnimDataProvider.Sample(s_registeredTimelines[i].OwningSequence, s_registeredTimelines[i].CurrentTime);
			}
			Sequence sequence;
			float time;
			// In continuous mode, samples the continuous sequence; otherwise it samples the
			// current graph mode at the main time. If the mode is not a Sequence, the cast gives
			// null and nothing is sampled.
			if (s_continuousTimeline != null && GameManager.Instance.m_graphManager.m_continuousPlayMode)
			{
				sequence = s_continuousTimeline.OwningSequence;
				time = s_continuousTimeline.CurrentTime;
			}
			else
			{
				sequence = GameManager.Instance.m_graphManager.currentMode as Sequence;
				time = s_mainTimeline.CurrentTime;
			}
			if (sequence != null)
			{
				project.m_bakedAnimDataProvider.Sample(sequence, time);
			}
		}
		ProfileUtil.EndProfile("Apply Animation Bake");
		ProfileUtil.StartProfile("RegisteredPostLateUpdateEvents", true);
		if (s_onPostLateTimelineUpdate != null)
		{
			s_onPostLateTimelineUpdate(GetTimeline(null).CurrentTime);
		}
		if (s_mainTimeline != null)
		{
			// Runs after the late callbacks, so changes of time made by them are picked up this
			// frame.
			s_mainTimeline.CheckChangeTimeAfterSet();
		}
		for (int i = 0; i < s_registeredTimelines.Count; i++)
		{
			s_registeredTimelines[i].CheckChangeTimeAfterSet();
		}
		ProfileUtil.EndProfile("RegisteredPostLateUpdateEvents");
		ProfileUtil.EndProfile("PostLateTimelineUpdates");
	}

	public static void StartTimelineFor(Sequence sequence, float startTime, bool loop, bool isContinuous = false, bool isForActiveCameraBehavior = false)
	{
		if (sequence == null)
		{
			DebugLog.ErrorMsg("StartTimelineFor() : No sequence to start timeline with!");
			return;
		}
		Timeline timeline = null;
		// A sequence that already has a timeline restarts that same timeline instead of getting a
		// second one.
		if (s_timelinesBySequence.ContainsKey(sequence))
		{
			timeline = s_timelinesBySequence[sequence];
		}
		else if (s_timelinePool.Count > 0)
		{
			// Takes the most recently pooled timeline.
			timeline = s_timelinePool[s_timelinePool.Count - 1];
			s_timelinePool.Remove(timeline);
			s_timelinesBySequence.Add(sequence, timeline);
		}
		else
		{
			timeline = new Timeline(s_renderer);
			s_timelinesBySequence.Add(sequence, timeline);
		}
		if (isContinuous)
		{
			// Assigns the field directly, so the previous continuous timeline is not ended by the
			// property setter. The timeline always plays without looping, and its camera-behaviour
			// flag is left unchanged.
			s_continuousTimeline = timeline;
			s_continuousTimeline.StartTimeline(sequence, TimelineGamePlayState.Play, false, startTime);
			return;
		}
		// Non-continuous timelines start in whatever play state the main timeline is in.
		timeline.StartTimeline(sequence, s_mainTimeline.PlayState, loop, startTime);
		timeline.IsForActiveCameraBehavior = isForActiveCameraBehavior;
	}

	public static void EndTimelineFor(Sequence sequence, bool immediate)
	{
		if (sequence == null)
		{
			DebugLog.ErrorMsg("EndTimelineFor() : Trying to end with null sceneObj.");
			return;
		}
		if (s_timelinesBySequence.ContainsKey(sequence))
		{
			Timeline timeline = s_timelinesBySequence[sequence];
			EndTimeline(timeline, immediate);
		}
	}

	public static void EndTimeline(Timeline timeline, bool immediate)
	{
		if (timeline == null)
		{
			DebugLog.ErrorMsg("EndTimeline() : Trying to end with null timeline.");
			return;
		}
		if (immediate)
		{
			// An immediate end pools the timeline and drops its mapping. If the owning sequence is
			// already null, the mapping is found by a linear search by reference.
			s_timelinePool.Add(timeline);
			if (timeline.OwningSequence != null)
			{
				s_timelinesBySequence.Remove(timeline.OwningSequence);
			}
			else if (s_timelinesBySequence.ContainsValue(timeline))
			{
				DebugLog.ErrorMsg("Timeline was ended but somehow already had a null sequence");
				foreach (KeyValuePair<SceneObject, Timeline> entry in s_timelinesBySequence)
				{
					if (ReferenceEquals(entry.Value, timeline))
					{
						s_timelinesBySequence.Remove(entry.Key);
						break;
					}
				}
			}
			timeline.OnEndTimeline();
		}
		else
		{
			// A deferred stop leaves the timeline mapped and out of the pool.
			timeline.QueueStop();
		}
	}

	public static void EndAllNonMainTimelines(bool immediate, bool includeCameraBehavior = false)
	{
		// Copies the values first, because EndTimeline removes entries from the dictionary.
		List<Timeline> timelines = new List<Timeline>(s_timelinesBySequence.Values);
		for (int i = 0; i < timelines.Count; i++)
		{
			// Timelines for the active camera behaviour survive unless includeCameraBehavior is
			// set.
			if (!timelines[i].IsForActiveCameraBehavior || includeCameraBehavior)
			{
				EndTimeline(timelines[i], immediate);
			}
		}
	}

	public static void EndCameraBehavior()
	{
		List<Timeline> timelines = new List<Timeline>(s_timelinesBySequence.Values);
		for (int i = 0; i < timelines.Count; i++)
		{
			if (!timelines[i].IsMainTimeline() && timelines[i].IsForActiveCameraBehavior)
			{
				EndTimeline(timelines[i], true);
			}
		}
	}

	public static Timeline GetTimeline(SceneObject sceneObject = null)
	{
		Timeline timeline;
		// Null or unmapped objects fall back to the main timeline.
		if (sceneObject != null && s_timelinesBySequence.TryGetValue(sceneObject, out timeline))
		{
			return timeline;
		}
		return s_mainTimeline;
	}

	public static void PurgeTimeChangedEventsFromAll()
	{
		// Every lent timeline is reset and pooled. The dictionary is cleared after the loop,
		// because removing entries during a foreach would throw.
		foreach (KeyValuePair<SceneObject, Timeline> entry in s_timelinesBySequence)
		{
			entry.Value.ResetInfo();
			s_timelinePool.Add(entry.Value);
		}
		for (int i = 0; i < s_registeredTimelines.Count; i++)
		{
			s_registeredTimelines[i].ClearCallbacks();
		}
		s_timelinesBySequence.Clear();
		// Cleared without calling EndContinuous on the old continuous timeline's sequence, unlike
		// the property setter.
		s_continuousTimeline = null;
		s_onPostTimelineUpdate = null;
		s_onPostLateTimelineUpdate = null;
		s_mainTimeline.ClearCallbacks();
	}
}
