namespace BRAROTOR
{
	/// <summary>
	/// An object of a scene: its instance in the level and the timeline events that drive it.
	/// </summary>
	public class T_4B84CB26 : HierarchicalDataObject
	{
	}
}
