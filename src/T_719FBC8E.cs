/*
 * Drives a selectable button for one title entry. Setup fills the label, coming-soon title and
 * small key art from the data and shows either the coming-soon or the playable part, depending on
 * data.available. While the button is selected, both Setup and Highlight pass its data to the
 * video parent, and Highlight runs the frame animation only then.
 */
using UnityEngine;
using System.Runtime;
using Newtonsoft.Json;
using UnityEngine.SceneManagement;



public class T_719FBC8E : T_9E2FDFCF
{
    public UITexture m_buttonKeyArt;
    public T_C308F774 m_videoParent;
    public UILabel m_comingSoonTitle;
    public GameObject m_comingSoon;
    public GameObject m_playable;

    public UISpriteAnimation m_frameAnim;

    public _1C948E24B.T_217E2223 m_data;

    /// <summary>
    /// Always false, and the setter ignores its value, so tweens stay off for this button.
    /// </summary>
    public override bool UseTweens
    {
        get
        {
            return false;
        }
        set
        {
            return;
        }
    }

    public void Setup(_1C948E24B.T_217E2223 _data)
    {
        gameObject.SetActive(true);
        m_data = _data;

        m_label.text = _data.nameKey;

        m_comingSoonTitle.text = _data.nameKey;
        m_buttonKeyArt.mainTexture = m_data.keyArtSmallTexture;

        m_comingSoon.gameObject.SetActive(!_data.available);
        m_playable.gameObject.SetActive(_data.available);

        // The video is updated only while the button is selected, and null is passed when there is
        // no data.
        if (Selected)
        {
            if (m_data != null)
            {
                m_videoParent.SetVideo(m_data);
            }
            else
            {
                m_videoParent.SetVideo(null);
            }
        }
    }

    public override void Highlight(bool _val,
        bool _scale = false,
        bool _tryClick = false)
    {
        base.Highlight(_val, _scale, _tryClick);

        // The frame animation runs only while the button is selected.
        m_frameAnim.enabled = Selected;

        if (Selected)
        {
            if (m_data != null)
            {
                m_videoParent.SetVideo(m_data);
            }
            else
            {
                m_videoParent.SetVideo(null);
            }
        }
    }
}
