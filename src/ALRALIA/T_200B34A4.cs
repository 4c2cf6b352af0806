namespace ALRALIA
{
	/// <summary>
	/// Data object of PBL class id 181 (PrototyperData.MessageObject in the data description), with the members its generated fill routine T_E1035FC4._1D3EFF81B sets.
	/// </summary>
	public class T_200B34A4 : ALRALIA.T_1E7C15EA
	{
		public string sender { get; set; }
		public string content { get; set; }
	}
}
