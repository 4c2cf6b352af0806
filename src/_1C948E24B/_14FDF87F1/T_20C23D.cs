/*
 * Holds a timeline sequence in place until the player backs out, an optional time limit runs out,
 * or the loop count is used up. OnEnter resets the node's state, starts the max timer if one is
 * set, and enables the dialog events. Update runs each frame and drives two timers: the max timer
 * and a camera fade that the back input starts. When either timer elapses it sets m_isReadyToExit,
 * which makes ShouldExit true. Loop either rewinds the sequence or ends the node once the count
 * reaches zero.
 */
using System.Collections.Generic;

namespace _1C948E24B._14FDF87F1
{
	/// <summary>
	/// Timeline Node: Wait until player presses B
	/// </summary>
	public class T_20C23D : ALRALIA._14FDF87F1.T_F45060BF
	{
		/// <summary>
		/// How many times to loop before advancing the Timeline
		/// </summary>
		public int numLoops
		{
			get;
			set;
		}
		/// <summary>
		/// Set when either timer elapses; ShouldExit reads it together with the base check.
		/// </summary>
		public bool m_isReadyToExit;
		/// <summary>
		/// Copied from numLoops on entry and counted down by Loop.
		/// </summary>
		private int m_loopsRemaining;
		/// <summary>
		/// How long to fade the camera out after the player leaves
		/// </summary>
		public float fadeTime
		{
			get;
			set;
		}
		/// <summary>
		/// How to long to display the HUD message and wait before advancing automatically
		/// </summary>
		public float maxTime
		{
			get;
			set;
		}
		private string m_zenVerb = "Leave";
		/// <summary>
		/// Verb shown in the HUD prompt for leaving
		/// </summary>
		public string zenVerb
		{
			// When localization is on, the stored verb is used as a lookup key; otherwise it is
			// returned as stored.
			get
			{
				if( T_A7F32A9D.s_useLocalization )
				{
					return T_A7F32A9D.Get( this.m_zenVerb );
				}

				return this.m_zenVerb;
			}
			set
			{
				this.m_zenVerb = value;
			}
		}
		private T_3A129DE7 m_maxTimer = new T_3A129DE7();
		#region Instance methods

		protected override bool OnEnter()
		{
			this.m_isReadyToExit = false;
			this.m_loopsRemaining = this.numLoops;

			// If maxTime is zero or less, the timer stays reset and Update never checks it, so the
			// node waits only for the back input or the loop count.
			if( this.maxTime > 0.0f )
			{
				this.m_maxTimer.Init( this.maxTime );
				this.m_maxTimer.Restart();
			}
			else
			{
				this.m_maxTimer.Reset();
			}

			// The dialog events stay enabled while the node is active; Loop turns them off when it
			// rewinds.
			this.SetDialog( true );

			// In jukebox mode no prompt is shown, and Update also ignores the back input.
			if( !T_A6E913D1.Instance.m_gameModeManager.zenJukeboxMode )
			{
				this.ShowBackPrompt();
			}

			return base.OnEnter();
		}


		public override bool ShouldExit()
		{
			return base.ShouldExit() || this.m_isReadyToExit;
		}

		T_3A129DE7 m_fadeTimer = new T_3A129DE7();

		public override void Update()
		{
			base.Update();

			if( this.m_maxTimer.Running )
			{
				// The max timer does not advance while the game is paused, so a pause lengthens
				// the wait; the elapsed check still runs.
				if( !T_A6E913D1.Instance.Paused )
				{
					this.m_maxTimer.Update( UnityEngine.Time.deltaTime );
				}

				if( this.m_maxTimer.IsElapsed )
				{
					this.m_maxTimer.Reset();
					this.m_isReadyToExit = true;
					// Returning here skips input and fade handling on the frame the time limit is
					// reached.
					return;
				}
			}

			if( !T_A6E913D1.Instance.m_gameModeManager.zenJukeboxMode )
			{
				// Pressing back starts a fade from zero over fadeTime; the node exits when the
				// fade finishes, not at the moment of the press.
				if( !T_A6E913D1.Instance.Paused && T_A6E913D1.Instance.m_inputManager.GetInputState( eGameInput.kZenMomentBack, true, true, true ) == eInputState.kDown )
				{
					ALRALIA.T_35BF8C49 camera = T_EBF865AC.s_instance.camMgr.GetActiveCamera();
					camera.m_camTransOverride.fadeValue = 0.0f;
					camera.m_camTransOverride.fadeColor = new UnityEngine.Color32( 0, 0, 0, 1 );
					this.m_fadeTimer.Init( this.fadeTime );
					this.m_fadeTimer.Start();
				}
				else if( T_A6E913D1.Instance.m_inputManager.GetInputState( eGameInput.kAny, true, true, true ) == eInputState.kDown ||
						 T_A6E913D1.Instance.m_inputManager.GetAxis( eGameInput.kZenAxisTriggers ) != 0.0f )
				{
					// Any other press, or any movement of the triggers, shows the prompt again or
					// refreshes it while the player is active.
					this.ShowBackPrompt();
				}
			}

			if( this.m_fadeTimer.Running )
			{
				// The fade timer advances even while paused; Percent is clamped, so overshoot on
				// the last frame still writes at most 1.
				this.m_fadeTimer.Update( UnityEngine.Time.deltaTime );
				ALRALIA.T_35BF8C49 camera = T_EBF865AC.s_instance.camMgr.GetActiveCamera();
				camera.m_camTransOverride.fadeValue = UnityEngine.Mathf.Clamp01( this.m_fadeTimer.Percent );
				camera.m_usedCameraTransOverrideThisFrame = true;

				if( this.m_fadeTimer.IsElapsed )
				{
					this.m_fadeTimer.Reset();
					this.m_isReadyToExit = true;
				}
			}
		}


		private void ShowBackPrompt()
		{
			// If no message is showing, a new five-second message starts; otherwise only the
			// current message's text is replaced, so repeated calls do not stack messages. A
			// controller that is neither an Xbox nor a PlayStation type gets no prompt.
			if( !T_859A152B.InformMessageRunning() )
			{
				if( T_408CFC35.CurrentScheme == UICamera.ControlScheme.Controller &&
					( T_A6E913D1.Instance.m_inputManager.GetControlType() == eControlType.kXbox360 ||
					  T_A6E913D1.Instance.m_inputManager.GetControlType() == eControlType.kXboxOne ) )
				{
					T_859A152B.ShowInformMessage( "[XAR] " + this.zenVerb, 5.0f, this, eGameInput.kZenMomentBack, null );

				}
				else if( T_408CFC35.CurrentScheme == UICamera.ControlScheme.Controller &&
						 ( T_A6E913D1.Instance.m_inputManager.GetControlType() == eControlType.kPS3 ||
						   T_A6E913D1.Instance.m_inputManager.GetControlType() == eControlType.kPS4 ) )
				{
					T_859A152B.ShowInformMessage( "[PAR] " + this.zenVerb, 5.0f, this, eGameInput.kZenMomentBack, null );

				}
				else if( T_408CFC35.CurrentScheme == UICamera.ControlScheme.Mouse )
				{
					T_859A152B.ShowInformMessage( "[SPACE] " + this.zenVerb, 5.0f, this, eGameInput.kZenMomentBack, null );
				}
			}
			else
			{
				if( T_408CFC35.CurrentScheme == UICamera.ControlScheme.Controller &&
					( T_A6E913D1.Instance.m_inputManager.GetControlType() == eControlType.kXbox360 ||
					  T_A6E913D1.Instance.m_inputManager.GetControlType() == eControlType.kXboxOne ) )
				{
					T_859A152B.UpdateInformMessage( "[XAR] " + this.zenVerb );

				}
				else if( T_408CFC35.CurrentScheme == UICamera.ControlScheme.Controller &&
						 ( T_A6E913D1.Instance.m_inputManager.GetControlType() == eControlType.kPS3 ||
						   T_A6E913D1.Instance.m_inputManager.GetControlType() == eControlType.kPS4 ) )
				{
					T_859A152B.UpdateInformMessage( "[PAR] " + this.zenVerb );

				}
				else if( T_408CFC35.CurrentScheme == UICamera.ControlScheme.Mouse )
				{
					T_859A152B.UpdateInformMessage( "[SPACE] " + this.zenVerb );
				}
			}
		}


		public void Loop()
		{
			// With numLoops at 2, the first call drops the count to 1 and rewinds; the second
			// drops it to 0 and ends the node. A count of 0 never enters this branch, so every
			// call rewinds.
			if( this.m_loopsRemaining != 0 )
			{
				this.m_loopsRemaining--;

				if( this.m_loopsRemaining == 0 )
				{
					// If the graph manager cannot leave the current node, the timeline is stopped
					// at its current time instead.
					if( !T_A6E913D1.Instance.m_graphManager.ExitCurrentNode() )
					{
						T_14474339.GetTimeline( this.sequence ).UpdateSceneTime(
							T_14474339.GetTimeline( this.sequence ).CurrentTime,
							TimelineGamePlayState.Stop );
					}

					return;
				}
			}

			// Sets the timeline to jump back to the sequence start and turns the dialog events off
			// until the next OnEnter.
			T_14474339.GetTimeline( this.sequence ).m_changeTimeAfterSet = this.sequence.sequenceStartTime;
			this.SetDialog( false );
		}


		public void SetDialog( bool enabled )
		{
			if( this.sequence != null )
			{
				// First gathers the event lists of scene objects of type T_FD77464D, then toggles
				// only the events of type T_D04D04C8 among them; a null sequence does nothing.
				var enumerator = this.sequence.timelineEventsPerSceneObject.GetEnumerator();
				List<BRAROTOR.TimelineEvent> events = new List<BRAROTOR.TimelineEvent>();

				try
				{
					while( enumerator.MoveNext() )
					{
						if( enumerator.Current.Key is ALRALIA.T_FD77464D )
						{
							events.AddRange( enumerator.Current.Value );
						}
					}
				}
				finally
				{
					enumerator.Dispose();
				}

				for( int i = 0; i < events.Count; ++i )
				{
					if( events[i] is ALRALIA.T_D04D04C8 )
					{
						events[i].enabled = enabled;
					}
				}
			}
		}
		#endregion
	}
}
