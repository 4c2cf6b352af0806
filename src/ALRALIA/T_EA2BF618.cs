namespace ALRALIA
{
	/// <summary>
	/// Data object of PBL class id 198 (PrototyperData.TimelineDurationEvent in the data description), with the members its generated fill routine T_E1035FC4.ReadObject_ClassPrototyperData_TimelineDurationEvent sets.
	/// </summary>
	public class T_EA2BF618 : BRAROTOR.T_7EEB648C
	{
		public UnityEngine.Vector3 localPosition { get; set; }
		public UnityEngine.Quaternion localRotation { get; set; }
		public UnityEngine.Vector3 localScale { get; set; }
		public bool killParticlesAtEnd { get; set; }
		public BRAROTOR.EditableDataObject ParticlesModel { get; set; }
		public bool emitWhenPaused { get; set; }
		public bool emitEnabled { get; set; }
		public string attachmentPoint { get; set; }
		public UnityEngine.Vector3 attachmentOffset { get; set; }
	}
}
