/*
 * Pauses the game with the loading cause while this window is open and resumes it on close. The
 * static flag skips both steps.
 */
using UnityEngine;

public class PauseManager : T_7D0B406F
{
    public static bool s_disallowPausing = false;

	public override void Awake()
	{
		base.Awake();

		// Set after base.Awake so this value wins over anything the base sets.
		m_blockPause = true;
	}

	public override void OnOpen()
	{
		base.OnOpen();

        if (!s_disallowPausing)
        {
		    T_A6E913D1.Instance.PauseGame(true, T_A6E913D1.ePauseCause.kLoading, false);
        }

		if(T_A6E913D1.Instance.m_gameModeManager.CurrentMode != eGameMode.kMainMenu) 
		{
		}
	}

	public void LateUpdate()
	{
		if(T_A6E913D1.Instance.m_gameModeManager.CurrentMode != eGameMode.kLoading && T_A6E913D1.Instance.m_gameModeManager.CurrentMode != eGameMode.kMainMenu) 
		{
		}
	}
	
	public override void _Close()
	{
		base._Close();
        if (!s_disallowPausing)
        {
		    T_A6E913D1.Instance.PauseGame(false, T_A6E913D1.ePauseCause.kNone, false);
        }
    }
}
