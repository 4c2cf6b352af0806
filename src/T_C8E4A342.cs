/// <summary>
/// Data object of PBL class id 120, with the members its generated fill routine T_E1035FC4._1921F8182 sets.
/// Names an entry of the data scripts (StreamingAssets/Data/DataScripts: journal pages, SMS …) of one group.
/// Nothing in the code says what running it does to the game state, so Do leaves the state as it is and the
/// story goes on; the entry's own window reads its data script.
/// </summary>
public class T_C8E4A342 : T_E9523E3B
{
	public enum eStoryGroupType
	{
	}
	public string dataScriptName { get; set; }
	public T_C8E4A342.eStoryGroupType groupType { get; set; }
	public bool hideNotification { get; set; }

	public override void Do(GameStateModel model)
	{
	}
}
