// Stand-in for the parts of NGUI's text layout the credits read: a bitmap font's glyph table (BMFont, BMGlyph) and
// whether a text has characters the font cannot draw (NGUIText.HasMissingCharacters; a font without a glyph table
// draws every character, as the stand-in's layout does), a label's alignment and printed size (its text wrapped to
// the label's width as NGUIText.WrapText breaks it, measured as UILabel.CalculatePrintedSize measures), and a
// panel's corners in its own space (UIPanel.localCorners: its clip region, else the screen in UI units, around it).
using System.Collections.Generic;
using UnityEngine;

public class BMGlyph
{
    public int index;
    public int width;
    public int height;
    public int advance;
}

public class BMFont
{
    public List<BMGlyph> glyphs = new List<BMGlyph>();

    public bool isValid => glyphs.Count > 0;

    /// <summary>The glyph of the character code, or null when the font has none for it.</summary>
    public BMGlyph GetGlyph(int index)
    {
        for (int i = 0; i < glyphs.Count; i++)
        {
            if (glyphs[i].index == index) return glyphs[i];
        }
        return null;
    }
}

public partial class UIFont
{
    public BMFont bmFont = new BMFont();
}

public static partial class NGUIText
{
    public enum Alignment { Automatic, Left, Center, Right, Justified }

    /// <summary>Whether the font has a glyph table that lacks one of the text's characters.</summary>
    public static bool HasMissingCharacters(UIFont font, string text)
    {
        if (font == null || !font.bmFont.isValid || string.IsNullOrEmpty(text)) return false;
        for (int i = 0; i < text.Length; i++)
        {
            if (font.bmFont.GetGlyph(text[i]) == null) return true;
        }
        return false;
    }
}

public partial class UILabel
{
    public NGUIText.Alignment alignment = NGUIText.Alignment.Automatic;

    /// <summary>The size the text takes once wrapped to the label.</summary>
    public Vector2 printedSize
    {
        get
        {
            NGUIText.Prepare(this);
            string wrapped = string.Empty;
            NGUIText.WrapText(text, ref wrapped, out int _, true);
            return CalculatePrintedSize(wrapped);
        }
    }
}

public partial class UIPanel
{
    /// <summary>Bottom-left, top-left, top-right and bottom-right of the panel's view, in its own space.</summary>
    public Vector3[] localCorners
    {
        get
        {
            Vector4 cr = finalClipRegion;
            float x0 = cr.x - cr.z * 0.5f, y0 = cr.y - cr.w * 0.5f, x1 = cr.x + cr.z * 0.5f, y1 = cr.y + cr.w * 0.5f;
            return new[] { new Vector3(x0, y0), new Vector3(x0, y1), new Vector3(x1, y1), new Vector3(x1, y0) };
        }
    }
}
