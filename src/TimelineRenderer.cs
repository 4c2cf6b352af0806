/// <summary>
/// The component the timeline manager puts on its object and hands to every timeline it makes.
/// </summary>
public class TimelineRenderer : UnityEngine.MonoBehaviour
{
}
