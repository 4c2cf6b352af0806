namespace BRAROTOR
{
	/// <summary>
	/// The root of a project's data: the scenes, modes and objects it holds.
	/// </summary>
	public class T_1C4E8E29 : HierarchicalDataObject
	{
	}
}
