namespace _1C948E24B
{
	/// <summary>
	/// Data object of PBL class id 238 (DataEditor.CoreMode.ModeObjectTree in the data description), with the members its generated fill routine T_E1035FC4._1867BEB9D sets.
	/// </summary>
	public class T_B5C3F8AC : BRAROTOR.HierarchicalDataObject
	{
		public float BacktalkValue { get; set; }
	}
}
