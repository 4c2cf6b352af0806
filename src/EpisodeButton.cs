/*
 * Shows one episode as a selectable button with its name and small key art, and hands its episode
 * data to the window it belongs to. It does this on setup (if selected), on a non-quiet highlight
 * while selected, and on being chosen.
 */
using System.Xml.Serialization;
using BRAROTOR;
using Newtonsoft.Json;
using UnityEngine;
using ALRALIA;

public class EpisodeButton : T_76C92F3
{
	public UITexture m_buttonKeyArt;

	public T_63A31627 m_window;

	public _1C948E24B.T_3502BF5D m_data;

	private const int kKeyArtHeight = 176;

	public void Setup(_1C948E24B.T_3502BF5D data)
	{
		m_data = data;
		m_label.text = data.nameKey;
		m_label.textKey = data.nameKey;
		SetTexture(m_data.keyArtSmallTexture);
		if (Selected)
		{
			if (m_data != null)
			{
				m_window.SetEpisode(m_data);
			}
			else
			{
				m_window.SetEpisode(null);
			}
		}
	}

	/// <summary>
	/// Makes the image pixel-perfect with a free aspect ratio, then locks the aspect ratio to the
	/// height and sets the height. A 400x200 texture therefore ends up 352 wide and 176 high.
	/// </summary>
	public void SetTexture(Texture texture)
	{
		m_buttonKeyArt.mainTexture = texture;
		if (texture != null)
		{
			m_buttonKeyArt.keepAspectRatio = UIWidget.AspectRatioSource.Free;
			m_buttonKeyArt.MakePixelPerfect();
			m_buttonKeyArt.keepAspectRatio = UIWidget.AspectRatioSource.BasedOnHeight;
			m_buttonKeyArt.height = kKeyArtHeight;
		}
	}

	public override void Highlight(bool highlighted, bool instant = false, bool quiet = false)
	{
		base.Highlight(highlighted, instant, quiet);
		// A quiet highlight never pushes the episode to the window.
		if (Selected && !quiet)
		{
			if (m_data != null)
			{
				m_window.SetEpisode(m_data);
			}
			else
			{
				m_window.SetEpisode(null);
			}
		}
	}

	public override void Chosen()
	{
		base.Chosen();
		if (m_data != null)
		{
			m_window.SetEpisode(m_data);
		}
		else
		{
			m_window.SetEpisode(null);
		}
	}
}
