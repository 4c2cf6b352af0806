namespace BRAROTOR
{
	/// <summary>
	/// A timeline event at one point in time.
	/// </summary>
	public class T_5CE5BCCD : TimelineEvent
	{
	}
}
