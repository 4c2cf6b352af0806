/*
 * On enable and every frame, places this object using its anchor's transform, then adds a fixed
 * offset to its local position.
 */
using UnityEngine;

public class T_2D9F19A8 : MonoBehaviour 
{
	public GameObject m_anchorObj;
	public Vector3 m_offset;

	public virtual void OnEnable()
	{
		UpdatePosition();
	}

	public virtual void Update()
	{
		UpdatePosition();
	}

	public virtual void UpdatePosition()
	{
		// Without an anchor, the object's position is left unchanged.
		if(m_anchorObj != null)
		{
			T_220FC694.OverlayPosition(transform, m_anchorObj.transform);
			transform.localPosition += m_offset;
		}
	}
}
