/// <summary>
/// Data object of PBL class id 120, with the members its generated fill routine T_E1035FC4._1921F8182 sets.
/// Names an entry of the data scripts (StreamingAssets/Data/DataScripts: journal pages, SMS …) of one group.
/// Running it reveals the SMS of that name in the phone and raises its notification unless hideNotification
/// (the one caller of UIManager.ShowSMSNotification's arguments); a name no hidden SMS has changes nothing.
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
		T_A6E913D1.Instance.m_dawnUI.ShowSMSNotification(dataScriptName, hideNotification);
	}
}
