/*
 * Flickers a group of lights. At random intervals it picks a new intensity in m_intensityMinMax
 * and, when any colours are given, a random colour, and sets them on every light at once. The
 * countdown stops while the game is paused.
 */
using UnityEngine;

public class T_451E90E : MonoBehaviour {

	public Vector2 m_intensityMinMax;
	public Vector2 m_flickerDelayMinMax;
	public Light[] m_lights;
	public Color[] m_colors;
	public float m_speed;

	private float m_delay = 0.0f;
	private float m_targetIntensity = 0.0f;

	// Use this for initialization
	void Start () {
	
		m_delay = Random.Range( m_flickerDelayMinMax.x, m_flickerDelayMinMax.y);
	}
	
	// Update is called once per frame
	void Update () {
		if ( TheGame.Instance == null || TheGame.Instance.Paused == false)
		{
			m_delay -= Time.deltaTime;
		}
	
		if ( m_delay <= 0)
		{
			m_delay = Random.Range( m_flickerDelayMinMax.x, m_flickerDelayMinMax.y);
			m_targetIntensity = Random.Range( m_intensityMinMax.x, m_intensityMinMax.y);

			bool hasColors = false;
			Color col = Color.white;
			if ( m_colors.Length > 0)
			{
				hasColors = true;
				// Random.Range with integers excludes the upper bound, so any colour index can be
				// chosen.
				col = m_colors[ Random.Range(0,m_colors.Length)];
			}

			for ( int i=0; i< m_lights.Length; i++)
			{
				if( m_lights[i] != null)
				{
					m_lights[i].intensity = m_targetIntensity;
					if ( hasColors)
					{
						m_lights[i].color = col;
					}
				}
			}
		}
	}
}
