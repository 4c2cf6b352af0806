/// <summary>
/// A menu button (T_9E2FDFCF) with a highlight sprite and the colour indices its labels take when
/// highlighted and when not; the playlist rows (MusicPlayListSong) are these.
/// </summary>
public class ShinyOptionBar : T_9E2FDFCF
{
    public UISprite m_highlight;
    protected int m_highlightIndex;
    protected int m_nonHighlightIndex;
}
