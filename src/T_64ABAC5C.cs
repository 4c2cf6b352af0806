/*
 * Fades one light fixture on and off: a main light, a bounce light, and the glow and emissive
 * renderers. Start records the authored intensities and glow colour as the full-on values. TurnOn
 * and TurnOff start fades that Update steps using T_3C522AE5.s_deltaLightTime, so the fades stop
 * while the show is paused. When a fade-out finishes, or TurnOffImmediately is called, the
 * GameObject is deactivated, which stops Update until TurnOn activates it again.
 */
using UnityEngine;

public class T_64ABAC5C : MonoBehaviour
{
	private enum State
	{
		kOn,
		kOff,
		kFadeingIn,
		kFadingOut
	}

	public Light m_mainLight;
	public Light m_bounceFake;
	public Renderer m_glowSphere;
	public Renderer m_emissive;

	public float m_fadeTime = 0.15f;

	private float m_mainIntensity;
	private float m_bounceIntensity;
	private Color m_glowColor;

	private float m_currentMainIntensity = 0;
	private float m_currentBounceIntensity = 0;
	private Color m_currentColor = Color.white;
	private float m_fadeTimer = 0;

	private Renderer m_glowRenderer;

	private T_365B4771 m_owner;

	private State m_state = State.kOn;

	private void Start()
	{
		m_state = State.kOn;

		if ( m_fadeTime <= 0f)
		{
			// A non-positive fade time is replaced because Update divides by m_fadeTime.
			m_fadeTime = 0.045f;
		}

		Transform tx = transform;
		// Walks up from this transform through its parents until a T_365B4771 is found.
		while( tx != null && m_owner == null)
		{
			m_owner = tx.GetComponent<T_365B4771>();

			tx = tx.parent;
		}

		if ( m_mainLight != null)
		{
			m_mainIntensity = m_mainLight.intensity;
		}
		if ( m_bounceFake != null)
		{
			m_bounceIntensity = m_bounceFake.intensity;
		}
		if ( m_glowSphere != null)
		{
			m_glowRenderer = m_glowSphere.GetComponent<Renderer>();
			if (m_glowRenderer != null)
			{
				m_glowColor = m_glowRenderer.sharedMaterial.GetColor("_Color");
			}
		}
	}

	public void TurnOffImmediately()
	{
		m_currentMainIntensity = 0f;
		m_currentBounceIntensity = 0f;
		m_currentColor = Color.black;
		ApplyValues();

		m_state = State.kOff;
		// Deactivating the GameObject stops Update; TurnOn reactivates it.
		gameObject.SetActive(false);
	}

	public void TurnOn()
	{
		if ( m_state == State.kOn || m_state == State.kFadeingIn)
		{
			return;
		}

		// An inactive light restarts from black before it is shown, so the fade-in begins dark.
		if ( gameObject.activeSelf == false)
		{
			m_currentMainIntensity = 0;
			m_currentBounceIntensity = 0;
			m_currentColor = Color.black;
			gameObject.SetActive( true);
			ApplyValues();
		}

		// Mirroring the timer turns a half-finished fade around at its current brightness. For
		// example, with fadeTime 0.15, a fade-out with 0.05 left is at 0.05/0.15 = 1/3 brightness.
		// The timer becomes 0.10, and the fade-in computes 1 - 0.10/0.15 = 1/3.
		m_fadeTimer = m_fadeTime - m_fadeTimer;
		m_state = State.kFadeingIn;
	}
	
	public void TurnOff()
	{
		if ( m_state == State.kOff || m_state == State.kFadingOut)
		{
			return;
		}
		
		m_fadeTimer = m_fadeTime - m_fadeTimer;
		m_state = State.kFadingOut;
	}

	private void Update()
	{
		float perc = 0f;
		if ( m_state == State.kFadeingIn || m_state == State.kFadingOut)
		{
			m_fadeTimer -= T_3C522AE5.s_deltaLightTime;
			if ( m_fadeTimer <= 0f)
			{
				m_fadeTimer = 0f;
				if ( m_state == State.kFadeingIn)
				{
					m_state = State.kOn;
				}
				else
				{
					m_state = State.kOff;
					gameObject.SetActive(false);
				}
			}

			// The fraction of fade time left is the brightness while fading out; it is inverted
			// while fading in. The kOn check makes a completed fade-in give 1 rather than 0.
			perc = m_fadeTimer / m_fadeTime;
			if ( m_state == State.kFadeingIn || m_state == State.kOn)
			{
				perc = 1f - perc;
			}

			m_currentMainIntensity = Mathf.Lerp( 0, m_mainIntensity, perc);
			m_currentBounceIntensity = Mathf.Lerp( 0, m_bounceIntensity, perc);
			
			m_currentColor = Color.Lerp( Color.black, m_glowColor, perc);
			ApplyValues();
		}		
	}

	private void ApplyValues()
	{
		if ( m_mainLight != null)
		{
			m_mainLight.intensity = m_currentMainIntensity;
		}
		if (m_bounceFake != null)
		{
			m_bounceFake.intensity = m_currentBounceIntensity;
		}
		if (m_glowRenderer != null)
		{
			// Renderer.material gives this renderer its own material instance, so the colour
			// change doesn't reach other objects sharing the material.
			m_glowRenderer.material.SetColor( "_Color", m_currentColor);
		}

		if (m_emissive != null)
		{
			m_emissive.material.SetColor( "_Color", m_currentColor);
		}
	}
}
