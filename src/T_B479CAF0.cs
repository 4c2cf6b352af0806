/*
 * Holds one light track as a list of pulses: even entries are start times and odd entries are
 * durations. Update(time) reports whether the time falls inside a pulse.
 */
using UnityEngine;
using System.Collections.Generic;

public class T_B479CAF0
{
	public float m_lastTime = 0;
	
	public int m_currentIndex = 0;
	public float m_currentVal = 0;
	
	public List<float> m_pulses;
	
	private float m_endTime = 0;

	public void Initialize()
	{
		if ( m_pulses.Count > 1)
		{
			// The end of the track is the last pulse's start plus its duration. For example, [1,
			// 0.5, 3, 0.25] ends at 3.25.
			m_endTime = m_pulses[ m_pulses.Count-2] + m_pulses[m_pulses.Count-1];
		}
		
		// An index of -1 means the first pulse hasn't started yet.
		m_currentIndex = -1;
	}
	
	public bool Update( float time)
	{		
		float newVal = m_currentVal;
		if ( time >= m_endTime)
		{
			newVal = 0;
		}
		else
		{
			if ( m_currentIndex == -1)
			{
				if ( time < m_pulses[0])
				{
					return newVal == 1;
				}
				else
				{
					m_currentIndex = 0;
					newVal = 1;
				}
			}
			
			// Moves forward past pulses whose start has gone by. For example, at time 3.1 the
			// index moves from 0 to 2.
			while ( m_currentIndex+2 < m_pulses.Count && time > m_pulses[ m_currentIndex+2])
			{
				m_currentIndex += 2;
			}
			
			if ( time > (m_pulses[ m_currentIndex] + m_pulses[ m_currentIndex + 1]))
			{
				newVal = 0;
			}
			else
			{
				newVal = 1;
			}
		}
		
		if ( newVal != m_currentVal)
		{
			m_currentVal = newVal;
		}
		return m_currentVal == 1;
	}		
}
