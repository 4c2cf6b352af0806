/// <summary>
/// The four directions of the interact menu.
/// </summary>
public enum eInteractMenu
{
	kUp,
	kRight,
	kDown,
	kLeft
}
