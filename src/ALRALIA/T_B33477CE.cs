namespace ALRALIA
{
	// Behaviour markers are used to switch between timelines to trigger a certain behaviour.
	// E.g. traffic sequence, ambient city/characters etc.
	// These do not switch between a specific game state/mode or variation
	public class T_B33477CE : BRAROTOR.T_5CE5BCCD
	{
		/// <summary>
		/// Markers without a sequence are never selected.
		/// </summary>
		[BRAROTOR.PropertyTagA]
		public T_58A5E6E2 sequence { get; set; }

		/// <summary>
		/// Optional. When set and different from the active camera, it is switched to as the
		/// behaviour starts.
		/// </summary>
		[BRAROTOR.PropertyTagA]
		public T_35BF8C49 cam { get; set; }
	}
}
