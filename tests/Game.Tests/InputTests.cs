/*
 * Tests the keyboard wrapper TKeyboard and MouseInput against keys and clicks fed in through the
 * host's Input. It covers key down, held and up, the integer codes keys map to, and clearing keys
 * with or without modifiers. It also covers mouse modes from up through press to hold, eased
 * pointer position, suspension, and queries with no MouseInput left. The constructor clears
 * TKeyboard.s_instance, so the instance each test reads is not one left from an earlier test.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class InputTests : EngineTest
    {
        public InputTests() { TKeyboard.s_instance = null; }

        [Fact]
        public void KeyboardReportsKeysTheHostPresses()
        {
            TKeyboard keyboard = TKeyboard.s_instance;
            Input.Press(KeyCode.A);
            Frames(1);
            Assert.True(keyboard.GetKeyDown(KeyCode.A));
            Assert.True(keyboard.GetKey(KeyCode.A));
            // The key command presses and releases, so afterwards Space is no longer down but
            // reports its key-up.
            Program.Run("key Space");
            Assert.False(keyboard.GetKey(KeyCode.Space));
            Assert.True(keyboard.GetKeyUp(KeyCode.Space));
        }

        [Fact]
        public void InjectedKeysStayDownWhileHeldReleaseOnceAndClearAroundModifiers()
        {
            TKeyboard keyboard = TKeyboard.s_instance;
            // KeyCodeToInt gives 65 for A and 0x72 for F3, and -1 for Space, a key it has no code
            // for; GetKeyDown(-1) is false.
            Assert.Equal(65, keyboard.KeyCodeToInt(KeyCode.A));
            Assert.Equal(0x72, keyboard.KeyCodeToInt(KeyCode.F3));
            Assert.Equal(-1, keyboard.KeyCodeToInt(KeyCode.Space));
            Assert.False(keyboard.GetKeyDown(-1));

            // A key pressed through KeyPressed stays down across frames until released. After
            // release, GetKeyUp is true on the first read only, so the second read returns false.
            keyboard.KeyPressed(keyboard.KeyCodeToInt(KeyCode.B));
            Frames(2);
            Assert.True(keyboard.GetKeyDown(KeyCode.B));
            keyboard.KeyReleased(keyboard.KeyCodeToInt(KeyCode.B));
            Assert.False(keyboard.GetKeyDown(KeyCode.B));
            Assert.True(keyboard.GetKeyUp(KeyCode.B));
            Assert.False(keyboard.GetKeyUp(KeyCode.B));

            keyboard.KeyPressed(keyboard.KeyCodeToInt(KeyCode.LeftShift));
            keyboard.KeyPressed(keyboard.KeyCodeToInt(KeyCode.C));
            // Clearing all keys except the modifier array keeps Shift down and drops C; ClearKeys
            // then drops Shift too.
            keyboard.ClearKeysExcept(TKeyboard.GetModifierOnArray());
            Assert.True(keyboard.ShiftPressed());
            Assert.False(keyboard.GetKey(KeyCode.C));
            Assert.False(keyboard.CtrlPressed());
            keyboard.ClearKeys();
            Assert.False(keyboard.ShiftPressed());
            // Ctrl also counts when pressed from the host, after one frame.
            Input.Press(KeyCode.RightControl);
            Frames(1);
            Assert.True(keyboard.CtrlPressed());
        }

        [Fact]
        public void MouseInputTracksButtonsFromUpToPressToHold()
        {
            var mouse = new GameObject("Mouse").AddComponent<MouseInput>();
            var changes = new List<(eMouseButton, eMouseMode, eMouseMode)>();
            mouse.OnMouseChanged += (b, now, before) => changes.Add((b, now, before));
            // Fifteen clicks keep the right button down: at frame 1 it is a press, by frame 15 a
            // hold, and at frame 16 it is up. Each change raises one event carrying the new and
            // the previous mode.
            for (int i = 0; i < 15; i++) Input.Click(1);
            Frames(1);
            Assert.True(MouseInput.IsMouseButtonDown(eMouseButton.kRight));
            Assert.False(MouseInput.IsMouseButtonHeld(eMouseButton.kRight));
            Frames(14);
            Assert.True(MouseInput.IsMouseButtonHeld(eMouseButton.kRight));
            Frames(1);
            Assert.False(MouseInput.IsMouseButtonDown(eMouseButton.kRight));
            Assert.Equal(new[] {
                (eMouseButton.kRight, eMouseMode.kPress, eMouseMode.kUp),
                (eMouseButton.kRight, eMouseMode.kHold, eMouseMode.kPress),
                (eMouseButton.kRight, eMouseMode.kUp, eMouseMode.kHold) }, changes);
        }

        [Fact]
        public void ShortMouseTapsDoNotAddUpToAHold()
        {
            var mouse = new GameObject("Mouse").AddComponent<MouseInput>();
            var modes = new List<eMouseMode>();
            mouse.OnMouseChanged += (b, now, before) => modes.Add(now);
            // Three taps of eight clicks, ten frames apart, never report a hold, so press time is
            // not summed across taps.
            for (int tap = 0; tap < 3; tap++)
            {
                for (int i = 0; i < 8; i++) Input.Click(1);
                Frames(10);
            }
            Assert.DoesNotContain(eMouseMode.kHold, modes);
        }

        [Fact]
        public void MouseInputFollowsTheMouseWithinATenthOfASecond()
        {
            var mouse = new GameObject("Mouse").AddComponent<MouseInput>();
            // The reported position eases toward the host mouse: partway after three frames,
            // exactly (60, 30) after seven, with no delta left once it has arrived.
            Input.SetMousePosition(new Vector3(60f, 30f, 0f));
            Frames(3);
            Vector2 partway = mouse.GetMousePosition();
            Assert.True(partway.x > 0f && partway.x < 60f);
            Frames(4);
            Assert.Equal(new Vector2(60f, 30f), mouse.GetMousePosition());
            Assert.Equal(0f, MouseInput.GetMouseDeltas().x);
        }

        [Fact]
        public void SuspendedOrMissingMouseInputReportsNoButtons()
        {
            var mouse = new GameObject("Mouse").AddComponent<MouseInput>();
            int events = 0;
            mouse.OnMouseChanged += (b, now, before) => events++;
            // Two clicks then suspension: only the press before suspending raised an event, no
            // button is down, the position falls back to the screen centre, and an unknown button
            // (7) is never down.
            Input.Click(0);
            Input.Click(0);
            Frames(1);
            mouse.MouseInputSuspended = true;
            Frames(1);
            Assert.False(MouseInput.IsMouseButtonDown(eMouseButton.kLeft));
            Assert.Equal(1, events);
            Assert.Equal(new Vector2(Screen.width / 2, Screen.height / 2), mouse.GetMousePosition());
            Assert.False(MouseInput.IsMouseButtonDown((eMouseButton)7));

            // With the component destroyed, the static queries still answer, reporting no button
            // down or held.
            Object.DestroyImmediate(mouse.gameObject);
            Input.Click(0);
            Frames(1);
            Assert.False(MouseInput.IsMouseButtonDown(eMouseButton.kLeft));
            Assert.False(MouseInput.IsMouseButtonHeld(eMouseButton.kLeft));
        }
    }
}
