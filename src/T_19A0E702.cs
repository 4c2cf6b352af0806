/*
 * Moves this object at a constant m_speed along the chain of m_checkPoints, one segment at a time.
 * m_currentIndex selects the segment, m_loopTime is the time needed to cross it, and
 * m_currentLoopTime is the time spent on it so far. After the last segment it wraps to the first
 * one and waits a random m_loopDelayRange delay before moving again.
 */
using UnityEngine;

public class T_19A0E702 : MonoBehaviour {
	
	public Transform[] m_checkPoints;
	public bool m_randomStart = false;
	public float m_speed;

	[Tooltip ("Min and max time to wait before starting a new loop. Set both values to 0 to prevent any delay")]
	public Vector2 m_loopDelayRange = Vector2.zero;

	private float m_delay = 0.0f;

	private int m_currentIndex = 0;
	private Vector3 m_loc = Vector3.zero;
	private float m_currentTime = 0.0f;
	private float m_loopTime = 0.0f;
	private float m_currentLoopTime = 0.0f;

	// Use this for initialization
	void Start () {
	
		if ( m_randomStart)
		{
			m_currentIndex = 0;
			if ( m_checkPoints.Length > 2)
			{
				// Random.Range with integers excludes the upper bound, so the index falls in
				// 0..Length-2 and index+1 is always a valid checkpoint. For example, 4 checkpoints
				// give segment 0, 1 or 2.
				m_currentIndex = Random.Range( 0, m_checkPoints.Length -1); // -1 to account for last index check
			}
			float perc = Random.Range( 0.0f, 1.0f);
			m_loc = Vector3.Lerp( m_checkPoints[ m_currentIndex].position, m_checkPoints[ m_currentIndex+1].position, perc);

			CalculateLoopTime();

			// Starting part-way along the segment keeps the timer in step with m_loc. For example,
			// perc 0.25 on a 2 second segment starts the timer at 0.5.
			m_currentLoopTime = m_loopTime * perc;
		}
		else
		{
			m_currentIndex = 0;
			m_loc = m_checkPoints[0].position;

			CalculateLoopTime();

			m_currentLoopTime = 0.0f;
		}
	
	}

	void CalculateLoopTime()
	{
		Vector3 delta = m_checkPoints[ m_currentIndex+1].position - m_checkPoints[ m_currentIndex].position;
		float dist = delta.magnitude;
		// This is the time to cross the current segment. For example, 10 units at speed 5 gives 2
		// seconds.
		m_loopTime = dist / m_speed;
	}
	
	// Update is called once per frame
	void Update () {
	
		if ( m_delay > 0.0f)
		{
			m_delay -= Time.deltaTime;
			return;
		}

		m_currentLoopTime += Time.deltaTime;
		if ( m_currentLoopTime > m_loopTime)
		{
			// The overshoot carries into the next segment, so no time is lost at a segment
			// boundary.
			m_currentLoopTime = m_currentLoopTime - m_loopTime;

			m_currentIndex ++;
			// Taking the index modulo Length-1 keeps it a segment start. With 4 checkpoints it
			// cycles 0,1,2,0, so the object jumps from the last point back to the first.
			m_currentIndex %= m_checkPoints.Length-1;

			CalculateLoopTime();

			if ( m_currentIndex == 0)
			{
				m_delay = Random.Range( m_loopDelayRange.x, m_loopDelayRange.y);
			}
		}

		float perc = m_currentLoopTime / m_loopTime;
		m_loc = Vector3.Lerp( m_checkPoints[ m_currentIndex].position, m_checkPoints[ m_currentIndex+1].position, perc);

		transform.position = m_loc;
	}
}
