/// <summary>
/// Font style options valued 0 to 4 in sequence; they are not bit flags.
/// </summary>
public enum eFontType
{
	kNormal,
	kItalic,
	kBold,
	kStrikethrough,
	kUnderline
}
