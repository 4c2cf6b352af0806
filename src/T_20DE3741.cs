/// <summary>
/// Data object of PBL class id 104, with the members its generated fill routine T_E1035FC4._1BD15D981 sets.
/// </summary>
public class T_20DE3741 : T_9F07CE41
{
	public T_EE20AC91 initalOwnedBy { get; set; }
	public string textureName { get; set; }
}
