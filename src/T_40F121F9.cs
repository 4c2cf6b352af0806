/// <summary>
/// Data object of PBL class id 113, with the members its generated fill routine T_E1035FC4._150799D39 sets.
/// </summary>
public class T_40F121F9 : T_D6554573
{
	public enum eCompoundOp
	{
	}
	public T_D6554573 lhs { get; set; }
	public T_D6554573 rhs { get; set; }
	public T_40F121F9.eCompoundOp compoundOp { get; set; }
}
