namespace ALRALIA
{
	/// <summary>
	/// Data object of PBL class id 156, with the members its generated fill routine T_E1035FC4._1F95C1266 sets.
	/// </summary>
	public class T_FD77464D : BRAROTOR.T_4B84CB26
	{
		public ALRALIA.T_84CA9E43 actor { get; set; }
		public ALRALIA.T_8F32748D neutralAnimation { get; set; }
		public float SpeechNeutralPoseStrength { get; set; }
		public float blinkMinTime { get; set; }
		public float blinkMaxTime { get; set; }
		public float eyeNervousness { get; set; }
		public bool enableDart { get; set; }
		public bool enableBlink { get; set; }
		public bool isMainCharacter { get; set; }
		public _16E58E206.T_DFD666E2 idleBehaviorComponent { get; set; }
		public bool idleUpdateOnStartOverride { get; set; }
		public _16E58E206.T_DFD666E2 defaultDialogBehaviorComponent { get; set; }
		public ALRALIA.T_42CF4D9A currentLookAtEvent { get; set; }
	}
}
