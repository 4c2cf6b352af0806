/// <summary>
/// Data object of PBL class id 101 (GameStateObjectModel in the data description), with the members its generated fill routine T_E1035FC4._1F0DA58FE sets.
/// </summary>
public class T_B3312BBE : BRAROTOR.EditableDataObject
{
	public string objectName { get; set; }
}
