/*
 * Shows one choice arrow. Its dash and choice labels are tinted by whether the choice was picked,
 * and a percent label shows either the friends' or the world's share. The Set methods only store
 * rounded values, so ShowStats or Setup must run afterwards for the label to change.
 */
using UnityEngine;

public class T_ButlerArrow : MonoBehaviour 
{
	public UILabel m_dash;
	public UILabel m_choice;
	public UILabel m_percent;
	public UI2DSprite m_chosen;
	
	public int m_worldPercent = 0;
	public int m_friendPercent = 0;
	
	public int[] m_choiceValues = new int[1];

	public const int c_chosenColorIndex = 1;
	public const int c_nonChosenColorIndex = 3;
	
	public string tag;
	
	public void Setup(bool chosen, bool showworldPercent)
	{
		if (chosen)
		{
			m_dash.insideColorIndex = c_chosenColorIndex;
			m_choice.insideColorIndex = c_chosenColorIndex;
			m_chosen.alpha = 1f;
		}
		else
		{
			m_dash.insideColorIndex = c_nonChosenColorIndex;
			m_choice.insideColorIndex = c_nonChosenColorIndex;
			m_chosen.alpha = 0f;
		}
		
		ShowStats(showworldPercent);
	}
	
	public void ShowStats(bool showworldPercent)
	{
		if (!showworldPercent)	// Show friends' percent
		{
			m_percent.text = m_friendPercent.ToString() + "%";
		}
		else	// Show world's percent
		{
			m_percent.text = m_worldPercent.ToString() + "%";
		}
		
		
	}
	
	public void HidePercent()
	{
		m_percent.enabled = false;
	}
	
	public void ShowPercent()
	{
		m_percent.enabled = true;
	}
	
	public void SetFriendPercent(float percent)
	{
		// Turns a fraction into a whole percent: 0.456 becomes 45.6 and rounds to 46.
		// Mathf.RoundToInt sends exact halves to the even neighbour, so 0.125 gives 12.
		m_friendPercent = Mathf.RoundToInt(percent * 100);
	}
	
	public void SetWorldPercent(float percent)
	{
		m_worldPercent = Mathf.RoundToInt(percent * 100);
	}
}
