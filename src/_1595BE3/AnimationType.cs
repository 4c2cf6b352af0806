/*
 * Direction and disable condition both use -1, 0 and 1, with the sign marking reverse or forward.
 */
namespace _1595BE3
{
	public enum Direction
	{
		Reverse = -1,
		Toggle,
		Forward
	}

	public enum DisableCondition
	{
		DisableAfterReverse = -1,
		DoNotDisable,
		DisableAfterForward
	}

	public enum EnableCondition
	{
		DoNothing,
		EnableThenPlay,
		IgnoreDisabledState = 2
	}
}
