/// <summary>
/// Data object of PBL class id 106, with the members its generated fill routine T_E1035FC4._1FF613BD1 sets.
/// </summary>
public class T_EE20AC91 : T_28222631
{
	public enum eSex
	{
	}
	public T_EE20AC91.eSex sex { get; set; }
}
