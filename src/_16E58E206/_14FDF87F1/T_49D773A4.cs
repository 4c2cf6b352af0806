namespace _16E58E206._14FDF87F1
{
	/// <summary>
	/// Data object of PBL class id 123, with the members its generated fill routine T_E1035FC4._1C350184D sets.
	/// </summary>
	public class T_49D773A4 : BRAROTOR._165972D5F.T_645A627
	{
	}
}
