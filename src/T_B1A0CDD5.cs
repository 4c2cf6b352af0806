/*
 * Resizes this object at random intervals to a uniform scale picked from m_radiusMinMax. The scale
 * jumps straight to the new value.
 */
using UnityEngine;

public class T_B1A0CDD5 : MonoBehaviour {

	public Vector2 m_radiusMinMax;
	public Vector2 m_flickerDelayMinMax;

	private float m_delay = 0.0f;
	private Vector3 m_scaleTarget = Vector3.zero;

	// Use this for initialization
	void Start () {
	
		m_delay = Random.Range( m_flickerDelayMinMax.x, m_flickerDelayMinMax.y);
	}
	
	// Update is called once per frame
	void Update () {
	
		m_delay -= Time.deltaTime;
	
		if ( m_delay <= 0)
		{
			m_delay = Random.Range( m_flickerDelayMinMax.x, m_flickerDelayMinMax.y);
			float rand = Random.Range( m_radiusMinMax.x, m_radiusMinMax.y);

			// The same random value is used on all three axes.
			m_scaleTarget.x = m_scaleTarget.y = m_scaleTarget.z = rand;

			transform.localScale = m_scaleTarget;
		}
	}
}
