/// <summary>
/// Data object of PBL class id 112, with the members its generated fill routine T_E1035FC4._1FC463194 sets.
/// </summary>
public class T_EBF56254 : T_D6554573
{
	public enum eCompareOp
	{
	}
	public T_EBF56254.eCompareOp thisOp { get; set; }
	public string leftVariable { get; set; }
	public string rightVariable { get; set; }
	public int rightVal { get; set; }
}
