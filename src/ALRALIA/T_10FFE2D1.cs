namespace ALRALIA
{
	/// <summary>
	/// Data object of PBL class id 250 (PrototyperData.BlendWeights.Wrinkles.WrinkledCharacter.TimelineWrinkleEvent in the data description), with the members its generated fill routine T_E1035FC4._1FE0B6F60 sets.
	/// </summary>
	public class T_10FFE2D1 : BRAROTOR.T_7EEB648C
	{
		public float WrinkleWeight0 { get; set; }
		public float WrinkleWeight1 { get; set; }
		public float WrinkleWeight2 { get; set; }
		public float WrinkleWeight3 { get; set; }
		public float WrinkleWeight4 { get; set; }
		public float WrinkleWeight5 { get; set; }
		public float WrinkleWeight6 { get; set; }
		public float WrinkleWeight7 { get; set; }
	}
}
