/// <summary>
/// Data object of PBL class id 122, with the members its generated fill routine T_E1035FC4._1E495E97A sets.
/// </summary>
public class T_6A7DF63A : T_E9523E3B
{
	public enum eValueOp
	{
	}
	public T_6A7DF63A.eValueOp thisOp { get; set; }
	public int opVal { get; set; }
	public string variable { get; set; }
}
