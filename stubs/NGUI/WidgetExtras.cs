// Stand-in for the parts of NGUI's widgets that the game's windows call beyond the basics in Widgets.cs: a widget's
// kept aspect ratio, a sprite's atlas data, fill and gradient, a label's overflow, spacing, printed size and the
// localized copy the game's labels can carry, a table's laid-out children, a progress bar's foreground, and the UI camera's pointer modes.
// Nothing is drawn: printed sizes come from a fixed advance per character (the stand-in's fonts have no glyphs).
using System.Collections.Generic;
using UnityEngine;

public partial class UIWidget
{
    public enum AspectRatioSource { Free, BasedOnWidth, BasedOnHeight }

    private AspectRatioSource mKeepAspectRatio = AspectRatioSource.Free;
    public float aspectRatio = 1f;

    /// <summary>Choosing a kept side takes the present width/height as the ratio to keep.</summary>
    public AspectRatioSource keepAspectRatio
    {
        get { return mKeepAspectRatio; }
        set
        {
            mKeepAspectRatio = value;
            if (value != AspectRatioSource.Free && height > 0) aspectRatio = (float)width / height;
        }
    }

    /// <summary>Sets both sides, the kept side deciding the other through the aspect ratio.</summary>
    public void SetDimensions(int w, int h)
    {
        if (mKeepAspectRatio == AspectRatioSource.BasedOnWidth) h = Mathf.RoundToInt(w / aspectRatio);
        else if (mKeepAspectRatio == AspectRatioSource.BasedOnHeight) w = Mathf.RoundToInt(h * aspectRatio);
        mWidth = w;
        mHeight = h;
        onChange?.Invoke();
    }
}

/// <summary>A sprite of an atlas: its name, size and the transparent padding around it.</summary>
public class UIAtlasSprite
{
    public string name;
    public int width;
    public int height;
    public int paddingLeft;
    public int paddingRight;
    public int paddingTop;
    public int paddingBottom;
}

public partial class UIAtlas
{
    public List<UIAtlasSprite> spriteList = new List<UIAtlasSprite>();

    public UIAtlasSprite GetSprite(string name) => spriteList.Find(s => s.name == name);
}

public partial class UISprite
{
    public bool applyGradient;
    private float mFillAmount = 1f;

    /// <summary>How much of a filled sprite shows, 0..1.</summary>
    public float fillAmount
    {
        get { return mFillAmount; }
        set { mFillAmount = Mathf.Clamp01(value); }
    }

    /// <summary>The atlas data of the sprite shown, or null without an atlas or such a sprite.</summary>
    public UIAtlasSprite GetAtlasSprite() => atlas != null ? atlas.GetSprite(spriteName) : null;
}

public partial class UILabel
{
    public enum Overflow { ShrinkContent, ClampContent, ResizeFreely, ResizeHeight }

    public Overflow overflowMethod = Overflow.ShrinkContent;
    public int overflowWidth;
    public bool useFloatSpacing;
    public float floatSpacingX;
    public float floatSpacingY;
    public int spacingX;
    public int spacingY;

    /// <summary>The game's labels can carry a second label that shows the localized text; the first keeps the key.</summary>
    public UILabel m_localizedLabel;
    public UILabel LocalizedLabel => m_localizedLabel;

    /// <summary>
    /// The size the text takes on one line per line break: each character advances half the font size plus the
    /// horizontal spacing, each line is the font size plus the vertical spacing high.
    /// </summary>
    public Vector2 CalculatePrintedSize(string value)
    {
        if (string.IsNullOrEmpty(value)) return Vector2.zero;
        float sx = useFloatSpacing ? floatSpacingX : spacingX;
        float sy = useFloatSpacing ? floatSpacingY : spacingY;
        string[] lines = value.Split('\n');
        int longest = 0;
        foreach (string line in lines) longest = Mathf.Max(longest, line.Length);
        return new Vector2(longest * (fontSize * 0.5f + sx), lines.Length * fontSize + (lines.Length - 1) * sy);
    }

    /// <summary>Re-reads the text for the key, hands the label's text to its localized copy and prepares NGUIText's layout with this label.</summary>
    public void UpdateIdolNguiText()
    {
        Localize();
        if (m_localizedLabel != null) m_localizedLabel.text = text;
        NGUIText.Prepare(this);
    }
}

public partial class UITable
{
    /// <summary>Fills the list with the children the table lays out (the active ones when it hides inactive), in order.</summary>
    public List<Transform> GetChildList(List<Transform> list)
    {
        if (list == null) list = new List<Transform>();
        list.Clear();
        for (int i = 0; i < transform.childCount; i++)
        {
            Transform child = transform.GetChild(i);
            if (!hideInactive || child.gameObject.activeSelf) list.Add(child);
        }
        return list;
    }
}

public partial class UIProgressBar
{
    /// <summary>The widget that shows the filled part.</summary>
    public UIWidget foregroundWidget;
}

public partial class UICamera
{
    /// <summary>How the pointer moves: the free mouse, a cursor steered by the pad, or pad directions only.</summary>
    public enum MouseState { Mouse, Cursor, Controller }
}
