/*
 * When clicked, sends one window command, chosen by m_type, to the WindowManager singleton. The
 * open, reset, close and message commands pass m_parameter as their argument, and the others take
 * none. Any other type does nothing.
 */
using UnityEngine;

public class WindowMessageButton : MonoBehaviour //used for button messages
{
	public string m_parameter;

	public eWindowMessageType m_type;

	public void OnClick(){
		switch (m_type) {
			case eWindowMessageType.kOpenWindow:
				WindowManager.Singleton.OpenWindow( m_parameter );
				break;
			case eWindowMessageType.kResetWindow:
				WindowManager.Singleton.ResetWindow( m_parameter );
				break;
			case eWindowMessageType.kCloseWindow:
				WindowManager.Singleton.CloseWindow( m_parameter );
				break;
			case eWindowMessageType.kCloseLastWindow:
				WindowManager.Singleton.CloseLastWindow();
				break;
			case eWindowMessageType.kCloseAllWindows:
				WindowManager.Singleton.CloseAllWindows();
				break;
			case eWindowMessageType.kOpenPrevWindowSet:
				WindowManager.Singleton.OpenPrevWindowSet();
				break;
			case eWindowMessageType.kMessageOpenWindows:
				WindowManager.Singleton.MessageOpenWindows( m_parameter );
				break;
		}
	}
}
