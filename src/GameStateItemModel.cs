/// <summary>
/// Data object of PBL class id 102, with the members its generated fill routine T_E1035FC4._1C1B18D7E sets.
/// </summary>
public class GameStateItemModel : T_B3312BBE
{
	public T_20DE3741 storyItem { get; set; }
	public T_EE20AC91 currentOwnedBy { get; set; }
}
