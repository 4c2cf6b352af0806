namespace ALDELIX
{
	/// <summary>
	/// Data object of PBL class id 24, with the members its generated fill routine T_E1035FC4._12539D8CE sets.
	/// </summary>
	public class T_E5431E8F : BRAROTOR.T_DF4651CC
	{
		public BRAROTOR.T_1FCDEA54 m_sceneAsset { get; set; }
		public bool additiveScene { get; set; }
	}
}
