/*
 * Switches a group of lights on or off together. Repeated calls with the current value do nothing,
 * so each light receives TurnOn or TurnOff only when the state changes. Null entries are skipped.
 */
using UnityEngine;

[ExecuteInEditMode]
public class T_96B990D4 : MonoBehaviour {

	public T_64ABAC5C[] m_lights;
	private bool m_enabled = false;

	public void SetEnabled ( bool enabled)
	{
		if ( enabled == m_enabled)
		{
			return;
		}

		m_enabled = enabled;

		for ( int i = 0; i < m_lights.Length; i++)
		{
			if ( m_lights[i] == null)
			{
				continue;
			}
			
			if ( enabled)
			{
				m_lights[i].TurnOn();
			}
			else
			{
				m_lights[i].TurnOff();
			}
		}
	}
}
