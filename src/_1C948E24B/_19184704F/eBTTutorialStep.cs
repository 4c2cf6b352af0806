/*
 * Ordered tutorial steps from kNone through choices to kFailure and kDone.
 */
namespace _1C948E24B._19184704F
{
	public enum eBTTutorialStep
	{
		kNone,
		kStarted,
		kDescription,
		kBedtime,
		kBedtimeChoices,
		kCute,
		kCuteChoices,
		kPlayground,
		kFailure,
		kDone
	}
}
