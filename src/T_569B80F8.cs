using UnityEngine;

public class T_569B80F8
{
	ProfileUtil m_fps = null;

	public void Start()
	{
		fps_Start();
	}

	void fps_Start()
	{
		m_fps = T_A6E913D1.Instance.gameObject.GetComponent<ProfileUtil>();
		if (m_fps == null)
			m_fps = T_A6E913D1.Instance.gameObject.AddComponent<ProfileUtil>();
		
		m_fps.enabled = false;
	}
	
	public void Update()
	{
		if(T_A6E913D1.Instance.m_inputManager.GetInputState(eGameInput.kDebugDisplay) == eInputState.kDown)
		{
			if(T_E7B3064D.Singleton.IsWindowOpen("DebugWindow"))
			{
				T_E7B3064D.Singleton.CloseWindow("DebugWindow");
				T_A6E913D1.Instance.m_gameModeManager.isDebug = false;
				T_A6E913D1.Instance.m_followCamera.m_isInteractionBlocked = false;
			}
			else
			{
				T_E7B3064D.Singleton.OpenWindow("DebugWindow");
				((T_7D0B406F)T_E7B3064D.Singleton.CurrentWindow).m_closeOnBGClicked = false;
				T_A6E913D1.Instance.m_gameModeManager.isDebug = true;
				T_A6E913D1.Instance.m_followCamera.m_isInteractionBlocked = true;
			}
		}
		
		if(T_A6E913D1.Instance.m_inputManager.GetInputState(eGameInput.kSTDebugDisplay) == eInputState.kDown)
		{
			if(!T_E7B3064D.Singleton.IsWindowOpen("STInfoWindow"))
			{
				T_E7B3064D.Singleton.OpenWindow("STInfoWindow");
			}
			else
			{
				T_E7B3064D.Singleton.CloseWindow("STInfoWindow");
			}
		}
		
		if(T_A6E913D1.Instance.m_inputManager.GetInputState(eGameInput.kToggleFPSDisplay) == eInputState.kDown)
		{
			m_fps.enabled = !m_fps.enabled;
#if UNITY_STANDALONE_WIN
			T_637BA730 fpsShow = Camera.main.GetComponent<T_637BA730>();
			if(fpsShow != null)
				fpsShow.enabled = m_fps.enabled;
#endif
		}
		
		if(T_A6E913D1.Instance.m_buildTarget == T_A6E913D1.eBuildTarget.kStandaloneGame &&
		   T_A6E913D1.Instance.m_inputManager.GetInputState(eGameInput.kSTResetUI) == eInputState.kDown)
		{
			T_A6E913D1.Instance.ResetUI();
		}
		
		if(T_7642E9D5.s_instance.GetKeyDown(KeyCode.Quote))
		{
			T_E7B3064D.Singleton.OpenWindow("PlaybackWindow",true);
		}
		
		if(T_A6E913D1.Instance.m_inputManager.GetInputState(eGameInput.kCyclePlatform) == eInputState.kDown)
		{
			T_A6E913D1.Instance.m_inputManager.Debug_CyclePlatform();
		}
		
		if(T_A6E913D1.Instance.m_inputManager.GetInputState(eGameInput.kToggleUI1) == eInputState.kDown &&
		   T_A6E913D1.Instance.m_inputManager.GetInputState(eGameInput.kToggleUI2) == eInputState.kDown
		   || (T_A6E913D1.Instance.m_inputManager.GetInputState(eGameInput.kToggleUI1) == eInputState.kDown &&
		       T_A6E913D1.Instance.m_inputManager.GetInputState(eGameInput.kToggleUI2) == eInputState.kHeld
		       ||  T_A6E913D1.Instance.m_inputManager.GetInputState(eGameInput.kToggleUI1) == eInputState.kHeld &&
		       T_A6E913D1.Instance.m_inputManager.GetInputState(eGameInput.kToggleUI2) == eInputState.kDown) )
		{
			T_F8FE3E1C.s_hideUI = T_7240AD8F.Singleton.m_root.activeSelf;
			T_F8FE3E1C interact = T_E7B3064D.Singleton.GetWindow<T_F8FE3E1C>("FreeRoamWindow");
			interact.HideInteractUI();
			T_F8FE3E1C.RemoveAllTriggers();
			T_7240AD8F.Singleton.ToggleUI();
		}
	}
}
