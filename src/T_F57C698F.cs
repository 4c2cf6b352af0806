/*
 * Scales a single light from the intensity it had in Awake, and is reachable through the static
 * Instance. AdjustIntensity multiplies that base intensity and disables the light when the scale
 * is near zero. A mode-change callback, registered in Awake and unregistered in OnDestroy,
 * restores the base intensity when free roam begins.
 */
using UnityEngine;

public class T_F57C698F : MonoBehaviour
{
	private float m_baseIntensity;    
	
	private static T_F57C698F s_instance;

	public Light lightToAdj;

	public static T_F57C698F Instance
	{
		get
		{
			return s_instance;
		}
	}
	
	private void Awake()
	{
		s_instance = this;
		if ( lightToAdj != null)
		{
			m_baseIntensity = lightToAdj.intensity;
		}
		if(TheGame.Instance != null && TheGame.Instance.m_gameModeManager != null)
			TheGame.Instance.m_gameModeManager.RegisterOnModeChanged(new System.Action<eGameMode, eGameMode>(this.OnModeChanged));
	}
	
	private void OnModeChanged( eGameMode newMode, eGameMode oldMode)
	{
		if (newMode == eGameMode.kFreeRoam && lightToAdj != null)
		{
			lightToAdj.intensity = m_baseIntensity;
		}
	}
	
	public void AdjustIntensity( float scale)
	{
		if (lightToAdj != null)
		{
			// For example, base intensity 2 with scale 0.5 gives 1.
			lightToAdj.intensity = m_baseIntensity * scale;	

			// Scales within 0.001 of zero disable the light; any other scale re-enables it.
			if ( CoreUtils.CompareFloatingPoint.FloatEqual( scale, 0, 0.001f))
			{
				Instance.lightToAdj.enabled = false;
			}
			else if ( Instance.lightToAdj.enabled == false)
			{
				Instance.lightToAdj.enabled = true;
			}
		}
	}

	
	private void OnDestroy()
	{
		if(TheGame.Instance != null && TheGame.Instance.m_gameModeManager != null)		
			TheGame.Instance.m_gameModeManager.UnregisterOnModeChanged(new System.Action<eGameMode, eGameMode>(this.OnModeChanged));
		s_instance = null;
	}
}
