/*
 * Moves a group of item transforms between preset layouts and feeds two values to a shader as
 * m_fireVal changes. Each frame Update eases m_itemFireVal toward m_fireVal and
 * m_itemCurentFireVal toward a target kept in m_currentFireVal. A change in m_itemFireVal
 * repositions the items through UpdateItms, and a change in either value refreshes the material
 * through UpdateParams.
 */
using UnityEngine;

public class T_19C63253 : T_A6F3667D
{
    public MeshRenderer m_meshRenderer;
	public float m_fireSpeed = 0.1f;
	public T_8270DE9D[] m_moveLines;
	public float m_fireVal;
	float m_currentFireVal;
	float m_itemFireVal;
	float m_itemCurentFireVal;
	Vector4 m_params;
	Material m_mat;
	public override void Start()
	{
		// The renderer's material is cached before base.Start so UpdateParams can write to it from
		// the first call.
		m_mat = m_meshRenderer.material;
		base.Start ();
		m_currentFireVal = m_fireVal;
		m_itemFireVal = 0.0f;
		m_itemCurentFireVal = 0.0f;
		m_params = Vector4.zero;
		UpdateParams();
	}

	protected override void OnDisable() 
	{
        base.OnDisable();

		// State is reset only while the singleton's restart-from-checkpoint flag is set.
		if ((T_A6E913D1.Instance != null) && (T_A6E913D1.Instance.m_RestartingFromCheckpoint == true))
        {
			m_currentFireVal = m_fireVal;
			m_itemFireVal = 0.0f;
			m_itemCurentFireVal = 0.0f;
			UpdateParams();
        }
	}

	void UpdateParams()
	{
		if (m_mat != null)
		{
			// A value of zero or less sends 0, and any positive value is shifted up by one, so 0.3
			// becomes 1.3.
			if (m_itemFireVal > 0.0f)
			{
				m_params.x = m_itemFireVal + 1.0f;
			}
			else
			{
				m_params.x = 0.0f;
			}

			if (m_itemCurentFireVal > 0.0f)
			{
				m_params.y = m_itemCurentFireVal + 1.0f;
			}
			else
			{
				m_params.y = 0.0f;
			}
			m_mat.SetVector("_Params", m_params);
		}
	}
	void UpdateItms()
	{
		// The last two move lines are the fallback pair when no pair brackets m_itemFireVal, so at
		// least two lines are needed.
		int idx1 = m_moveLines.Length - 2;
		int idx2 = m_moveLines.Length - 1;
		for (int i = 0; i < m_moveLines.Length-1; i++)
		{
			
			if (m_itemFireVal >= m_moveLines[i].m_fireVal && m_itemFireVal < m_moveLines[i+1].m_fireVal)
			{
				idx1 = i;
				idx2 = i + 1;
			}
		}
		
		float range = m_moveLines[idx2].m_fireVal - m_moveLines[idx1].m_fireVal;
		float lerp = 0f;
		// Lines at fire values 0 and 1 with m_itemFireVal at 0.25 give 0.25. Vector3.Lerp clamps
		// the factor to the 0 to 1 range.
		lerp = (m_itemFireVal - m_moveLines[idx1].m_fireVal) / range;

		var itms1 = m_moveLines[idx1].m_items;
		var itms2 = m_moveLines[idx2].m_items;
		// Items are matched to line children by index, so each line needs at least as many
		// children as the group has items.
		for (int i = 0; i < m_itemGroups[0].m_items.Count; i++)
		{
			m_itemGroups[0].m_items[i].transform.position = Vector3.Lerp(itms1[i].position, itms2[i].position, lerp);
		}
		m_itemGroups[0].Calculate();
	}
	public override void Update()
	{
		// The target sits 0.2 above m_fireVal unless m_fireVal is exactly zero, in which case it
		// is zero.
		if (m_fireVal != 0.0f && m_currentFireVal != m_fireVal+0.2f )
		{
			m_currentFireVal = m_fireVal + 0.2f;
		}
		else if (m_fireVal == 0.0f)
		{
			m_currentFireVal = 0.0f;
		}

		if (m_itemFireVal != m_fireVal)
		{
			if (m_itemFireVal < m_fireVal)
			{
				// With m_fireSpeed 0.1 and a 0.5 second frame, the step is 0.05, and the clamp
				// stops it from overshooting.
				m_itemFireVal += Time.deltaTime * m_fireSpeed;
				if (m_itemFireVal > m_fireVal)
				{
					m_itemFireVal = m_fireVal;
				}
			}
			else if (m_itemFireVal > m_fireVal)
			{
				m_itemFireVal -= Time.deltaTime * m_fireSpeed;
				if (m_itemFireVal < m_fireVal)
				{
					m_itemFireVal = m_fireVal;
				}
			}
			UpdateItms();
			UpdateParams();
		}

		if (m_itemCurentFireVal != m_currentFireVal )
		{
			if (m_itemCurentFireVal < m_currentFireVal)
			{
				// This value moves at twice the speed of m_itemFireVal.
				m_itemCurentFireVal += Time.deltaTime * m_fireSpeed * 2f;
				if (m_itemCurentFireVal > m_currentFireVal)
				{
					m_itemCurentFireVal = m_currentFireVal;
				}
			}
			else if (m_itemCurentFireVal > m_currentFireVal)
			{
				m_itemCurentFireVal -= Time.deltaTime * m_fireSpeed * 2f;
				if (m_itemCurentFireVal < m_currentFireVal)
				{
					m_itemCurentFireVal = m_currentFireVal;
				}
			}
			
			UpdateParams();
		}

		base.Update ();
	}
}
