namespace _1C948E24B._14FDF87F1
{
	/// <summary>
	/// Data object of PBL class id 241 (DataEditor.CoreMode.BacktalkMode.Reference.Hotspotted in the data description), with the members its generated fill routine T_E1035FC4.ReadObject_ClassDataEditor_CoreMode_BacktalkMode_Reference_Hotspotted sets.
	/// </summary>
	public class T_425E4DF5 : BRAROTOR._165972D5F.T_F21F6473
	{
		public _1C948E24B._14FDF87F1.T_20C23D sequenceChanging { get; set; }
		public _1C948E24B._14FDF87F1.T_20C23D sequenceExitDresser { get; set; }
		public _1C948E24B._14FDF87F1.T_20C23D sequenceExitMirror { get; set; }
		public _1C948E24B._14FDF87F1.T_20C23D sequenceBackFromMirror { get; set; }
		public _1C948E24B._14FDF87F1.T_20C23D sequenceToMirror { get; set; }
		public _1C948E24B._14FDF87F1.T_20C23D sequenceToMirrorLoop { get; set; }
		public BRAROTOR.EditableDataObject mainCharacter { get; set; }
		public BRAROTOR.T_4B84CB26 animatedPropObject { get; set; }
		public BRAROTOR.EditableDataObject Hotspot { get; set; }
		public ALRALIA.T_35BF8C49 FreeLookCam { get; set; }
		public UnityEngine.Vector4 CameraAimLimits { get; set; }
		public UnityEngine.Vector2 MouseSensitivityOverride { get; set; }
		public UnityEngine.Vector2 JoystickSensitivityOverride { get; set; }
		public float MomentumCarrythroughOverride { get; set; }
		public bool ReverseLinearControls { get; set; }
		public _1C948E24B._14FDF87F1.T_20C23D DLCDialogChoice01 { get; set; }
		public _1C948E24B._14FDF87F1.T_20C23D DLCDialogChoice02 { get; set; }
		public _1C948E24B._14FDF87F1.T_20C23D DLCDialogChoice03 { get; set; }

		/// <summary>No code plays this node's sequences: it is left at once, by its connections.</summary>
		public override bool ShouldExit()
		{
			return true;
		}

		protected override void _191A4D8E6()
		{
		}
	}
}
