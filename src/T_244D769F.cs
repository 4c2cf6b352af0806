/// <summary>
/// Data object of PBL class id 170 (DataEditor.DataObjectTreed in the data description), with the members its generated fill routine T_E1035FC4.ReadDataObjectTreed sets.
/// </summary>
public class T_244D769F : BRAROTOR.HierarchicalDataObject
{
	public string tagReference { get; set; }
	public bool active { get; set; }
	public string localizationKey { get; set; }
}
