namespace _1C948E24B
{
	/// <summary>
	/// Data object of PBL class id 347 (ContentData.AchievementData in the data description), with the members its generated fill routine T_E1035FC4._14E6FF6CF sets.
	/// </summary>
	public class T_B29E3980 : ALRALIA.T_5F9933AE
	{
		public string idKey { get; set; }
		public T_D6554573 UnlockCondition { get; set; }
		public int TrophyIndex { get; set; }
		public System.Collections.Generic.List<string> UnlockRelevantValues { get; set; }
		public int AchievementIndex { get; set; }
	}
}
