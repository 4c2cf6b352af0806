namespace _1C948E24B
{
	/// <summary>
	/// Data object of PBL class id 334 (ContentData.EpisodeData in the data description), with the members its generated fill routine T_E1035FC4._1F361B5EC sets.
	/// </summary>
	public class T_3502BF5D : ALRALIA.T_5F9933AE
	{
		public string nameKey { get; set; }
		public string keyArt { get; set; }
		public string prodIdXB { get; set; }
		public string prodIdPS4 { get; set; }
		public string prodIdSteam { get; set; }
		public _1C948E24B.T_224FE4D7 initialMenu { get; set; }
		public _1C948E24B.T_224FE4D7 finishedEpisodeMenu { get; set; }
		public string keyArtSmall { get; set; }
	}
}
