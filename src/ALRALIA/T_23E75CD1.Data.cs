namespace ALRALIA
{
	/// <summary>
	/// Data object of PBL class id 177 (PrototyperData.LocationSceneObject in the data description), with the members its generated fill routine T_E1035FC4.ReadLocationSceneObject sets.
	/// </summary>
	public partial class T_23E75CD1 : BRAROTOR.T_4B84CB26
	{
		public BRAROTOR.EditableDataObject location { get; set; }
		public BRAROTOR.T_4B84CB26 sunShaftsCaster { get; set; }

		/// <summary>The camera the location's instance carries, if any.</summary>
		public UnityEngine.Camera LocationMainCamera
		{
			get { return Instance != null ? Instance.GetComponentInChildren<UnityEngine.Camera>() : null; }
		}

		/// <summary>The location's camera comes with its instance, so it changes when the instance does.</summary>
		public event System.Action LocationCameraChangedEvent
		{
			add { InstanceChangedEvent += value; }
			remove { InstanceChangedEvent -= value; }
		}
	}
}
