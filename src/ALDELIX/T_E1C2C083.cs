namespace ALDELIX
{
	/// <summary>
	/// Data object of PBL class id 34 (EngineData.PrefabData in the data description), with the members its generated fill routine T_E1035FC4._1F13AB6B0 sets.
	/// </summary>
	public class T_E1C2C083 : BRAROTOR.T_DF4651CC
	{
		public BRAROTOR.T_1FCDEA54 m_prefabAsset { get; set; }
	}
}
