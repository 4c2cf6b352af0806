/*
 * On each main-timeline tick, picks the latest enabled camera marker and the latest enabled
 * behaviour marker that have started, and starts or ends the behaviour marker's sequence timeline
 * to match. It activates at most one camera per tick. The shared state is the two current-marker
 * fields. TimeChanged sets them, while Enable, ModeChanged and OnGamePlayModeChanged end the
 * behaviour timeline when the graph's mode no longer matches it. Disabling also clears the notes
 * of every note marker found on the timeline.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using BRAROTOR._165972D5F;

namespace ALRALIA
{
	public class T_91B65A8C : BRAROTOR.T_4B84CB26
	{
		/// <summary>
		/// Camera marker chosen on the last scene-mode tick. It is reset on every Enable call, and
		/// it is nulled when the running behaviour marker starts later than the marker.
		/// </summary>
		T_934A6E80 m_current_cam_marker = null;
		/// <summary>
		/// Behaviour marker whose sequence timeline is running. It is set right after that timeline
		/// starts and is cleared only by EndBehTimeline, once the timeline has been ended.
		/// </summary>
		T_B33477CE m_current_beh_marker = null;

		public T_934A6E80 currentCamMarker
		{
			get { return m_current_cam_marker; }
		}

		public T_B33477CE currentBehTimelineMarker
		{
			get { return m_current_beh_marker; }
		}

		public override void PostLoadLate()
		{
			_1DF89EC9C();

			base.PostLoadLate();
		}
		
		public override void PostCreate()
		{
			_1DF89EC9C();
			base.PostCreate();
		}

		/// <summary>
		/// Clearing the camera marker makes the next TimeChanged choose one again. The behaviour
		/// timeline ends only on a mode mismatch, and only when the timeline is null, or when it is
		/// the main timeline and its owning sequence is missing or not continuous.
		/// </summary>
		public override void Enable (bool enable, T_156BDACC timeline = null)
		{
			base.Enable (enable, timeline);

			m_current_cam_marker = null;

			if(m_current_beh_marker != null && T_A6E913D1.Instance.m_graphManager.currentMode != m_current_beh_marker.mode)
			{
				if(timeline == null || timeline.OwningSequence == null || timeline.OwningSequence.isContinuous == false)
				{
					if(timeline == null || timeline.IsMainTimeline() == true)
					{
						EndBehTimeline();
					}
				}
			}

			// Remove all notes
			if(enable == false)
			{
				// When a timeline is given, the events come from its current info through
				// _155823595; otherwise this object's whole timelineEvents list is used.
				// RemoveNote does nothing for notes that are not active.
				List<BRAROTOR.TimelineEvent> timeline_events = null;
				if (timeline != null)
					timeline_events = _155823595(timeline.CurrentTimelineInfo);
				else
					timeline_events = this.timelineEvents;
				
				if(timeline_events != null)
				{
					for (int i = 0; i < timeline_events.Count; i++)
					{
						T_30AB365F note_marker = timeline_events[i] as T_30AB365F;
						if(note_marker != null)
						{
							note_marker.RemoveNote();
						}
					}
				}
			}
			else
			{
				if (timeline != null)
				{
					// OnGamePlayModeChanged is registered on the timeline each time it is enabled.
					timeline.RegisterForPlayModeChange(OnGamePlayModeChanged);
				}
			}
		}

		public override void UnloadEarly()
		{
			base.UnloadEarly ();
		}


		/// <summary>
		/// Example: a behaviour marker at 5s blocks a camera marker at 3s, because the scene has
		/// already switched past it.
		/// </summary>
		bool CheckCanActivate(T_934A6E80 marker)
		{
			if(marker == null)
				return false;
			
			// If we're already active and marking the same time frame, game camera is
			// already activated to that time
			if(m_current_cam_marker == marker && marker.cam == T_EBF865AC.s_instance.camMgr.activeCamera)
				return false;

			// Scene must be allowed to activate
			if(m_current_beh_marker != null && m_current_beh_marker.activeStartTime > marker.activeStartTime)
				return false;

			return true;
		}

		/// <summary>
		/// Keeps the enabled marker with a camera whose activeStartTime is the greatest one not
		/// after CurrentTime. With markers at 1s, 4s and 6s and the time at 5s, the 4s marker is
		/// kept. On equal start times the first one in the list wins, because the test is a strict
		/// less-than.
		/// </summary>
		private T_934A6E80 GetActiveCameraMarker(T_156BDACC.TimelineInfo timelineInfo)
		{
			// Activate the next camera action
			var timelineEvents = _155823595(timelineInfo);
			if (timelineEvents != null)
			{
				T_934A6E80 res_marker = null;
				
				for (int i = 0; i < timelineEvents.Count; i++)
				{
					T_934A6E80 marker = timelineEvents[i] as T_934A6E80;
					if (marker != null && marker.cam != null)
					{
						if (marker.activeStartTime <= timelineInfo.CurrentTime)
						{
							if (res_marker == null)
							{
								if (marker.enabled == true)
									res_marker = marker;
							}
							else if (res_marker.activeStartTime < marker.activeStartTime)
							{
								if (marker.enabled == true)
									res_marker = marker;
							}
						}
					}
				}
				
				// The follow camera's transition settings are written here, on every call, whether
				// or not the marker is later activated.
				if(res_marker is T_FAE28767)
				{
					T_A6E913D1.Instance.m_followCamera.m_cameraStartTransitionTime = (res_marker as T_FAE28767).transitionTime;
					T_A6E913D1.Instance.m_followCamera.m_cameraStartMaxTransitionSpeed = (res_marker as T_FAE28767).transitionMaxSpeed;
					
					// Sets the static T_C3DD66D9.s_forceRelocateNextEnable flag.
					if((res_marker as T_FAE28767).forceRePosition)		 
						T_C3DD66D9.s_forceRelocateNextEnable = true;

				}
				else if (res_marker != null && res_marker.cam.nodeName.Equals("FreeroamCamera"))
				{
					T_A6E913D1.Instance.m_followCamera.m_cameraUseDefaultStartTransition = true;
				}
				return res_marker;
			
			}
			return null;
		}

		/// <summary>
		/// Uses the same latest-started, enabled rule as GetActiveCameraMarker, but for behaviour
		/// markers that have a sequence.
		/// </summary>
		private T_B33477CE GetActiveBehMarker(T_156BDACC.TimelineInfo timelineInfo)
		{
			var timelineEvents = _155823595(timelineInfo);
			if (timelineEvents != null)
			{
				T_B33477CE res_marker = null;
				
				foreach (BRAROTOR.TimelineEvent timelineEvent in timelineEvents)
				{
					T_B33477CE marker = timelineEvent as T_B33477CE;
					if (marker != null && marker.sequence != null)
					{
						if (marker.activeStartTime <= timelineInfo.CurrentTime)
						{
							if (res_marker == null)
							{
								if (marker.enabled == true)
									res_marker = marker;
							}
							else if (res_marker.activeStartTime < marker.activeStartTime)
							{
								if (marker.enabled == true)
									res_marker = marker;
							}
						}
					}
				}

				return res_marker;
			}
			return null;
		}
		
		public override void TimeChanged(T_156BDACC.TimelineInfo timelineInfo)
		{
			base.TimeChanged(timelineInfo);
			
			// We use the main timeline as our sync
			if(timelineInfo.IsMainTimeline() == false)
				return;
			
			T_35BF8C49 cam_wants_to_switch_to = null;
			T_C6D8CC2E.eCameraMode? camMode = T_EBF865AC.s_instance.camMgr.camMode;
			// Camera markers are considered only in scene camera mode; in other modes
			// m_current_cam_marker keeps its previous value.
			if (camMode.GetValueOrDefault() == T_C6D8CC2E.eCameraMode.kScene && camMode != null)
			{
				// Activate the next camera action
				T_934A6E80 new_cam_marker = GetActiveCameraMarker(timelineInfo);
				if (CheckCanActivate(new_cam_marker))
				{
					cam_wants_to_switch_to = new_cam_marker.cam;
					if (T_E8819104.Singleton)
					{
						// The marker's listenerType selects the camera or the character mode of
						// T_E8819104.
						if(new_cam_marker.listenerType == T_934A6E80.ListenerMode.Camera)
							T_E8819104.Singleton.cameraMode = T_E8819104.eCameraMode.Camera;
						else
							T_E8819104.Singleton.cameraMode = T_E8819104.eCameraMode.Character;
					}
				}


				// Only include this cam marker if the scene marker is not switching before we do
				if(m_current_beh_marker != null && new_cam_marker != null && m_current_beh_marker.activeStartTime > new_cam_marker.activeStartTime)
				{
					// Example: the behaviour marker is at 5s and the new camera marker at 3s, so
					// no camera marker is held and the scene's camera governs.
					m_current_cam_marker = null;
				}
				else
				{
					m_current_cam_marker = new_cam_marker;
				}
			}
			
			// Activate the next scene
			T_B33477CE new_scene_marker = GetActiveBehMarker(timelineInfo);

			// If a cam marker starts after the scene marker, let it take over
			if(m_current_cam_marker != null && new_scene_marker != null && m_current_cam_marker.startTime > new_scene_marker.startTime)
			{
				// This compares startTime, not activeStartTime.
				EndBehTimeline();
			}
			else if(new_scene_marker != null && m_current_beh_marker != new_scene_marker)
			{
				// The old sequence timeline is ended before the new one starts, so two behaviour
				// timelines never run at once.
				if(m_current_beh_marker != null)
				{
					// End overlapping timelines immediately
					T_14474339.EndTimelineFor(m_current_beh_marker.sequence, true);
				}


				// The new sequence starts at its own sequenceStartTime.
				T_14474339.StartTimelineFor(new_scene_marker.sequence, new_scene_marker.sequence.sequenceStartTime, true, false, true);

				if(new_scene_marker.cam != null && new_scene_marker.cam != T_EBF865AC.s_instance.camMgr.activeCamera)
				{
					cam_wants_to_switch_to = new_scene_marker.cam;
				}
				
				m_current_beh_marker = new_scene_marker;

			}
			else if(m_current_beh_marker != null)
			{
				// End the behaviour timeline if the main timeline is before its marker
				bool restart_timeline = false;

				// For a non-continuous owning sequence, a main timeline moved back before the
				// marker ends the behaviour timeline.
				if(timelineInfo.OwningSeq == null || timelineInfo.OwningSeq.isContinuous == false)
				{
					if(T_14474339.GetTimeline(null).CurrentTime < m_current_beh_marker.activeStartTime)
					{
						restart_timeline = true;
					}
				}

				if(restart_timeline == true)
				{
					EndBehTimeline();
				}
				else if(timelineInfo.OwningSeq != null && timelineInfo.OwningSeq.isContinuous == true && T_14474339.continuousTimeline.CurrentTime < m_current_beh_marker.activeStartTime)
				{
					// Inside a continuous sequence, the continuous timeline's time is checked
					// instead.
					EndBehTimeline();
				}
				else if(timelineInfo.IsPlaying() == false && m_current_cam_marker == null)
				{
					// While paused, with no camera marker holding the view, the behaviour camera
					// is reapplied and the sub-timeline is scrubbed to match.
					if(m_current_beh_marker.cam != null && m_current_beh_marker.cam != T_EBF865AC.s_instance.camMgr.activeCamera)
					{
						cam_wants_to_switch_to = m_current_beh_marker.cam;
					}

					var sub_timeline = T_14474339.GetTimeline(m_current_beh_marker.sequence);
					
					if(sub_timeline != null && sub_timeline.IsMainTimeline() == false)
					{
						// Example: marker at 10s, main time 12.5s and sequenceStartTime 2 give a
						// sub-timeline time of 4.5.
						float beh_elapsed_time = timelineInfo.CurrentTime - m_current_beh_marker.activeStartTime;
						sub_timeline.SetTime(m_current_beh_marker.sequence.sequenceStartTime + beh_elapsed_time);
					}
				}
			} 

			// Any scene camera queued after a camera marker replaces that marker's camera, since
			// it is assigned later in the method.
			if(cam_wants_to_switch_to != null)
				T_EBF865AC.s_instance.camMgr.ActivateCamera(cam_wants_to_switch_to);
		}


		/// <summary>
		/// Does nothing when no behaviour marker is running.
		/// </summary>
		private void EndBehTimeline()
		{
			if(m_current_beh_marker != null)
			{
				T_14474339.EndTimelineFor(m_current_beh_marker.sequence, true);
				m_current_beh_marker = null;
			}
			
		}

		public override void ModeChanged (eGameMode newMode, eGameMode oldMode)
		{
			base.ModeChanged (newMode, oldMode);

			// Free roam drops the behaviour sequence.
			if(newMode == eGameMode.kFreeRoam)
			{
				EndBehTimeline();
			}
		}

		/// <summary>
		/// The behaviour timeline is kept while a continuous timeline exists.
		/// </summary>
		void OnGamePlayModeChanged(T_156BDACC.TimelineInfo timelineInfo)
		{
			// Restore the current core timelines if we've fallen out of sync
			if(m_current_beh_marker != null && T_A6E913D1.Instance.m_graphManager.currentMode != m_current_beh_marker.mode)
			{
				// We don't modify our core timeline if we're currently inside a continuous core loop
				if(T_14474339.continuousTimeline == null)
				{
					EndBehTimeline();
				}
			}
		}
	}

}
