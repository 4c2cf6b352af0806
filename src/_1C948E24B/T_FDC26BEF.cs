namespace _1C948E24B
{
	/// <summary>
	/// Data object of PBL class id 360 (ContentData.SongData in the data description), with the members its generated fill routine T_E1035FC4._1BD084FA8 sets.
	/// </summary>
	public class T_FDC26BEF : ALRALIA.T_5F9933AE
	{
		public string cueName { get; set; }
		public string sheetName { get; set; }
		public string songName { get; set; }
		public string artist { get; set; }
	}
}
