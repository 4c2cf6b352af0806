/// <summary>
/// Data object of PBL class id 116, with the members its generated fill routine T_E1035FC4._1EE4583AE sets.
/// </summary>
public class T_CB9A7F6E : T_9F07CE41
{
	public System.Collections.Generic.List<T_69248C3C> variables { get; set; }
	public System.Collections.Generic.List<T_20DE3741> items { get; set; }
	public System.Collections.Generic.List<T_EE20AC91> characters { get; set; }
	public System.Collections.Generic.List<T_1AC3CF39> locations { get; set; }
	public System.Collections.Generic.List<T_81306F0B> verbs { get; set; }
}
