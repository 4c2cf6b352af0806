namespace BRAROTOR
{
	/// <summary>
	/// A timeline event that lasts from its start time to its end time.
	/// </summary>
	public class T_7EEB648C : TimelineEvent
	{
	}
}
