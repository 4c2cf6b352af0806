/*
 * Writes text to a label and a named sprite onto a sprite, each fetched from the same game object
 * when its field is unassigned.
 */
using UnityEngine;

public class SpriteLabelControl : UIControl  {
	public UISprite m_sprite;
	public UILabel m_label;
	public UISlider m_slider;
	
	public void SetLabel( string text ){
		
		// Null text becomes empty so the label is cleared rather than set to null.
		if( text == null )
			text = string.Empty;
		
		if( m_label == null )
			m_label = GetComponent<UILabel>();
	
		if( m_label != null )
			m_label.text = text;
	}
	
	public void SetSprite( string spriteName, bool makePixelPerfect )	{
		if( m_sprite == null )
			m_sprite = GetComponent<UISprite>();
			
		UIHelper.SetSprite( m_sprite, spriteName, makePixelPerfect );
	}	
}
