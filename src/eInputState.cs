/// <summary>
/// Input phases from kNone through kDown and kHeld to kUp, valued 0 to 3.
/// </summary>
public enum eInputState
{
	kNone,
	kDown,
	kHeld,
	kUp
}
