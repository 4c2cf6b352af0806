/// <summary>
/// Data object of PBL class id 100 (STExecutableCommand in the data description), with the members its generated fill routine T_E1035FC4._1E4A9467B sets.
/// </summary>
public class T_E9523E3B : BRAROTOR.EditableDataObject
{
	public string objectName { get; set; }
}
