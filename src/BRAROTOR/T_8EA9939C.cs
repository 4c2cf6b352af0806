namespace BRAROTOR
{
	/// <summary>
	/// Data object of PBL class id 251 (DataEditor.Graph.Serialized.KeyablePropertyValue in the data description), with the members its generated fill routine T_E1035FC4._1311449DC sets.
	/// </summary>
	public class T_8EA9939C
	{
		public string className { get; set; }
		public string propertyName { get; set; }
		public BRAROTOR.PropertyType propertyType { get; set; }
		public object propertyValue { get; set; }
	}
}
