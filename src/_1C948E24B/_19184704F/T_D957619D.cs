namespace _1C948E24B._19184704F
{
	/// <summary>
	/// Data object of PBL class id 252 (EventNarrative.MarkerEvent.DisplayEvent in the data description), with the members its generated fill routine T_E1035FC4.ReadObject_ClassEventNarrative_MarkerEvent_DisplayEvent sets.
	/// </summary>
	public class T_D957619D : BRAROTOR.T_5CE5BCCD
	{
		public enum eOverlayAction
		{
		}
		public T_D957619D.eOverlayAction action { get; set; }
		public float actionDuration { get; set; }
		public T_A7F99C25.eCookieChoices binocularChoice { get; set; }
		public bool dontUseDefaultPos { get; set; }
		public float actionXPos { get; set; }
		public float actionYPos { get; set; }
	}
}
