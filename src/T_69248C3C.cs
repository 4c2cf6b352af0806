/// <summary>
/// Data object of PBL class id 109, with the members its generated fill routine T_E1035FC4._1A597C sets.
/// </summary>
public class T_69248C3C : T_9F07CE41
{
	public int initialValue { get; set; }
}
