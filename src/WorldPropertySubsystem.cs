/// <summary>
/// The world-property subsystem the gaze gizmo keeps a reference to; the gizmo calls nothing on it.
/// </summary>
public class WorldPropertySubsystem
{
}
