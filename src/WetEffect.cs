/*
 * Start finds the first body material that uses the wetmap shader, and Update writes the wet
 * strength to that material's _WetStrength property every frame.
 */
using UnityEngine;

public class WetEffect : MonoBehaviour 
{
	Material m_wetMaterial;
	public SkinnedMeshRenderer m_body;
	public float m_wetStrength;
	public float wetStrength
	{
		get { return m_wetStrength; }
		set { m_wetStrength = value; }
	}
	
	// Use this for initialization
	void Start () 
	{
		if (m_body != null)
		{
			for (int i = 0 ; i < m_body.materials.Length ; i++)
			{
				if (m_body.materials[i].shader.name == "Custom/LISCharacterWetmap")
				{
					m_wetMaterial = m_body.materials[i];
					break;
				}
			}
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Stays null when there is no body or no matching material, so the strength value then has
		// no effect.
		if (m_wetMaterial != null)
		{
			m_wetMaterial.SetFloat("_WetStrength",m_wetStrength);
		}

	}
}
