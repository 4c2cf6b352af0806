/*
 * Plays voice clips as timed actions and drives timeline modes and choice data around them.
 * T_3CA13950 starts a clip through T_E8819104 on Trigger and reports completion once that voice
 * stops. Subclasses only pick the cue sheet: T_7203ACD9 chooses it from the enclosing group or the
 * clip name, and T_BDDE6CE0 always uses "Dialogue" while feeding elapsed time to a target.
 * T_58A5E6E2 scans its scene project after load to work out sequence start, end, loop and length
 * times, and enables the owners of its events. T_5B75ACD9 carries the data for one choice and
 * hands its condition the same owning project.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace ALRALIA
{
	/// <summary>
	/// m_cue and m_soundId together identify the playing voice and are always passed as a pair to
	/// T_E8819104, so they must be updated together.
	/// </summary>
	public abstract class T_3CA13950 : T_1E7C15EA
	{
		protected T_E8819104.PlayBackToken m_cue;            // cue id
		protected uint m_soundId;  // sound uid

		[BRAROTOR.PropertyTagA] public T_8074424F voClip { get; set; }        // clip reference
		[BRAROTOR.PropertyTagA] public BRAROTOR.T_4B84CB26 OwnerObject { get; set; }

		protected T_3CA13950() { }

		protected abstract string GetCueSheet();

        /// <summary>
        /// Returns false while paused or while the voice is still playing. A null m_cue counts as
        /// complete, so an action that never started a cue finishes at once.
        /// </summary>
        public override bool IsComplete()
		{
			if (paused)
			{
				return false;
			}
			
			// check to see if the voice is still playing
			if (m_cue != null)
			{
				if(!T_F95A4243.isDonePlaying(m_cue.GetVoice(m_soundId)))
                {
                    return false;
                }
                
                // Releases the token the first time playback is seen to have ended, passing the
                // field by reference to FreeToken.
                T_E8819104.FreeToken(ref m_cue, m_soundId);
			}
			
			return true;
		}

		/// <summary>
		/// Pausing releases the voice instead of holding it, and moves the subtitle window on so
		/// the current line does not stay shown; nothing happens without a cue.
		/// </summary>
		public override void Pause()
		{
			if(m_cue != null)
			{
				T_E8819104.FreeToken(ref m_cue, m_soundId);

				T_2F0DA2D9 st = T_E7B3064D.Singleton.GetWindow("SubtitleWindow") as T_2F0DA2D9;

				if(st != null)
				{
					st.NextSubtitle();
				}
			}
		}

		public override void Resume()
		{
			base.Resume();
		}

		/// <summary>
		/// Same release and subtitle step as Pause, then the base stop, which runs even when no cue
		/// was held.
		/// </summary>
		public override void Stop()
		{
			if (m_cue != null)
			{
				T_E8819104.FreeToken(ref m_cue, m_soundId);

				T_2F0DA2D9 st = T_E7B3064D.Singleton.GetWindow("SubtitleWindow") as T_2F0DA2D9;

				if (st != null)
				{
					st.NextSubtitle();
				}
			}

			base.Stop();
		}

		/// <summary>
		/// Stops a running priority ambient unless that ambient is this action's own T_311FD922
		/// root, so a clip inside the ambient does not stop it. Any voice still held is warned
		/// about and freed before a new one starts.
		/// </summary>
		public override bool Trigger()
		{
			// if there is a currently running ambient, then stop it
			T_311FD922 root = GetAncestorOfType<T_311FD922>();
			if (root != null && T_A6E913D1.Instance != null && T_A6E913D1.Instance.m_ambientManager != null
				&& T_A6E913D1.Instance.m_ambientManager.RunningPriorityAmbient)
			{
				if(T_A6E913D1.Instance.m_ambientManager.CurrentPriorityAmbient != root)
                {
                    T_A6E913D1.Instance.m_ambientManager.StopPriorityAmbient();
                }
			}

			if (m_cue != null && m_cue.GetVoice(m_soundId) != null)
			{
				CoreUtils.Logger.WarningMsg("Error in AudioObject.Trigger - audio object is already playing.");
                T_E8819104.FreeToken(ref m_cue, m_soundId);
			}

			return PlayAudio();
		}

		/// <summary>
		/// Returns false only when voClip is null or its nodeName is empty; otherwise it returns
		/// true, whatever PlaySound produced.
		/// </summary>
		protected bool PlayAudio()
		{
			if (voClip != null)
			{
				var param = T_E8819104.CriPlayParams.DefaultPerams();

				param.ClipName = voClip.nodeName;
				param.cueSheet = GetCueSheet();

				if (String.IsNullOrEmpty(param.ClipName))
				{
					CoreUtils.Logger.ErrorMsg("Error in AudioObject.PlayAudio - Audio clip was null.");
					return false;
				}

				// With an owner the sound follows the owner's Instance with spatial blend on;
				// without one it follows nothing and spatial blend is off.
				if (OwnerObject != null)
				{
					param.FollowObject = OwnerObject.Instance;
					param.SpatialBlend = true;
				}
				else
				{
					param.FollowObject = null;
					param.SpatialBlend = false;
				}

                // PlaySound gets the previous id and m_cue by reference and returns the id to use
                // with the cue it sets.
                m_soundId = T_E8819104.Singleton.PlaySound(param, ref m_cue, m_soundId);
				var softClip = voClip as T_82A838F2;
				// Only T_82A838F2 clips with dialog text register the cue with the dialog UI.
				if (m_cue != null && softClip != null && !String.IsNullOrEmpty(softClip.dialogText))
				{
					T_A6E913D1.Instance.m_dawnUI.SetDialog(this, m_cue, m_soundId);
				}
				return true;
			}
			return false;
		}
	}
	
	public abstract class T_5F9933AE : BRAROTOR.HierarchicalDataObject
	{
		protected T_5F9933AE() { }
	}
}

namespace ALRALIA
{
    public class T_7203ACD9 : T_3CA13950
    {
        public T_7203ACD9() { }

        /// <summary>
        /// Clips under a T_76D7E5BB, T_6483A877 or T_BFD9C065 group use "E1PosterVO", whatever
        /// their name.
        /// </summary>
        protected override string GetCueSheet()
        {
            var voGroup = GetAncestorOfBaseType(typeof(T_BA92A050)) as T_BA92A050;
            if(voGroup is T_76D7E5BB || voGroup is T_6483A877 || voGroup is T_BFD9C065)
            {
                return "E1PosterVO";
            }
            
            var softClip = voClip;
            // if it is a monologue - return Monologue, else return Dialogue
            if(softClip != null && softClip.nodeName != null && !softClip.nodeName.EndsWith("_M"))
            {
                return "Dialogue";
            }

            return "Monologue";
        }
    }
}

namespace ALRALIA
{
	public class T_BDDE6CE0 : T_3CA13950
	{
		[BRAROTOR.PropertyTagA] public T_F24F8B5F dialogClip { get; set; }	// clip reference
		[BRAROTOR.PropertyTagA] public T_FD77464D target { get; set; }
        public float strength { get; set; }

		private float m_dialogTime;

		public T_BDDE6CE0() { }

		protected override string GetCueSheet()
		{
			return "Dialogue";
		}

		public override bool Trigger()
		{
			// dialogClip is copied into voClip before base.Trigger so PlayAudio plays it. The
			// target becomes the owner only when none is set, so the sound follows the target.
			voClip = dialogClip;

			if (OwnerObject == null && target != null)
			{
				OwnerObject = target;
			}

			bool ret = base.Trigger();

			// Resets the elapsed time to 0 and passes it to the target straight away, so the
			// target is in step with the audio before the first OnUpdate.
			if (target != null && target.Instance != null)
			{
				m_dialogTime = 0;
				target.HandleDialogObject(this, m_dialogTime);
				target._15CE0B935(m_dialogTime);

				if (m_cue != null && m_cue.GetVoice(m_soundId))
				{
					T_A6E913D1.Instance.m_dawnUI.SetClipSubtitle(dialogClip, m_cue, m_soundId);
				}
			}

			return ret;
		}

		/// <summary>
		/// m_dialogTime adds up the frame deltas since Trigger. For example, three frames of 0.02
		/// pass 0.06 to the target on the third frame.
		/// </summary>
		public override void OnUpdate(float deltaTime)
		{
			base.OnUpdate(deltaTime);
			m_dialogTime += deltaTime;

			if (target != null)
			{
				target.HandleDialogObject(this, m_dialogTime);
				target._15CE0B935(m_dialogTime);
			}
		}

		/// <summary>
		/// Fills the caller's weights array from dialogClip at the given time, passing strength
		/// along; with no clip the array is left untouched.
		/// </summary>
		public void GetVisemeWeights(float time, float[] weights)
		{
            if(dialogClip != null)
            {
                dialogClip.GetVisemeWeights(time, 0, strength, weights);
            }
		}
	}
}

namespace ALRALIA
{
	public class T_58A5E6E2 : BRAROTOR.T_F53DDC15
	{
		protected bool m_isContinuous;
		private List<BRAROTOR.T_4B84CB26> m_sceneObjects = new List<BRAROTOR.T_4B84CB26>();
        public float sequenceMaxTime { get; set; }
        public float sequenceEndTime { get; set; }
        public float sequenceStartTime { get; set; }
        public float sequenceContinuousEndTime { get; set; }
        public float sequenceContinuousLoopTime { get; set; }

        public bool isContinuous { get { return m_isContinuous; } set { return; } }


        /// <summary>
        /// Selecting an enabled mode switches the game to cutscene mode when the game instance
        /// exists.
        /// </summary>
        public override void Selected()
        {
            base.Selected();

            if(Enabled && T_A6E913D1.Instance != null)
            {
                T_A6E913D1.Instance.m_gameModeManager.SetMode(eGameMode.kCutscene);
            }
        }

		public override void PostLoadLate()
		{
			base.PostLoadLate();

            // Max and end start at 0. Continuous end and loop start at -1 and keep that value when
            // no such marker event exists.
            sequenceMaxTime = sequenceEndTime = 0;
            sequenceContinuousEndTime = sequenceContinuousLoopTime = -1;

			int i;
			int j;

			T_8BE82202 ancestorOfType = GetAncestorOfType<T_8BE82202>();
			m_sceneObjects.Clear();
			ancestorOfType.GetChildrenOfTypeRecursively(m_sceneObjects);
			if (m_sceneObjects != null && m_sceneObjects.Count > 0)
			{
				for (i = 0; i < m_sceneObjects.Count; ++i)
				{
					BRAROTOR.T_4B84CB26 sceneObject = m_sceneObjects[i];
					// Timelines are skipped, so only events held by other scene objects count.
					if (sceneObject is BRAROTOR.T_F53DDC15)
					{
						continue;
					}

					List<BRAROTOR.TimelineEvent> timelineEventsForMode = sceneObject.GetTimelineEventsForMode(this);
					if (timelineEventsForMode != null)
					{
						for (j = 0; j < timelineEventsForMode.Count; ++j)
						{
							if (timelineEventsForMode[j].mode == this)
							{
								// Range events stretch the length to their end time and all other
								// events to their start time. For example, a range ending at 12
								// and a marker at 15 give sequenceMaxTime 15.
								BRAROTOR.T_7EEB648C rangeEvent = timelineEventsForMode[j] as BRAROTOR.T_7EEB648C;
								if (rangeEvent != null)
								{
									sequenceMaxTime = Mathf.Max(sequenceMaxTime, rangeEvent.endTime);
								}
								else
								{
                                    sequenceMaxTime = Mathf.Max(this.sequenceMaxTime, timelineEventsForMode[j].activeStartTime);
                                    // Marker types set the start, end, continuous end and loop
                                    // times; if several markers of one type exist, the last one
                                    // visited wins.
                                    if(timelineEventsForMode[j] is T_687B366D)
                                    {
                                        var start = timelineEventsForMode[j] as T_687B366D;
                                        sequenceStartTime = start.activeStartTime;
                                    }
                                        
                                    if (timelineEventsForMode[j] is T_58D8C982)
                                    {
                                        var end = timelineEventsForMode[j] as T_58D8C982;
                                        sequenceEndTime = end.activeStartTime;
                                    }

                                    if (timelineEventsForMode[j] is T_75B4074B)
                                    {
                                        var cend = timelineEventsForMode[j] as T_75B4074B;
                                        sequenceContinuousEndTime = cend.activeStartTime;
                                    }

                                    if (timelineEventsForMode[j] is T_96B348F7)
                                    {
                                        var loop = timelineEventsForMode[j] as T_96B348F7;
                                        sequenceContinuousLoopTime = loop.activeStartTime;
                                    }
                                }
							}
						}
					}
				}
			}

			m_sceneObjects.Clear();

			// With no end marker the sequence ends at sequenceMaxTime; an end marker placed
			// exactly at 0 is treated the same way.
			if (sequenceEndTime == 0)
			{
				sequenceEndTime = sequenceMaxTime;
			}
		}

		public void BeginContinuous()
		{
			m_isContinuous = true;
		}

		public void EndContinuous()
		{
			m_isContinuous = false;
		}

        /// <summary>
        /// Keeps sequenceMaxTime growing as events are added, with the same end-or-start rule as
        /// PostLoadLate; markers added here do not change the start or end times.
        /// </summary>
        public override void EventAdded(BRAROTOR.TimelineEvent timelineEvent)
        {
            base.EventAdded(timelineEvent);

            // hook us up to the proper timepoints
            var ev = timelineEvent as BRAROTOR.T_7EEB648C;
            if (ev != null)
            {
                sequenceMaxTime = Mathf.Max(this.sequenceMaxTime, ev.endTime);
            }
            else
            {
                sequenceMaxTime = Mathf.Max(this.sequenceMaxTime, timelineEvent.activeStartTime);
            }
        }
        
		/// <summary>
		/// s_timelineObjects is static and shared by every instance, so unloading any mode empties
		/// it.
		/// </summary>
		public override void UnloadEarly()
		{
			base.UnloadEarly();
			s_timelineObjects.Clear();
		}

        /// <summary>
        /// Disabling touches only this mode. Enabling also enables, outside the main timeline, each
        /// owner of an event in this mode found among the scene project's non-timeline descendants.
        /// </summary>
        public void SetEnableForTimelineObjects(T_156BDACC context, bool enable)
        {
            Enable(enable, context);
            
            if (!enable)
            {
                return;
            }

            s_timelineObjects.Clear();
            if (!context.IsMainTimeline())
            {
                var sceneProject = GetAncestorOfType<T_8BE82202>();
                m_sceneObjects.Clear();
                sceneProject.GetChildrenOfTypeRecursively(m_sceneObjects);

                if (m_sceneObjects != null && m_sceneObjects.Count > 0)
                {
                    for (int i = 0; i < m_sceneObjects.Count; i++)
                    {
                        BRAROTOR.T_4B84CB26 sceneObject = m_sceneObjects[i];
                        if (sceneObject is BRAROTOR.T_F53DDC15)
                        {
                            continue;
                        }

                        List<BRAROTOR.TimelineEvent> events = sceneObject.GetTimelineEventsForMode(this);
                        if (events != null)
                        {
                            for (int j = 0; j < events.Count; j++)
                            {
                                if (events[j].mode == this)
                                {
                                    BRAROTOR.T_4B84CB26 owner;
                                    // The set check means an owner with several events is enabled
                                    // only once.
                                    if ((owner = (events[j].owner as BRAROTOR.T_4B84CB26)) != null && !s_timelineObjects.Contains(owner))
                                    {
                                        s_timelineObjects.Add(owner);
                                    }
                                }
                            }
                        }
                    }
                }
                
                if (s_timelineObjects.Count > 0)
                {
                    using (HashSet<BRAROTOR.T_4B84CB26>.Enumerator enumerator = s_timelineObjects.GetEnumerator())
                    {
                        while (enumerator.MoveNext())
                        {
                            enumerator.Current.Enable(enable, context);
                        }
                    }
                }
            }
            
            m_sceneObjects.Clear();
        }

		private static HashSet<BRAROTOR.T_4B84CB26> s_timelineObjects = new HashSet<BRAROTOR.T_4B84CB26>();
	}
}

namespace ALRALIA
{
	public class T_5B75ACD9 : BRAROTOR.HierarchicalDataObject
	{
        public enum eChoicePositions : int
        {
            kAuto = 0,
            kLeft = 1,
            kRight = 2,
            kUp = 3,
            kDown = 4,
        }

        public string text { get; set; }
        public string localizationKey { get; set; }
        public bool isMinorChoice { get; set; }
        public bool underlineChoice { get; set; }
        [BRAROTOR.PropertyTagA] public BRAROTOR._165972D5F.T_F21F6473 graphObject { get; set; }
        public eChoicePositions preferredChoice { get; set; }
        public T_D6554573 conditional { get; set; }

        /// <summary>
        /// Uses the owning project's sheet when that project is a T_1C4E8E29, otherwise "global".
        /// </summary>
        public string LocalizationSheet
        {
            get
            {
                if (m_owningProject is BRAROTOR.T_1C4E8E29)
                    return (m_owningProject as BRAROTOR.T_1C4E8E29).localizationSheet;
                else
                    return "global";
            }
        }
        
		public override void PostLoadLate()
        {
            base.PostLoadLate();

            // The conditional gets this choice's project before its own PostLoadLate, so it
            // post-loads against the same project.
            if (conditional != null)
            {
                conditional.m_owningProject = m_owningProject;
                conditional.PostLoadLate();
            }
        }
    }
}
