/*
 * Supplies colour palettes to label materials. UpdateColors writes the font and outline arrays of
 * the registered instance into a material's _Palette and _OutlinePalette arrays, or built-in
 * defaults when no instance is registered. The first instance to wake registers itself in the
 * static slot. Update re-registers whenever that slot has become null, and both also run in edit
 * mode.
 */
using UnityEngine;

[ExecuteInEditMode]
public class IdolUILabelColors : MonoBehaviour
{
	public Color[] m_fontColors = new Color[32];
	public Color[] m_outlineColors = new Color[8];

	/// <summary>
	/// The defaults have the same lengths as the inspector arrays: 32 font entries and 8 outline
	/// entries.
	/// </summary>
	static private Color[] m_defaultFontColors = new Color[] { Color.white, Color.black, Color.blue, Color.green, Color.red,
															   Color.white, Color.white, Color.white, Color.white, Color.white,
															   Color.white, Color.white, Color.white, Color.white, Color.white,
															   Color.white, Color.white, Color.white, Color.white, Color.white,
															   Color.white, Color.white, Color.white, Color.white, Color.white,
															   Color.white, Color.white, Color.white, Color.white, Color.white,
															   Color.white, Color.white };
	
	static private Color[] m_defaultOutlineColors = new Color[] { Color.black, Color.black, Color.black, Color.black,
															      Color.black, Color.black, Color.black, Color.black };

	static public IdolUILabelColors s_idolUILabelColors = null;
	
	/// <summary>
	/// Callable from any label code without a scene reference, and it still gives a material a full
	/// palette when no instance exists.
	/// </summary>
	static public void UpdateColors( Material material )
	{
		if ( s_idolUILabelColors != null )
		{
			UpdateMaterial( material, s_idolUILabelColors.m_fontColors, s_idolUILabelColors.m_outlineColors );
		}
		else
		{
			UpdateMaterial( material, m_defaultFontColors, m_defaultOutlineColors );
		}
	}

	void Awake()
	{
		if ( IdolUILabelColors.s_idolUILabelColors == null )
		{
			InitStaticVariables();
		}
	}

	void InitStaticVariables()
	{
		IdolUILabelColors.s_idolUILabelColors = this;
	}

	void Update()
	{
		// Fix the static variable reference
		if ( IdolUILabelColors.s_idolUILabelColors == null )
		{
			InitStaticVariables();
		}
	}
	
	static void UpdateMaterial( Material material, Color[] fontColors, Color[] outlineColors )
	{
		if ( material != null )
		{
			material.SetColorArray( "_Palette", fontColors );
			material.SetColorArray( "_OutlinePalette", outlineColors );
		}
	}
}
