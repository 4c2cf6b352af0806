namespace _1C948E24B._14FDF87F1
{
	/// <summary>
	/// Data object of PBL class id 239 (DataEditor.CoreMode.BacktalkMode.Singular in the data description), with the members its generated fill routine T_E1035FC4._1D5C0F6F3 sets.
	/// </summary>
	public class T_79319CFF : BRAROTOR._165972D5F.T_F21F6473
	{
	}
}
