/// <summary>
/// Data object of PBL class id 118, with the members its generated fill routine T_E1035FC4._11FE27B4B sets.
/// </summary>
public class T_81306F0B : BRAROTOR.EditableDataObject
{
	public enum StoryVerbFlag
	{
	}
	public enum eInteractionLoc
	{
	}
	public T_81306F0B.eInteractionLoc interactionLocation { get; set; }
	public T_81306F0B.StoryVerbFlag flags { get; set; }
}
