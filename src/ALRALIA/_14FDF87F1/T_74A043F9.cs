namespace ALRALIA._14FDF87F1
{
	/// <summary>
	/// Data object of PBL class id 125, with the members its generated fill routine T_E1035FC4._1826B80C7 sets.
	/// </summary>
	public class T_74A043F9 : BRAROTOR._165972D5F.T_F21F6473
	{
	}
}
