/*
 * Takes over the T_53A129E6 shafts effect found on T_34182F31.main while this component is active.
 * The first time the effect is found, it saves the effect's enabled flag, source transform and
 * colours, then enables it with m_flareSource and the colours set here. OnDisable puts the saved
 * values back.
 */
using UnityEngine;

public class T_70B836DB : MonoBehaviour
{
	public Transform m_flareSource;
	public Color m_thresholdColor;
	public Color m_shaftsColor;

	private UnityStandardAssets._1CC59503E.T_53A129E6 m_sunShafts;
	private bool m_prevEnabled;

	private Transform m_prevSunTransform;
	private Color m_prevThreshold;
	private Color m_prevSunColor;

	// Use this for initialization
	private void Start()
	{
	}
	
	// Update is called once per frame
	private void Update()
	{
		// The lookup repeats each frame until the component is found; after that, the settings are
		// applied only once.
		if ( m_sunShafts == null && m_flareSource != null)
		{
			m_sunShafts = T_34182F31.main.GetComponent<UnityStandardAssets._1CC59503E.T_53A129E6>();
			if ( m_sunShafts != null)
			{
				m_prevEnabled = m_sunShafts.enabled;
				m_prevSunColor = m_sunShafts.sunColor;
				m_prevThreshold = m_sunShafts.sunThreshold;
				m_prevSunTransform = m_sunShafts.sunTransform;

				m_sunShafts.enabled = true;
				m_sunShafts.sunTransform = m_flareSource;
				m_sunShafts.sunColor = m_shaftsColor;
				m_sunShafts.sunThreshold = m_thresholdColor;
			}
		}
	}

	/// <summary>
	/// Nothing is restored if the effect was never found.
	/// </summary>
	private void OnDisable()
	{
		if ( m_sunShafts != null)
		{
			m_sunShafts.enabled = m_prevEnabled;
			m_sunShafts.sunTransform = m_prevSunTransform;
			m_sunShafts.sunColor = m_prevSunColor;
			m_sunShafts.sunThreshold = m_prevThreshold;
		}
	}
}
