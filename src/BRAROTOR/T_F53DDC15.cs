namespace BRAROTOR
{
	/// <summary>
	/// A mode of a sequence: which timeline events play on which scene objects.
	/// </summary>
	public class T_F53DDC15 : HierarchicalDataObject
	{
	}
}
