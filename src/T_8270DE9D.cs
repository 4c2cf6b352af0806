/*
 * Collects this object's direct children, in child order, as the positions of a layout.
 */
using UnityEngine;
using System.Collections.Generic;

public class T_8270DE9D : MonoBehaviour 
{
	public float m_fireVal;
	internal List<Transform> m_items = new List<Transform>();
	void Start () 
	{
		for (int i = 0; i < transform.childCount; i++)
		{
			Transform Tr = transform.GetChild(i);
			m_items.Add(Tr);
		}
	}
	
	void Update () 
	{
	}
}
