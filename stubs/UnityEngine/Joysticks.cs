// Stand-in for Unity's joystick list (Input.GetJoystickNames): the host plugs pads in by name and unplugs them.
// A pad's buttons are the KeyCodes JoystickNButtonM (Input.Press), its axes "JoystickK" (Input.SetAxis).
using System.Collections.Generic;

namespace UnityEngine
{
    public static partial class Input
    {
        private static readonly List<string> s_joystickNames = new List<string>();

        /// <summary>Host side: plug in a pad under the name the system reports for it; returns its index.</summary>
        public static int ConnectJoystick(string name)
        {
            s_joystickNames.Add(name);
            return s_joystickNames.Count - 1;
        }

        /// <summary>Host side: unplug every pad.</summary>
        public static void DisconnectJoysticks() { s_joystickNames.Clear(); }
    }
}
