/*
 * Makes the object hop between four spots: its starting local position and three fixed offsets
 * from it. Awake records the start through SetPosition, which also picks a random first spot and a
 * random first delay under 0.3 seconds. Update then steps to the next spot, wrapping after index
 * 3, each time the timer elapses, and restarts the timer at 0.3 seconds.
 */
using UnityEngine;

public class T_KeyArtPaintController : MonoBehaviour {
	
	private Vector3[] m_defaultPositions = new Vector3[maxSpots];
	private Timer m_moveTimer = new Timer();
	private int m_curPosition = 0;
	
	private const int maxSpots = 4;
	
	private static Vector3[] m_positionOffsets = new Vector3[]{ Vector3.zero, new Vector3(1f, 0f), new Vector3(6f, -5f), new Vector3(-5f, -5f)};
	private static float m_moveTime = 0.3f;
	
	public void Awake() {
		SetPosition(transform.localPosition); //save the position in Awake() instead of Start() so the default position is grabbed as early as possible.
	}

	// Update is called once per frame
	public void Update () {
		m_moveTimer.Update(Time.deltaTime);
		
		if (m_moveTimer.IsElapsed)
		{
			m_curPosition = (m_curPosition + 1) % maxSpots;
			transform.localPosition = m_defaultPositions[m_curPosition];
			
			
			m_moveTimer.Reset();
			m_moveTimer.Init(m_moveTime);
			m_moveTimer.Start();
		}	
	}
	
	public void SetPosition(Vector3 pPosition) {
		m_defaultPositions[0] = pPosition;
		
		m_defaultPositions[1] = m_defaultPositions[0] + m_positionOffsets[1];
		m_defaultPositions[2] = m_defaultPositions[0] + m_positionOffsets[2];
		m_defaultPositions[3] = m_defaultPositions[0] + m_positionOffsets[3];
		
		
		
		// The int overload of Random.Range excludes its maximum, giving an index from 0 to 3.
		m_curPosition = (int)Random.Range(0,maxSpots);
		transform.localPosition = m_defaultPositions[m_curPosition];
		
		m_moveTimer.Init(Random.Range(0, m_moveTime));
		m_moveTimer.Start();
	}

}
