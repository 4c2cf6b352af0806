namespace ALRALIA
{
	/// <summary>
	/// Data object of PBL class id 82, with the members its generated fill routine T_E1035FC4._17FAF1B5F sets.
	/// </summary>
	public class T_12848B04 : BRAROTOR.T_5CE5BCCD
	{
		public enum BehaviorSeqEventType
		{
			Play,
			PlayLoop,
			StopNow,
		}
		public ALRALIA.T_58A5E6E2 sequence { get; set; }
		public T_12848B04.BehaviorSeqEventType Type { get; set; }
	}
}
