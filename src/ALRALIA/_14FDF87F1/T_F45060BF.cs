namespace ALRALIA._14FDF87F1
{
	/// <summary>
	/// Data object of PBL class id 124 (PrototyperData.GraphObjects.SequenceGraphObject in the data description), with the members its generated fill routine T_E1035FC4._180FFEE35 sets.
	/// </summary>
	public class T_F45060BF : BRAROTOR._165972D5F.T_F21F6473
	{
	}
}
