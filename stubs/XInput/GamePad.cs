// Stand-in for XInputDotNetPure, the XInput gamepad wrapper: up to four pads (PlayerIndex) that the host plugs in
// and out (GamePad.Connect/Disconnect); GetState reports whether a pad is connected, SetVibration sets its two
// motors, which the host reads back (GamePad.GetVibration). No device is touched.
namespace XInputDotNetPure
{
    public enum PlayerIndex { One, Two, Three, Four }

    public struct GamePadState
    {
        public bool IsConnected { get; internal set; }
    }

    public static class GamePad
    {
        private static readonly bool[] s_connected = new bool[4];
        private static readonly float[] s_left = new float[4];
        private static readonly float[] s_right = new float[4];

        public static GamePadState GetState(PlayerIndex playerIndex) => new GamePadState { IsConnected = s_connected[(int)playerIndex] };

        /// <summary>Sets both motors of a connected pad; a pad that is not plugged in keeps still.</summary>
        public static void SetVibration(PlayerIndex playerIndex, float leftMotor, float rightMotor)
        {
            int i = (int)playerIndex;
            if (!s_connected[i]) return;
            s_left[i] = leftMotor;
            s_right[i] = rightMotor;
        }

        /// <summary>Host side: plug a pad in.</summary>
        public static void Connect(PlayerIndex playerIndex) { s_connected[(int)playerIndex] = true; }

        /// <summary>Host side: unplug a pad; its motors stop.</summary>
        public static void Disconnect(PlayerIndex playerIndex)
        {
            int i = (int)playerIndex;
            s_connected[i] = false;
            s_left[i] = s_right[i] = 0f;
        }

        /// <summary>Host side: the strengths the game last set on a pad's left and right motors.</summary>
        public static (float left, float right) GetVibration(PlayerIndex playerIndex) => (s_left[(int)playerIndex], s_right[(int)playerIndex]);

        /// <summary>Host side: unplug every pad.</summary>
        public static void DisconnectAll()
        {
            for (int i = 0; i < 4; i++) Disconnect((PlayerIndex)i);
        }
    }
}
