/*
 * Shows or hides a list of GameObjects to match a bool flag. Start applies the initial flag to
 * every listed object, and Update applies it again only on frames where the flag differs from the
 * last value it applied.
 */
using UnityEngine;

public class ActivatableEffect : MonoBehaviour {
	[Tooltip("This is the flag for StoryTeller to key on")]
	public bool m_activated;
	private bool m_lastActivated;
	public GameObject[] m_objectsToActivate;
	public bool Activated
	{
		get { return m_activated; }
		set { m_activated = value; }
	}
	
	void Start () {
		m_lastActivated = m_activated;
		
		if(m_activated)
		{
			for (int i = 0 ; i < m_objectsToActivate.Length ; i++)
			{
				m_objectsToActivate[i].SetActive (true);
			}
		}
		else
		{
			for (int i = 0 ; i < m_objectsToActivate.Length ; i++)
			{
				m_objectsToActivate[i].SetActive (false);
			}
		}
		
		
		
	}
	
	
	void Update () {
		
		if(m_lastActivated == m_activated)
		{
			return;
		}
		
		if(m_activated)
		{
			
			for (int i = 0 ; i < m_objectsToActivate.Length ; i++)
			{
				m_objectsToActivate[i].SetActive (true);
			}
		}
		else
		{
			for (int i = 0 ; i < m_objectsToActivate.Length ; i++)
			{
				m_objectsToActivate[i].SetActive (false);
			}
		}
		// Recording the applied state here stops later frames from calling SetActive again until
		// the flag flips.
		m_lastActivated = m_activated;
		
	}
}
