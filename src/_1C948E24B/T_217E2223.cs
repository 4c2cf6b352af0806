namespace _1C948E24B
{
	/// <summary>
	/// Data object of PBL class id 343 (ContentData.VideoData in the data description), with the members its generated fill routine T_E1035FC4.ReadVideoData sets.
	/// </summary>
	public class T_217E2223 : ALRALIA.T_5F9933AE
	{
		public enum eVideoTab
		{
		}
		public string filename { get; set; }
		public string nameKey { get; set; }
		public string descriptionKey { get; set; }
		public string keyArt { get; set; }
		public string keyArtSmall { get; set; }
		public bool available { get; set; }
		public T_217E2223.eVideoTab videoType { get; set; }
	}
}
