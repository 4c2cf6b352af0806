// Stand-in for NGUI's text layout (NGUIText): it holds the settings of the label last prepared (its width and height
// as the text may fill them, font size, spacing) and breaks a text into the lines that fit that width (WrapText).
// The stand-in's fonts have no glyphs: as in UILabel.CalculatePrintedSize, each character advances half the font
// size plus the horizontal spacing, and a line is the font size plus the vertical spacing high.
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public static partial class NGUIText
{
    public static int rectWidth = 1000000;
    public static int rectHeight = 1000000;
    public static int fontSize = 16;
    public static float spacingX;
    public static float spacingY;

    /// <summary>Takes the label's settings (a label that grows with its text is not bound on that side).</summary>
    internal static void Prepare(UILabel label)
    {
        fontSize = label.fontSize;
        spacingX = label.useFloatSpacing ? label.floatSpacingX : label.spacingX;
        spacingY = label.useFloatSpacing ? label.floatSpacingY : label.spacingY;
        rectWidth = label.overflowMethod == UILabel.Overflow.ResizeFreely ? 1000000 : label.width;
        rectHeight = label.overflowMethod == UILabel.Overflow.ResizeFreely || label.overflowMethod == UILabel.Overflow.ResizeHeight
            ? 1000000 : label.height;
    }

    /// <summary>
    /// Breaks the text into lines no wider than rectWidth, at the spaces between words (a word wider than a line is
    /// cut), keeping its own line breaks; the break replaces the space, so the character count stays the same unless
    /// a word had to be cut. Lines beyond rectHeight are left out. Returns whether the whole text fits.
    /// </summary>
    public static bool WrapText(string text, ref string finalText, out int lineCount, bool keepCharCount)
    {
        lineCount = 0;
        if (string.IsNullOrEmpty(text))
        {
            finalText = string.Empty;
            return true;
        }
        float advance = Mathf.Max(0.01f, fontSize * 0.5f + spacingX);
        int charsPerLine = Mathf.Max(1, Mathf.FloorToInt(rectWidth / advance));
        int maxLines = Mathf.Max(1, Mathf.FloorToInt((rectHeight + spacingY) / (fontSize + spacingY)));
        List<string> lines = new List<string>();
        foreach (string paragraph in text.Split('\n'))
        {
            string line = string.Empty;
            foreach (string word in paragraph.Split(' '))
            {
                string rest = word;
                if (line.Length > 0 && line.Length + 1 + rest.Length <= charsPerLine)
                {
                    line += " " + rest;
                    continue;
                }
                if (line.Length > 0)
                {
                    lines.Add(line);
                }
                while (rest.Length > charsPerLine)
                {
                    lines.Add(rest.Substring(0, charsPerLine));
                    rest = rest.Substring(charsPerLine);
                }
                line = rest;
            }
            lines.Add(line);
        }
        bool fits = lines.Count <= maxLines;
        lineCount = Mathf.Min(lines.Count, maxLines);
        StringBuilder sb = new StringBuilder();
        for (int i = 0; i < lineCount; i++)
        {
            if (i > 0) sb.Append('\n');
            sb.Append(lines[i]);
        }
        finalText = sb.ToString();
        return fits;
    }
}
