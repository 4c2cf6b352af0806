/// <summary>
/// Data object of PBL class id 115, with the members its generated fill routine T_E1035FC4._1B483FEAF sets.
/// </summary>
public class T_E683C16F : T_E9523E3B
{
	public enum eItemOp
	{
	}
	public T_E683C16F.eItemOp thisOp { get; set; }
	public string giveTarget { get; set; }
	public string giveObject { get; set; }
}
