/*
 * Fans calls out to every choice on a result panel, and pushes friend and world percentages to
 * each option button whose tag matches.
 */
using UnityEngine;
using System.Globalization;

public class T_AF816971 : MonoBehaviour
{
	public T_8F7CA4EC[] m_choices;

	public void Setup(bool success)
	{
		for (int i = 0; i < m_choices.Length; i++)
		{
			m_choices[i].Setup(success);
		}
		gameObject.SetActive(true);
	}

	public void ShowStats(bool show)
	{
		for (int i = 0; i < m_choices.Length; i++)
		{
			m_choices[i].ShowStats(show);
		}
	}


	/// <summary>
	/// value is parsed with the invariant culture, and only values strictly between 0 and 100 are
	/// kept. For example, "42.5" shows 42.5, while "0", "100" or "-3" show 0. Parsing runs once per
	/// matching button, and unparsable text throws from float.Parse without being caught here.
	/// </summary>
	public void SetFriendPercent(string tag, string value)
	{
		foreach (T_8F7CA4EC option in m_choices)
		{
			foreach (T_80D0C1C9 button in option.m_options)
			{
				if (button.tag.Equals (tag))
				{
					float floatValue = float.Parse (value, CultureInfo.InvariantCulture);
					if (floatValue > 0f && floatValue < 100f)
					{
						button.SetFriendPercent (floatValue);
					} else {
						button.SetFriendPercent (0f);
					}
				}
			}
		}
	}

	/// <summary>
	/// Uses the same tag match, parsing and open 0-to-100 rule as SetFriendPercent, applied to the
	/// world figure.
	/// </summary>
	public void SetWorldPercent(string tag, string value)
	{
		foreach (T_8F7CA4EC option in m_choices)
		{
			foreach (T_80D0C1C9 button in option.m_options)
			{
				if (button.tag.Equals (tag))
				{
					float floatValue = float.Parse (value, CultureInfo.InvariantCulture);
					if (floatValue > 0f && floatValue < 100f)
					{
						button.SetWorldPercent (floatValue);
					} else {
						button.SetWorldPercent (0f);
					}
				}
			}
		}
	}

	public void HidePercent()
	{
		for (int i = 0; i < m_choices.Length; i++)
		{
			m_choices[i].HidePercent();
		}
	}

	public void ShowPercent()
	{
		for (int i = 0; i < m_choices.Length; i++)
		{
			m_choices[i].ShowPercent();
		}
	}
}
