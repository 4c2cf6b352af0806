/// <summary>
/// Play, stop and pause states, valued 0 to 2 in declaration order.
/// </summary>
public enum TimelineGamePlayState
{
	Play,
	Stop,
	Pause
}
