namespace Motion
{
	/// <summary>
	/// The base of motion clips; its callers use no member of it.
	/// </summary>
	public class MotionClipBase
	{
	}
}
