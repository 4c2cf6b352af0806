using System;
using System.Collections.Generic;

/// <summary>
/// A timeline: the clock that a sequence's events are played against. Each time it is set, the
/// scene objects enabled on it are told (TimeChanged, then PostTimeChange).
/// </summary>
public class T_156BDACC
{
	/// <summary>
	/// What a timeline tells the objects it plays: the time now and at the last evaluation, the
	/// play state and the sequence it plays (null for the main timeline).
	/// </summary>
	public class TimelineInfo
	{
		internal T_156BDACC m_timeline;

		public float CurrentTime { get; set; }
		public float PreviousTime { get; set; }
		public TimelineGamePlayState PlayState { get; set; } = TimelineGamePlayState.Play;
		public ALRALIA.T_58A5E6E2 OwningSeq { get; set; }

		public bool IsPlaying()
		{
			return PlayState == TimelineGamePlayState.Play;
		}

		public bool IsMainTimeline()
		{
			return m_timeline != null && m_timeline.IsMainTimeline();
		}
	}

	TimelineRenderer m_renderer;
	TimelineInfo m_info = new TimelineInfo();
	List<BRAROTOR.T_4B84CB26> m_sceneObjects = new List<BRAROTOR.T_4B84CB26>();
	List<BRAROTOR.T_4B84CB26> m_evaluateBuffer = new List<BRAROTOR.T_4B84CB26>();
	Action<TimelineInfo> m_onPlayModeChanged;
	Action<TimelineInfo> m_onTimeChanged;
	Action<TimelineInfo> m_onPostTimeChange;
	bool m_loop;
	bool m_stopQueued;

	/// <summary>
	/// A time the timeline jumps to after the current frame's late update; negative when none.
	/// </summary>
	public float m_changeTimeAfterSet = -1f;

	public bool IsForActiveCameraBehavior { get; set; }

	public T_156BDACC(TimelineRenderer renderer)
	{
		m_renderer = renderer;
		m_info.m_timeline = this;
	}

	public TimelineInfo CurrentTimelineInfo { get { return m_info; } }
	public float CurrentTime { get { return m_info.CurrentTime; } }
	public float PreviousTime { get { return m_info.PreviousTime; } }
	public float TimeDelta { get { return m_info.CurrentTime - m_info.PreviousTime; } }
	public bool CurrentEqualsPrevious() { return m_info.CurrentTime == m_info.PreviousTime; }
	public TimelineGamePlayState PlayState { get { return m_info.PlayState; } }
	public ALRALIA.T_58A5E6E2 OwningSequence { get { return m_info.OwningSeq; } }

	public bool IsMainTimeline()
	{
		return ReferenceEquals(T_14474339.GetTimeline(null), this);
	}

	public void AddSceneObject(BRAROTOR.T_4B84CB26 sceneObject)
	{
		if (!m_sceneObjects.Contains(sceneObject))
			m_sceneObjects.Add(sceneObject);
	}

	public void RemoveSceneObject(BRAROTOR.T_4B84CB26 sceneObject)
	{
		m_sceneObjects.Remove(sceneObject);
	}

	public void RegisterForPlayModeChange(Action<TimelineInfo> callback)
	{
		m_onPlayModeChanged -= callback;
		m_onPlayModeChanged += callback;
	}

	/// <summary>
	/// The callbacks are told each time the timeline is set, with its scene objects (either may be
	/// null).
	/// </summary>
	public void RegisterForTimeChange(Action<TimelineInfo> timeChanged, Action<TimelineInfo> postTimeChange)
	{
		UnregisterForTimeChange(timeChanged, postTimeChange);
		m_onTimeChanged += timeChanged;
		m_onPostTimeChange += postTimeChange;
	}

	public void UnregisterForTimeChange(Action<TimelineInfo> timeChanged, Action<TimelineInfo> postTimeChange)
	{
		m_onTimeChanged -= timeChanged;
		m_onPostTimeChange -= postTimeChange;
	}

	/// <summary>
	/// Scrubbed (set by hand) while not playing; while playing, continuous in the game's continuous
	/// play mode, else one sequence.
	/// </summary>
	public TimelineMode CurrentPlayMode
	{
		get
		{
			if (!m_info.IsPlaying())
				return TimelineMode.kScrub;
			return GameManager.Instance != null && GameManager.Instance.m_graphManager != null && GameManager.Instance.m_graphManager.m_continuousPlayMode ? TimelineMode.kPlayContinuous : TimelineMode.kPlaySingle;
		}
	}

	public void ClearCallbacks()
	{
		m_onPlayModeChanged = null;
	}

	public void SetPreviousTime(float time)
	{
		m_info.PreviousTime = time;
	}

	/// <summary>
	/// Moves the clock to the time and evaluates every enabled object at it.
	/// </summary>
	public void SetTime(float time)
	{
		m_info.PreviousTime = m_info.CurrentTime;
		m_info.CurrentTime = time;
		Evaluate();
	}

	void Evaluate()
	{
		// Objects may enable or disable others while they are told, so a copy is walked.
		m_evaluateBuffer.Clear();
		m_evaluateBuffer.AddRange(m_sceneObjects);
		for (int i = 0; i < m_evaluateBuffer.Count; i++)
			m_evaluateBuffer[i].TimeChanged(m_info);
		if (m_onTimeChanged != null)
			m_onTimeChanged(m_info);
		for (int i = 0; i < m_evaluateBuffer.Count; i++)
			m_evaluateBuffer[i].PostTimeChange(m_info);
		if (m_onPostTimeChange != null)
			m_onPostTimeChange(m_info);
		m_evaluateBuffer.Clear();
	}

	void SetPlayState(TimelineGamePlayState playState)
	{
		if (m_info.PlayState == playState)
			return;
		m_info.PlayState = playState;
		if (m_onPlayModeChanged != null)
			m_onPlayModeChanged(m_info);
	}

	/// <summary>
	/// Sets the play state and the time. A sequence timeline that is not looping finishes at its
	/// sequence's end time (a looping one goes back to the start time), and any timeline finishes when
	/// stopped or after QueueStop. Returns whether it finished.
	/// </summary>
	public bool UpdateSceneTime(float time, TimelineGamePlayState playState)
	{
		SetPlayState(playState);
		bool finished = m_stopQueued || playState == TimelineGamePlayState.Stop;
		ALRALIA.T_58A5E6E2 sequence = OwningSequence;
		if (sequence != null && sequence.sequenceEndTime > 0f && time >= sequence.sequenceEndTime)
		{
			if (m_loop)
				time = sequence.sequenceStartTime;
			else
				finished = true;
		}
		SetTime(time);
		m_stopQueued = false;
		return finished;
	}

	/// <summary>
	/// One frame: a playing timeline advances by the frame's time.
	/// </summary>
	public void Update()
	{
		if (m_info.IsPlaying())
			SetTime(m_info.CurrentTime + UnityEngine.Time.deltaTime);
	}

	public void LateUpdate()
	{
	}

	/// <summary>
	/// Applies the pending jump set in m_changeTimeAfterSet, if any. A full evaluation (asked for
	/// through T_4B84CB26.s_forceFullEvaluateNext) plays the timeline from before its start up to
	/// the new time, so every event up to there starts again.
	/// </summary>
	public void CheckChangeTimeAfterSet()
	{
		if (m_changeTimeAfterSet < 0f)
			return;
		float time = m_changeTimeAfterSet;
		m_changeTimeAfterSet = -1f;
		if (BRAROTOR.T_4B84CB26.s_forceFullEvaluateNext)
		{
			BRAROTOR.T_4B84CB26.s_forceFullEvaluateNext = false;
			m_info.CurrentTime = -1f;
		}
		SetTime(time);
	}

	/// <summary>
	/// Starts playing the sequence from the time: the sequence and the objects of its events are
	/// enabled on this timeline.
	/// </summary>
	public void StartTimeline(ALRALIA.T_58A5E6E2 sequence, TimelineGamePlayState playState, bool loop, float startTime)
	{
		ResetInfo();
		m_info.OwningSeq = sequence;
		m_info.PlayState = playState;
		m_loop = loop;
		m_info.PreviousTime = startTime;
		m_info.CurrentTime = startTime;
		if (sequence != null)
			sequence.SetEnableForTimelineObjects(this, true);
	}

	public void QueueStop()
	{
		m_stopQueued = true;
	}

	/// <summary>
	/// Ends the timeline: the objects it played are disabled on it and it forgets its sequence.
	/// </summary>
	public void OnEndTimeline()
	{
		m_evaluateBuffer.Clear();
		m_evaluateBuffer.AddRange(m_sceneObjects);
		for (int i = 0; i < m_evaluateBuffer.Count; i++)
			m_evaluateBuffer[i].Enable(false, this);
		m_evaluateBuffer.Clear();
		ResetInfo();
	}

	public void ResetInfo()
	{
		m_sceneObjects.Clear();
		m_info.OwningSeq = null;
		m_info.CurrentTime = 0f;
		m_info.PreviousTime = 0f;
		m_info.PlayState = TimelineGamePlayState.Play;
		m_loop = false;
		m_stopQueued = false;
		m_changeTimeAfterSet = -1f;
		IsForActiveCameraBehavior = false;
	}
}
