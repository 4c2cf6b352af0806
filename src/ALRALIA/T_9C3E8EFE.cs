namespace ALRALIA
{
	/// <summary>
	/// Data object of PBL class id 165, with the members its generated fill routine T_E1035FC4._11AE159 sets.
	/// </summary>
	public class T_9C3E8EFE : ALRALIA.T_1E7C15EA
	{
		public T_D6554573 conditional { get; set; }
		public bool active { get; set; }
	}
}
