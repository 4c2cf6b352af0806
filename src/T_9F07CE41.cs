/// <summary>
/// Data object of PBL class id 103 (StoryDataObject in the data description), with the members its generated fill routine T_E1035FC4._1CE137281 sets.
/// </summary>
public class T_9F07CE41 : BRAROTOR.EditableDataObject
{
	public string comment { get; set; }
	public string objectName { get; set; }
}
