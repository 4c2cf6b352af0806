/*
 * Menu button without tweens whose highlight sprite, highlight texture and label colour index
 * follow its Selected state.
 */
using UnityEngine;

public class T_ShowAvailableButton : GenericMenuButton
{
	public UI2DSprite m_highlight;
	public UITexture	m_highlightTexture;
	public int m_highlightIndex = 0;
	public int m_nonHighlightIndex = 0;
		
	public override bool UseTweens { get { return false; } set {} }
	
	public override void Init()
	{
		// The m_bInitialized guard skips the work on later calls; otherwise it hides the
		// highlights and applies the non-highlight colour before base initialisation.
		if (!m_bInitialized)
		{
			if (m_highlight != null)
			{
				m_highlight.gameObject.SetActive(false);
			}
			
			if (m_highlightTexture != null)
			{
				m_highlightTexture.gameObject.SetActive(false);
			}
			
			if (m_label != null)
			{
				m_label.insideColorIndex = m_nonHighlightIndex;
			}
			
			base.Init();
		}
	}
	
	public override void Highlight(bool hightlight, bool playSound = false, bool quietly = false)
	{	
		// After the base call, the visuals follow Selected rather than the hightlight argument
		// directly.
		base.Highlight(hightlight, playSound, quietly);
		
		if (m_highlight != null) { m_highlight.gameObject.SetActive(Selected); }
		if (m_highlightTexture != null) { m_highlightTexture.gameObject.SetActive(Selected); }
		
		if (m_label != null)
		{
			if (Selected)
				m_label.insideColorIndex = m_highlightIndex;
			else
				m_label.insideColorIndex = m_nonHighlightIndex;
		}
	}
}
