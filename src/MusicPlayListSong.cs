/*
 * Drives one song row of a playlist screen: it shows a song's title, artist and playlist position,
 * and reports clicks and highlight changes to its MusicPlaylistControl. Setup fills the row from a
 * _1C948E24B.BacktalkCue after Init has built its scale tweens once. Select plays a grow or shrink
 * on the title and artist; when the title's tween ends and the row is still the playlist's
 * selected song, a ping-pong pulse starts. Added and Removed switch the text color index, and
 * UpdateFontColors applies it according to Selected.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;

public class MusicPlayListSong : ShinyOptionBar
{
    private _1C948E24B.BacktalkCue m_song;
    public UITextField m_title;
    public UITextField m_artist;
    public UITextField m_number;
    public PoolObject m_poolObject;
    public MusicPlaylistControl m_playlist;
    public UIComponent_Sprite m_arrows;
    public GameObject m_add;
    private const int k_addedColorIndex = 1;
    private const int k_removedColorIndex = 3;
    /// <summary>
    /// Index 0 drives the title and index 1 the artist; both arrays hold no tweens until Init runs.
    /// </summary>
    private TweenComponent[] m_selectTweens = new TweenComponent[2];
    private TweenComponent[] m_pulseTweens = new TweenComponent[2];
    [HideInInspector]
    public int m_index;

    public _1C948E24B.BacktalkCue Song => m_song;

    public override bool UseTweens => false;

    public override float SelectTweenTo => 1.05f;

    public override float PulseTweenTo => 1.1f;

    public override float PulseTweenDuration => 0.5f;

    public override void Init()
    {
        // Guarded by the first select tween, so repeated Init calls do not add components again.
        if (!m_selectTweens[0])
        {
            m_selectTweens[0] = m_title.gameObject.AddComponent<TweenComponent>();
            var curve = m_title.gameObject.AddComponent<ResizeCurve>();
            curve.duration = 0.25f;
            curve.from = Vector3.one;
            curve.to = Vector3.one * SelectTweenTo;
            m_selectTweens[0].m_tween = curve;
            // Only the title's select tween reports its end, so ResizeFinished runs once per
            // select or deselect, not twice.
            m_selectTweens[0].m_tween.AddOnFinished(ResizeFinished);
            m_selectTweens[0].EnableTween(false);
            m_selectTweens[1] = m_artist.gameObject.AddComponent<TweenComponent>();
            curve = m_artist.gameObject.AddComponent<ResizeCurve>();
            curve.duration = 0.25f;
            curve.from = Vector3.one;
            curve.to = Vector3.one * SelectTweenTo;
            m_selectTweens[1].m_tween = curve;
            m_selectTweens[1].EnableTween(false);
            m_pulseTweens[0] = m_title.gameObject.AddComponent<TweenComponent>();
            var curve2 = m_title.gameObject.AddComponent<ResizeCurve>();
            // The pulse starts at the select scale of 1.05 and swings ping-pong to 1.1, so it
            // picks up where the select tween ends.
            curve2.duration = PulseTweenDuration;
            curve2.from = Vector3.one * SelectTweenTo;
            curve2.to = Vector3.one * PulseTweenTo;
            curve2.style = Tween.Style.PingPong;
            m_pulseTweens[0].m_tween = curve2;
            m_pulseTweens[0].EnableTween(false);
            m_pulseTweens[1] = m_artist.gameObject.AddComponent<TweenComponent>();
            curve2 = m_artist.gameObject.AddComponent<ResizeCurve>();
            curve2.duration = PulseTweenDuration;
            curve2.from = Vector3.one * SelectTweenTo;
            curve2.to = Vector3.one * PulseTweenTo;
            curve2.style = Tween.Style.PingPong;
            m_pulseTweens[1].m_tween = curve2;
            m_pulseTweens[1].EnableTween(false);
        }
        if (m_highlight != null)
        {
            m_highlight.gameObject.SetActive(value: false);
        }
    }

    public void Setup(int index, _1C948E24B.BacktalkCue song)
    {
        // Init must run first so the tween arrays are filled before ResetTweens uses them.
        Init();
        m_index = index;
        m_song = song;
        m_title.text = m_song.songName;
        m_artist.text = m_song.artist;
        m_number.text = string.Empty;
        m_arrows.gameObject.SetActive(value: false);
        // A new row starts in the removed color state; the forced Highlight then refreshes its
        // look, and ResetTweens returns the scale tweens to rest.
        Removed();
        Highlight(highlight: false, force: true);
        ResetTweens();
    }

    public override void Highlight(bool highlight, bool force = false, bool instant = false)
    {
        // The base call runs first so Selected already has the new state when the playlist and the
        // colors read it.
        base.Highlight(highlight, force, instant);
        m_playlist.SongHighlighted(this, Selected, instant);
        UpdateFontColors();
        if (Selected)
        {
            // The add marker shows only on a selected row that the playlist does not yet contain.
            m_add.gameObject.SetActive(!m_playlist.Playlist.Contains(this));
        }
        else
        {
            m_add.gameObject.SetActive(value: false);
        }
    }

    public void Select(bool select, bool force)
    {
        m_arrows.gameObject.SetActive(select);
        m_number.gameObject.SetActive(!select);
        if (force)
        {
            // A forced change skips the animation and leaves the tweens at rest.
            ResetTweens();
            return;
        }
        // The pulse is stopped before the select tween plays forward to grow or backward to
        // shrink.
        m_pulseTweens[0].ResetTween(false);
        m_pulseTweens[1].ResetTween(false);
        m_selectTweens[0].m_playForward = select;
        m_selectTweens[0].ResetTween(true);
        m_selectTweens[1].m_playForward = select;
        m_selectTweens[1].ResetTween(true);
    }

    public override void ResizeFinished()
    {
        // A shrink also ends here, so the check against SelectedSong keeps a deselected row from
        // pulsing.
        if (m_playlist.SelectedSong == this)
        {
            m_pulseTweens[0].ResetTween(true);
            m_pulseTweens[1].ResetTween(true);
        }
    }

    public void NumberUpdate(int index)
    {
        // The index is zero-based and shown one-based, so 0 shows "1"; a negative index clears the
        // number.
        if (index >= 0)
        {
            m_number.text = (index + 1).ToString();
        }
        else
        {
            m_number.text = string.Empty;
        }
    }

    public void Added()
    {
        m_add.gameObject.SetActive(value: false);
        // Both indices are set, so the color is the same whether or not the row is selected.
        m_highlightIndex = 1;
        m_nonHighlightIndex = 1;
        UpdateFontColors();
    }

    public void Removed()
    {
        // After removal the add marker comes back only if the row is selected.
        m_add.gameObject.SetActive(Selected);
        m_highlightIndex = 3;
        m_nonHighlightIndex = 3;
        UpdateFontColors();
    }

    public void UpdateFontColors()
    {
        if (Selected)
        {
            m_title.insideColorIndex = m_highlightIndex;
            m_artist.insideColorIndex = m_highlightIndex;
            m_number.insideColorIndex = m_highlightIndex;
        }
        else
        {
            m_title.insideColorIndex = m_nonHighlightIndex;
            m_artist.insideColorIndex = m_nonHighlightIndex;
            m_number.insideColorIndex = m_nonHighlightIndex;
        }
    }

    public override void OnClick()
    {
        m_playlist.SongClicked(this);
    }

    public override void ResetTweens()
    {
        // Resets all four tweens with false, as Select does when it stops the pulse, and leaves
        // the select tweens set to play forward.
        m_pulseTweens[0].ResetTween(false);
        m_pulseTweens[1].ResetTween(false);
        m_selectTweens[0].m_playForward = true;
        m_selectTweens[0].ResetTween(false);
        m_selectTweens[1].m_playForward = true;
        m_selectTweens[1].ResetTween(false);
    }
}
