// Stand-in for a key (or mouse or pad button) kept down: Input.Hold presses it on the next frame and keeps it
// held on the frames after, until Input.Release lets it come up.
using System.Collections.Generic;

namespace UnityEngine
{
    public static partial class Input
    {
        private static readonly HashSet<KeyCode> s_holding = new HashSet<KeyCode>();

        /// <summary>Host side: press a key and keep it down.</summary>
        public static void Hold(KeyCode key)
        {
            s_holding.Add(key);
            Press(key);
        }

        /// <summary>Host side: let a held key come up on the next frame.</summary>
        public static void Release(KeyCode key) { s_holding.Remove(key); }
    }
}
