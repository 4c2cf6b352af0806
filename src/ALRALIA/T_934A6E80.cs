using System.Linq;
using BRAROTOR._165972D5F;

namespace ALRALIA
{
	/// <summary>
	/// Camera markers define transitions between scenes using cameras.
	/// These cameras are in effect from the start of this marker to the next
	/// or to the end of the sequence
	/// </summary>
	public class T_934A6E80 : BRAROTOR.T_5CE5BCCD
	{
		public enum ListenerMode
		{
			Camera,
			Character
		}

		/// <summary>
		/// Defaults to Character, so the listener stays on the character unless the marker asks for
		/// the camera.
		/// </summary>
		private ListenerMode listenerModeData = ListenerMode.Character;

		/// <summary>
		/// Read by the main-timeline object when this marker wins, to set the audio listener mode.
		/// </summary>
		public ListenerMode listenerType
		{
			get { return listenerModeData; }
			set { listenerModeData = value; }
		}

		/// <summary>
		/// Without a camera the marker is ignored during selection.
		/// </summary>
		[BRAROTOR.PropertyTagA]
		public T_35BF8C49 cam { get; set; }
	}
}
