/*
 * Sways this object along its local x axis as a sine of time at m_speed around its starting
 * position. At random intervals a new amplitude is picked from m_posMinMax. Both the motion and
 * the countdown stop while the game is paused.
 */
using UnityEngine;

public class T_A542A70E : MonoBehaviour {

	public Vector2 m_posMinMax;
	public Vector2 m_flickerDelayMinMax;
	public float m_speed;

	private float m_delay = 0.0f;
	private float m_pos = 0.0f;
	private Vector3 m_startPos = Vector3.zero;

	// Use this for initialization
	void Start () {
	
		m_delay = Random.Range( m_flickerDelayMinMax.x, m_flickerDelayMinMax.y);

		m_startPos = transform.localPosition;
	}
	
	// Update is called once per frame
	void Update () {		
		if ( TheGame.Instance == null || TheGame.Instance.Paused == false)
		{
			Vector3 delta = Vector3.zero;
			// Changing the amplitude scales the current offset at once, so the object can jump
			// when m_pos changes.
			delta.x = Mathf.Sin ( Time.time * m_speed) * m_pos;
			transform.localPosition = m_startPos + delta;

			m_delay -= Time.deltaTime;
	
			if ( m_delay <= 0)
			{
				m_delay = Random.Range( m_flickerDelayMinMax.x, m_flickerDelayMinMax.y);
				m_pos = Random.Range( m_posMinMax.x, m_posMinMax.y);
			}
		}
	}
}
