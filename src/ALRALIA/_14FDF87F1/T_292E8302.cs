namespace ALRALIA._14FDF87F1
{
	/// <summary>
	/// Data object of PBL class id 127, with the members its generated fill routine T_E1035FC4._1578C8768 sets.
	/// </summary>
	public class T_292E8302 : BRAROTOR._165972D5F.T_F21F6473
	{
	}
}
