/*
 * Declares MotionClip, which adds nothing to MotionClipBase.
 */
namespace Motion
{
	public class MotionClip : MotionClipBase
	{
	}
}
