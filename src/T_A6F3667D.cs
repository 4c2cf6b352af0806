using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Base of the shapes built from groups of point objects (the fire shape moves its points between
/// presets): each group keeps its points and, on Calculate, the shape they trace in this object's
/// space.
/// </summary>
public class T_A6F3667D : MonoBehaviour
{
    [Serializable]
    public class ItemGroup
    {
        public List<Transform> m_items = new List<Transform>();

        /// <summary>
        /// The points' positions in the owner's space, as of the last Calculate.
        /// </summary>
        [NonSerialized]
        public Vector3[] m_points = new Vector3[0];

        internal Transform m_owner;

        public void Calculate()
        {
            m_points = new Vector3[m_items.Count];
            for (int i = 0; i < m_items.Count; i++)
            {
                m_points[i] = m_owner != null ? m_owner.InverseTransformPoint(m_items[i].position) : m_items[i].position;
            }
        }
    }

    public ItemGroup[] m_itemGroups = new ItemGroup[0];

    public virtual void Start()
    {
        for (int i = 0; i < m_itemGroups.Length; i++)
        {
            m_itemGroups[i].m_owner = transform;
            m_itemGroups[i].Calculate();
        }
    }

    public virtual void Update()
    {
    }

    protected virtual void OnDisable()
    {
    }
}
