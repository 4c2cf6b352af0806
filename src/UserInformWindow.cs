/// <summary>
/// Shows one on-screen message whose text, timer, graph node, dismiss input and dismiss callback
/// are kept in static fields. Static callers such as ShowInformMessage set that state and open the
/// window, and the open instance reads it each frame. Update closes the message when the current
/// graph node differs from the stored one, when the timer elapses, or when the dismiss input goes
/// down, which first invokes the callback. Each of these calls ResetTween(true), which clears the
/// state and hooks CloseWindow onto the tween's finish.
/// </summary>
public class UserInformWindow : UI_Wnd {
	public UILabel          m_displayLabel;		///< @Sync: Client
	public TweenResetter    m_tweenResetter;	///< @Sync: Client
	
	public override void OnOpen()
	{
		base.OnOpen ();
		ResetTween( false );
	}
	
	public override void ResetWindow()
	{
		base.ResetWindow ();
		
		UserInformWindow userInformWindow = BH_GUIManager.Singleton.GetWindow<UserInformWindow>( "UserInformWindow" );
		if ( userInformWindow != null )
		{
			// Works on the instance found by name, not on this object.
			userInformWindow.ResetTween( true );
			userInformWindow.CloseWindow();
		}
	}

	/// Reset Tween
	protected void ResetTween(bool reset)
	{
		m_displayLabel.text = s_message;
		m_tweenResetter.m_playForward = !reset;

		if ( reset )
		{
			s_timer.Reset();
			s_graphNode		= null;
			s_dismissInput	= eGameInput.kNone;
			s_onDismiss		= null;
			
			///@ Window 닫는다.
			EventDelegate.Add( m_tweenResetter.m_tween.onFinished, new EventDelegate.Callback( CloseWindow ), true );
		}
		else if ( !reset)
		{
			// Removes a CloseWindow hook left by an earlier reset, so a window reopened while it
			// was closing stays open.
			m_tweenResetter.m_tween.onFinished.Clear();
		}

		m_tweenResetter.ResetTweenIfChangingEnabled( true );
	}
	
	#region properties
	
	private static string	   s_message		= string.Empty;  
	private static InformTimer s_timer			= new InformTimer();
	private static BDENode     s_graphNode		= null;
	private static eGameInput  s_dismissInput	= eGameInput.kNone;
	private static System.Action s_onDismiss	= null;
	
	#endregion
	
    private void Update()
    {
		m_displayLabel.text = s_message;
		
        //@ 같은 GameNode 가 아니라면 지운다.
        if( s_graphNode != null && GameInfo.Instance.m_graphManager.CurrentGraphNode != s_graphNode)
        {
			ResetTween( true );
			return;
        }
		
		// A zero duration leaves the timer stopped, so only a graph node change or the dismiss
		// input removes the message.
		if ( BH_GUIManager.Singleton.IsWindowOpen( this ) )
		{
			if( s_timer.Running )
			{
				s_timer.Update( UnityEngine.Time.deltaTime );
				
				if ( s_timer.IsElapsed )
				{
					ResetTween( true );
					return;
				}
			}
			
			if ( GameInfo.Instance.m_inputManager.GetInputState ( s_dismissInput, true, true, true ) == eInputState.kDown )
			{
				if ( s_onDismiss != null )
				{
					s_onDismiss();
				}

				ResetTween( true );
				return;
			}
		}
	}
	
	public override void CloseWindow()
	{
		// An empty message is how InformMessageRunning and the next StartInformMessage tell that
		// nothing is showing.
		s_message = string.Empty;
		base.CloseWindow();
	}
	
	/// duration = 0f, 무한히 나온다.
	public static bool ShowInformMessage(string message, float duration, BDENode graphNode = null, eGameInput dismissInput = eGameInput.kNone, System.Action onDismiss = null )
	{
		return StartInformMessage( message, duration, graphNode, dismissInput, onDismiss );
	}

	/// InformTimer Start
	/// <returns>informmessage 가 현재 들어가 있지 않았다면 true 반환</returns>
	private static bool StartInformMessage(string message, float duration = 0f, BDENode graphNode = null, eGameInput dismissInput = eGameInput.kNone, System.Action onDismiss = null )
	{
		// A positive duration starts the countdown; for example, 3f closes the message after three
		// seconds of frame time.
		if( duration > 0f )
		{
			s_timer.Init( duration );
			s_timer.Restart();
		}
		else
		{
			s_timer.Reset();
		}

		s_graphNode		= graphNode;
		s_dismissInput	= dismissInput;
		// The return value is true only if no message was showing before this call.
		string previousMessage	= s_message;
		s_message		= message;
		s_onDismiss		= onDismiss;

		BH_GUIManager.Singleton.OpenWindow( "UserInformWindow", false );

		// informmessage 가 현재 들어가 있지 않았다면.
		return string.IsNullOrEmpty( previousMessage );
	}

	public static void Clear()
	{
		s_graphNode  = null;
		UserInformWindow userInformWindow = BH_GUIManager.Singleton.GetWindow<UserInformWindow>( "UserInformWindow" );
		if ( userInformWindow != null )
		{
			userInformWindow.ResetWindow();
		}
	}

	public static void UpdateInformMessage(string message)
	{
		if ( BH_GUIManager.Singleton.IsWindowOpen ( "UserInformWindow" ) )
		{
			s_message		= message;
			
			///@ reset
			if ( s_timer.Running )
			{
				// Gives updated text the full duration again, while a message with no timer stays
				// without one.
				s_timer.Restart();
			}
		}
	}
	
	public static bool InformMessageRunning()
	{
		return !string.IsNullOrEmpty( s_message );
	}
}
