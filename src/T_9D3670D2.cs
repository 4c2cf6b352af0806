/*
 * Moves the object's local Y linearly from m_startY to m_endY over m_rampTime seconds, then stops.
 */
using UnityEngine;



public class T_9D3670D2 : MonoBehaviour 
{
    public float m_startY;
    public float m_endY;
    public float m_rampTime = 3;
    private float m_rampVal;

	void Start () 
    {
       Vector3 pos = gameObject.transform.localPosition;
       pos.y = m_startY;
       gameObject.transform.localPosition = pos;
	}
	
	void Update () 
    {
        // Once m_rampVal reaches m_rampTime, nothing more changes. A ramp time of zero is never
        // entered, so the object stays at m_startY.
        if (m_rampVal < m_rampTime)
        {
            m_rampVal += Time.deltaTime;
            if (m_rampVal > m_rampTime)
                m_rampVal = m_rampTime;
            // With a ramp time of 3, after 1.5 seconds val is 0.5, which gives the midpoint
            // height.
            float val = m_rampVal / m_rampTime;
            float pos_y = Mathf.Lerp(m_startY,m_endY,val);
            Vector3 pos = gameObject.transform.localPosition;
            pos.y = pos_y;
            gameObject.transform.localPosition = pos;
        }     
	}
}
