/// <summary>
/// The four directions of the interact menu. Order matters: the four directions are cast to and from
/// indices into the prompt's m_choices, so kUp..kLeft stay 0..3 and NONE last.
/// </summary>
public enum eInteractMenu
{
	kUp,
	kRight,
	kDown,
	kLeft,
	NONE
}
