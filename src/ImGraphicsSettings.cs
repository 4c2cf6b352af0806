/*
 * Holds the game's graphics quality choices for effects, anti-aliasing and shadows, with one
 * shared instance in a static field. The shadow setter turns a quality tier into per-light shadow
 * resolutions and also writes Unity's global QualitySettings.shadowResolution. The effects and
 * anti-aliasing setters store a new value only when a native call returns 0. After an effects
 * change, a separate native call for each tier picks the sun-shaft resolution. m_textureQuality
 * and m_supports4K are passed into these native calls, so changing them can change the results.
 */
using UnityEngine;
using UnityEngine.Rendering;

public class ImGraphicsSettings
{
	/// <summary>
	/// The getter returns the stored tier. The setter hands the current tier, the requested tier,
	/// m_supports4K and m_textureQuality to a native call along with fixed numeric arguments. It
	/// stores the value only when that call returns 0, so a nonzero result silently keeps the old
	/// tier.
	/// </summary>
	public ImGraphicsSettings.QualitySetting fxQuality
	{
		get
		{
			return m_fxQuality;
		}
		set
		{
			if (Native.dll.dg.dllf_558_0(73, 223, 243, 4491.6, m_fxQuality, 223, m_fxQuality, 4491.6, 2272.2, value, 3115.0977f, -32, 132, 2380.8f, 243, 3916.5186f, 14, 223, 45, 2380.8f, 2380.8f, m_supports4K, value, m_fxQuality, 103, 2245.4, 103, 5082.8, 45, 3115.0977f, 132, 5082.8, 4491.6, 132, 4491.6, m_textureQuality, 73, 53, 204, 14, 3115.0977f, 2272.2, 2380.8f, 9, 2380.8f, 73, 53, 2165.4f, 2272.2, 53, 3115.0977f, 241, 9, m_fxQuality, 2245.4, 2245.4, 3916.5186f, 243, 2272.2, m_textureQuality, 204, 5082.8, 53, 45, 2272.2, 103, 3916.5186f, 3115.0977f, 5082.8, 14, 53, 3115.0977f, 45, 5082.8, value, 103, m_textureQuality, 132, 1890.7638f, 2165.4f) == 0)
			{
				m_fxQuality = value;
				// Each tier has its own native call, whose integer result is cast to
				// SunShaftsResolution. kInvalid or any other value matches no case, so the tier is
				// stored while m_sunshaftResolution keeps its previous value.
				switch (m_fxQuality)
				{
				case ImGraphicsSettings.QualitySetting.kLow:
					m_sunshaftResolution = (UnityStandardAssets._1CC59503E.T_53A129E6.SunShaftsResolution)Native.dll.dg.dllf_558_1(2272.2, 2165.4f, -32, 4491.6, 53, 241, 5082.8, 14, 45, 223, m_supports4K, 5082.8, 45, 14, 73, 53, 3115.0977f, 14, 3115.0977f, 53, 1890.7638f, 2165.4f, 204, 2380.8f, 45, 243, 2165.4f, 14, 241, 243, 2165.4f, m_supports4K, m_supports4K, 2380.8f, 132, 3115.0977f, 3916.5186f, -32, 9, 223, 2380.8f, 241, 45, -32, 45, 2165.4f, 1890.7638f, 45, -32, m_supports4K, 3115.0977f, 2272.2, 103, 14, 2245.4, 4491.6, 223, 3916.5186f, 2380.8f, 241, 223, -32, 2272.2, 9, 2165.4f, 1890.7638f, 223, 5082.8, 3115.0977f, 2272.2, -32, 204, 3916.5186f, 14, 2165.4f, 2380.8f, 53, 2380.8f, 45, -32);
					break;
				case ImGraphicsSettings.QualitySetting.kMed:
					m_sunshaftResolution = (UnityStandardAssets._1CC59503E.T_53A129E6.SunShaftsResolution)Native.dll.dg.dllf_558_2(243, 73, 223, 103, 241, m_supports4K, 2165.4f, 4491.6, 2165.4f, 53, 243, m_textureQuality, 3916.5186f, 3916.5186f, 1890.7638f, 243, 223, m_supports4K, 2272.2, 241, 204, 103, 223, 2165.4f, 73, -32, 3916.5186f, 14, 45, 9, 73, 1890.7638f, 223, 243, 9, 243, 1890.7638f, 73, 3916.5186f, 3115.0977f, 14, 5082.8, 3916.5186f, 103, 2380.8f, -32, 103, 1890.7638f, 14, 3115.0977f, m_textureQuality, 241, 3916.5186f, 4491.6, 45, 2245.4, 3916.5186f, 2165.4f, 2165.4f, 2245.4, 204, 5082.8, 223, -32, 1890.7638f, 14, 132, 2165.4f, 5082.8, 3916.5186f, 14, 243, 204, m_textureQuality, 9, -32, 132, 45, 14, 1890.7638f);
					break;
				case ImGraphicsSettings.QualitySetting.kHigh:
					m_sunshaftResolution = (UnityStandardAssets._1CC59503E.T_53A129E6.SunShaftsResolution)Native.dll.dg.dllf_558_3(103, 3916.5186f, 1890.7638f, 2380.8f, 204, 243, m_supports4K, 2380.8f, 2272.2, 241, 9, 14, 3115.0977f, m_textureQuality, -32, 53, m_supports4K, 45, 45, 53, 14, 53, 45, 103, 223, 4491.6, 204, 3916.5186f, 3115.0977f, 2272.2, 53, 223, 2380.8f, 2165.4f, 223, 103, 3115.0977f, 1890.7638f, 241, 3916.5186f, 243, 2272.2, m_supports4K, 103, 5082.8, 1890.7638f, 241, 204, 53, 2272.2, 73, m_supports4K, m_textureQuality, 3115.0977f, 2245.4, 2165.4f, 223, 3115.0977f, m_textureQuality, 9, 3916.5186f, 14, 4491.6, m_textureQuality, 4491.6, 2380.8f, 73, 3916.5186f, 53, 9, 2272.2, m_supports4K, 1890.7638f, 132, 45, 241, 132, m_textureQuality, 223, 223);
					break;
				case ImGraphicsSettings.QualitySetting.kHighest:
					m_sunshaftResolution = (UnityStandardAssets._1CC59503E.T_53A129E6.SunShaftsResolution)Native.dll.dg.dllf_558_4(-32, m_textureQuality, 132, 1890.7638f, 103, 241, -32, 4491.6, 1890.7638f, 2272.2, 3115.0977f, 1890.7638f, 1890.7638f, 243, 1890.7638f, 1890.7638f, 2245.4, m_supports4K, 45, m_textureQuality, 53, 73, 3115.0977f, 9, 1890.7638f, 132, 243, 223, 241, 53, 132, -32, 243, 132, 3115.0977f, 3916.5186f, 2272.2, 4491.6, 3115.0977f, -32, 243, 223, 3916.5186f, 5082.8, 73, 2165.4f, 243, 2245.4, 53, 241, -32, 241, 5082.8, 223, 243, m_textureQuality, 103, 204, 1890.7638f, 3916.5186f, 103, 1890.7638f, -32, -32, 241, 14, 2245.4, -32, 132, m_supports4K, 204, 3916.5186f, 45, 2165.4f, 4491.6, 3916.5186f, 2380.8f, m_supports4K, 3115.0977f, 204);
					break;
				}
			}
		}
	}

	/// <summary>
	/// The new value is kept only when the native call returns 0. No other field is derived from
	/// the anti-aliasing setting here.
	/// </summary>
	public ImGraphicsSettings.OnOffQualitySetting aaQuality
	{
		get
		{
			return m_aaQuality;
		}
		set
		{
			if (Native.dll.dg.dllf_559_0(m_textureQuality, 141, 228, -17, 1776.6, 4341.6f, 51, 3004f, -35, 214, 565.4, 1615.9858f, 228, 1136.6f, m_supports4K, 119, value, -35, 51, m_textureQuality, 126, 1615.9858f, 141, 126, 2051d, 38, m_supports4K, 2918.8276f, 38, -17, 228, 38, m_supports4K, 565.4, 228, m_aaQuality, 119, 1615.9858f, 565.4, 44, -17, 51, m_supports4K, m_supports4K, m_textureQuality, 214, 44, 119, 1776.6, -3, 2918.8276f, m_supports4K, 44, 1136.6f, 3004f, 3004f, m_supports4K, 119, 3004f, 214, 119, value, 2051d, 51, m_supports4K, 141, 44, 2051d, value, 155, m_aaQuality, 1776.6, 44, 4019.8934280639432, 1136.6f, 214, 1136.6f, 3004f, 3004f, 155) == 0)
			{
				m_aaQuality = value;
			}
		}
	}

	public ImGraphicsSettings.QualitySetting shadowQuality
	{
		get
		{
			return m_shadowQuality;
		}
		set
		{
			// Assigning the current tier does nothing. The field starts at kHigh, so assigning
			// kHigh first leaves the shadow fields at FromQualitySettings and does not touch
			// QualitySettings.
			if (m_shadowQuality != value)
			{
				m_shadowQuality = value;
				// In every tier the main directional resolution is never above the default
				// resolution. The global QualitySettings.shadowResolution matches the default
				// level, for example kLow gives Medium, Low and Medium. kInvalid matches no case,
				// so only the tier is stored.
				switch (m_shadowQuality)
				{
				case ImGraphicsSettings.QualitySetting.kLow:
					m_defaultShadowQuality = LightShadowResolution.Medium;
					m_mainDirectionalshadowQuality = LightShadowResolution.Low;
					QualitySettings.shadowResolution = ShadowResolution.Medium;
					break;
				case ImGraphicsSettings.QualitySetting.kMed:
					m_defaultShadowQuality = LightShadowResolution.High;
					m_mainDirectionalshadowQuality = LightShadowResolution.Medium;
					QualitySettings.shadowResolution = ShadowResolution.High;
					break;
				case ImGraphicsSettings.QualitySetting.kHigh:
					m_defaultShadowQuality = LightShadowResolution.High;
					m_mainDirectionalshadowQuality = LightShadowResolution.High;
					QualitySettings.shadowResolution = ShadowResolution.High;
					break;
				case ImGraphicsSettings.QualitySetting.kHighest:
					m_defaultShadowQuality = LightShadowResolution.VeryHigh;
					m_mainDirectionalshadowQuality = LightShadowResolution.High;
					QualitySettings.shadowResolution = ShadowResolution.VeryHigh;
					break;
				}
			}
		}
	}

	/// <summary>
	/// Created when the type is first used. It is a public, non-readonly field, so callers can
	/// replace the shared instance.
	/// </summary>
	public static ImGraphicsSettings s_imGraphicsSettings = new ImGraphicsSettings();

	/// <summary>
	/// Stays FromQualitySettings until shadowQuality is set to a tier different from the current
	/// one.
	/// </summary>
	public LightShadowResolution m_mainDirectionalshadowQuality = LightShadowResolution.FromQualitySettings;

	public LightShadowResolution m_defaultShadowQuality = LightShadowResolution.FromQualitySettings;

	public LightShadowResolution m_lowerShadowQuality = LightShadowResolution.FromQualitySettings;

	/// <summary>
	/// Stays Normal until the fxQuality setter's native call returns 0 for a listed tier.
	/// </summary>
	public UnityStandardAssets._1CC59503E.T_53A129E6.SunShaftsResolution m_sunshaftResolution = UnityStandardAssets._1CC59503E.T_53A129E6.SunShaftsResolution.Normal;

	/// <summary>
	/// Read here only as an argument to the native calls in the effects and anti-aliasing setters.
	/// </summary>
	public int m_textureQuality = 2;

	public bool m_supports4K;

	/// <summary>
	/// Each backing field starts at kHigh, which matters for the equality check in the shadow
	/// setter.
	/// </summary>
	private ImGraphicsSettings.QualitySetting m_fxQuality = ImGraphicsSettings.QualitySetting.kHigh;

	private ImGraphicsSettings.QualitySetting m_shadowQuality = ImGraphicsSettings.QualitySetting.kHigh;

	private ImGraphicsSettings.OnOffQualitySetting m_aaQuality = ImGraphicsSettings.OnOffQualitySetting.kHigh;

	/// <summary>
	/// kLow through kHighest take the values 0 to 3. kInvalid is set apart at 100, and the setters'
	/// switches handle no value outside 0 to 3.
	/// </summary>
	public enum QualitySetting
	{
		kLow,
		kMed,
		kHigh,
		kHighest,
		kInvalid = 100
	}

	/// <summary>
	/// Same as QualitySetting with kOff added as 4. Only the anti-aliasing property uses this type.
	/// </summary>
	public enum OnOffQualitySetting
	{
		kLow,
		kMed,
		kHigh,
		kHighest,
		kOff,
		kInvalid = 100
	}
}
