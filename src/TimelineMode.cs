/// <summary>
/// Scrub, play-once and continuous modes, valued 0 to 2.
/// </summary>
public enum TimelineMode
{
	kScrub,
	kPlaySingle,
	kPlayContinuous
}
