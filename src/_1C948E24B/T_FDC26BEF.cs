namespace _1C948E24B
{
	/// <summary>
	/// A song of the jukebox (PBL class id 360, ContentData.SongData in the data description): the cue
	/// that plays it and the cue sheet that holds the cue.
	/// </summary>
	public partial class T_FDC26BEF
	{
		public string cueName { get; set; }
		public string sheetName { get; set; }
	}
}
