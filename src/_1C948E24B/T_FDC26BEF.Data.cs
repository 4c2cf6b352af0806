namespace _1C948E24B
{
	/// <summary>
	/// The data-object half of the song record: the base and the members its generated fill routine
	/// T_E1035FC4._1BD084FA8 sets beside the cue.
	/// </summary>
	public partial class T_FDC26BEF : ALRALIA.T_5F9933AE
	{
		public string songName { get; set; }
		public string artist { get; set; }
	}
}
