namespace _1C948E24B
{
	/// <summary>
	/// Data object of PBL class id 236 (DataEditor.CoreMode.BacktalkMode in the data description), with the members its generated fill routine T_E1035FC4._11CEDCF78 sets.
	/// </summary>
	public class T_C86EEDC7 : BRAROTOR.T_F53DDC15
	{
		public float DrainRate { get; set; }
		public float StartValue { get; set; }
		public float SucceedValue { get; set; }
		public int RequiredPoints { get; set; }
		public int PointsPossible { get; set; }
		public _1C948E24B._14FDF87F1.T_4A9FCA5A BacktalkEnd { get; set; }
		public string Opponent { get; set; }
	}
}
