namespace ALRALIA._14FDF87F1
{
	/// <summary>
	/// Data object of PBL class id 126, with the members its generated fill routine T_E1035FC4._13160623 sets.
	/// </summary>
	public class T_BBB6DDD9 : BRAROTOR._165972D5F.T_F21F6473
	{
	}
}
