/*
 * Checks how C_InputManager turns keyboard, mouse and emulated pad input into per-action states
 * and axes, and how pads are told apart by name. It also checks how the control scheme follows the
 * device used last, how bindings are replaced and restored, and how RumbleManager drives the pad
 * motors. The constructor resets static state, namely connected pads, the scheme-change listener,
 * the scheme and the keyboard instance, because statics outlive a test instance. Each test calls
 * Start to build the first scene and takes the manager from GameManager. Console commands through
 * Program.Run emulate pads and keys, and Frames advances the updates that move states from down to
 * held to up.
 */
using System.Collections.Generic;
using UnityEngine;
using XInputDotNetPure;
using Xunit;

namespace Game.Tests
{
    public class GameInputTests : EngineTest
    {
        public GameInputTests()
        {
            GamePad.DisconnectAll();
            UICamera.onSchemeChange = null;
            UICamera.currentScheme = UICamera.ControlScheme.Mouse;
            // Clearing it leaves no keyboard instance carried over from an earlier test.
            TKeyboard.s_instance = null;
        }

        private static C_InputManager Start()
        {
            Program.BuildFirstScene();
            // One engine frame runs before the input manager is read from GameManager.Instance.
            Engine.Frame();
            return GameManager.Instance.m_inputManager;
        }

        [Fact]
        public void EachGameInputReadsDownHeldAndUpFromItsKeyMouseAndPadBindings()
        {
            C_InputManager input = Start();
            // A held key reads kDown on its first frame and kHeld after that; it reads kUp on the
            // frame after release and kNone one frame later.
            Input.Hold(KeyCode.Space);
            Frames(1);
            Assert.Equal(eInputState.kDown, input.GetInputState(eGameInput.kSkipVideo));
            Frames(1);
            Assert.Equal(eInputState.kHeld, input.GetInputState(eGameInput.kSkipVideo));
            Input.Release(KeyCode.Space);
            Frames(1);
            Assert.Equal(eInputState.kUp, input.GetInputState(eGameInput.kSkipVideo));
            Frames(1);
            Assert.Equal(eInputState.kNone, input.GetInputState(eGameInput.kSkipVideo));

            Input.Click(0);
            Frames(1);
            Assert.Equal(eInputState.kDown, input.GetInputState(eGameInput.kInteract));
            // With the mouse and keyboard checks turned off the click goes unread, which shows
            // that the kInteract down came from the mouse binding.
            Assert.Equal(eInputState.kNone, input.GetInputState(eGameInput.kInteract, chkMouse: false, chkKeyboard: false));

            // Once a pad is connected the same actions read from it: button 1 on this pad counts
            // for both kSkipVideo and kMenuBack.
            Program.Run("pad connect Xbox One For Windows");
            Input.Press(KeyCode.Joystick1Button1);
            Frames(1);
            Assert.Equal(eInputState.kDown, input.GetInputState(eGameInput.kSkipVideo));
            Assert.Equal(eInputState.kDown, input.GetInputState(eGameInput.kMenuBack));
        }

        [Fact]
        public void AxesReadFromKeysSticksAndTheMouse()
        {
            C_InputManager input = Start();
            Input.Hold(KeyCode.D);
            Frames(1);
            // Keyboard axes ramp up, reading 0.5 on the first held frame and 1 on the second.
            Assert.Equal(0.5f, input.GetAxis(eGameInput.kMovementXPositive));
            Frames(1);
            Assert.Equal(1f, input.GetAxis(eGameInput.kMovementXPositive));
            Input.Hold(KeyCode.A);
            Frames(2);
            Assert.Equal(0f, input.GetAxis(eGameInput.kMovementXNegative));
            Input.Release(KeyCode.D);
            Input.Release(KeyCode.A);
            Frames(2);

            Program.Run("pad connect XBOX 360 For Windows");
            Program.Run("pad axis 1 0.6");
            // Pad axes are read at once, with no frames and no ramp; the value matches to 4
            // decimal places.
            Assert.Equal(0.6f, input.GetAxis(eGameInput.kMovementXPositive), 4);
            Program.Run("pad axis 4 -0.25");
            // Each argument gives one component: X from pad axis 1 (0.6), Y from pad axis 4
            // through kCameraXJoy (-0.25), and kNone gives 0.
            Assert.Equal(new Vector3(0.6f, -0.25f, 0f), input.GetAxisVector3(eGameInput.kMovementXPositive, eGameInput.kCameraXJoy, eGameInput.kNone));

            Input.SetAxis("Mouse Y", 0.3f);
            Assert.Equal(0.3f, input.GetAxis(eGameInput.kCameraYMouse));
        }

        [Fact]
        public void BlockedInputReadsAsIdleAndHidesTheMenuCameraUntilUnblocked()
        {
            C_InputManager input = Start();
            // While input is blocked, every read returns idle values and the UI camera is off,
            // even with Return held and the mouse axis at 1.
            input.BlockInput(true);
            Input.Hold(KeyCode.Return);
            Input.SetAxis("Mouse X", 1f);
            Frames(1);
            Assert.True(input.InputBlocked);
            Assert.False(UIController.s_uiCamera.enabled);
            Assert.Equal(eInputState.kNone, input.GetInputState(eGameInput.kMenuSelect));
            Assert.Equal(0f, input.GetAxis(eGameInput.kCameraXMouse));

            // After unblocking, the key that stayed held reads kHeld rather than kDown, and the
            // mouse axis reads 1 again.
            input.BlockInput(false);
            Frames(1);
            Assert.True(UIController.s_uiCamera.enabled);
            Assert.Equal(eInputState.kHeld, input.GetInputState(eGameInput.kMenuSelect));
            Assert.Equal(1f, input.GetAxis(eGameInput.kCameraXMouse));
        }

        [Fact]
        public void APadIsKnownByItsNameAndMapsItsButtonsAndAxesByType()
        {
            C_InputManager input = Start();
            // The Wireless Controller is read as kPS4: button 2 maps to kSkipVideo, and axis 6
            // feeds camera Y inverted, so 0.5 reads as -0.5.
            Program.Run("pad connect Wireless Controller");
            Program.Run("pad connect Generic USB Joystick");
            Input.Press(KeyCode.Joystick1Button2);
            Frames(1);
            Assert.Equal(eInputState.kDown, input.GetInputState(eGameInput.kSkipVideo));
            Assert.Equal(eControlType.kPS4, input.GetControlType());
            Program.Run("pad axis 6 0.5");
            Assert.Equal(-0.5f, input.GetAxis(eGameInput.kCameraYJoy));

            // Reconnected under the XBOX One name, axis 6 no longer feeds camera Y. Axis 5 feeds
            // it uninverted, button 2 maps to kSwapMajorMinor, and the type reads as kXbox360.
            Program.Run("pad disconnect");
            Program.Run("pad connect XBOX One For Windows");
            Assert.Equal(0f, input.GetAxis(eGameInput.kCameraYJoy));
            Program.Run("pad axis 5 0.5");
            Assert.Equal(0.5f, input.GetAxis(eGameInput.kCameraYJoy));
            Input.Press(KeyCode.Joystick1Button2);
            Frames(1);
            Assert.Equal(eInputState.kNone, input.GetInputState(eGameInput.kSkipVideo));
            Assert.Equal(eInputState.kDown, input.GetInputState(eGameInput.kSwapMajorMinor));
            Assert.Equal(eControlType.kXbox360, input.GetControlType());

            // After a Wireless Controller is connected again, the axis named Joystick6_1 and
            // Joystick2Button2 drive the same actions with the PS4 mapping, and the control type
            // follows.
            Program.Run("pad connect Wireless Controller");
            Input.SetAxis("Joystick6_1", 1f);
            Assert.Equal(-0.5f, input.GetAxis(eGameInput.kCameraYJoy));
            Input.Press(KeyCode.Joystick2Button2);
            Frames(1);
            Assert.Equal(eInputState.kDown, input.GetInputState(eGameInput.kSkipVideo));
            Assert.Equal(eControlType.kPS4, input.GetControlType());
        }

        [Fact]
        public void MovingBetweenKeyboardMouseAndAPadSwitchesTheSchemeAndTellsItsListeners()
        {
            C_InputManager input = Start();
            // InputDebug is added with its key checks off; told counts calls to the scheme-change
            // listener.
            GameManager.Instance.gameObject.AddComponent<InputDebug>().m_checkKeys = false;
            int told = 0;
            UICamera.onSchemeChange += () => told++;
            Frames(1);

            Program.Run("pad connect Xbox One For Windows");
            // A pad button switches the scheme to Controller, logs the switch with the control
            // type and tells the listener once.
            Program.Run("pad button 0");
            Assert.Equal(UICamera.ControlScheme.Controller, input.CurrentScheme);
            Assert.Equal(eControlType.kXbox360, input.GetControlType());
            Assert.Contains("Input type switched to Controller - kXbox360", Log.ToString());
            Assert.Equal(1, told);

            // A key switches back to Mouse with type kPC and counts as the second change; the pad
            // axis then counts as the third.
            Program.Run("key W");
            Assert.Equal(UICamera.ControlScheme.Mouse, input.CurrentScheme);
            Assert.Equal(eControlType.kPC, input.GetControlType());
            Input.SetMousePosition(new Vector3(10, 20, 0));
            Program.Run("pad axis 2 1");
            Assert.Equal(UICamera.ControlScheme.Controller, input.CurrentScheme);
            Assert.Equal(3, told);

            // Each platform cycle tells the listener, giving 5 in all. Two cycles reach kPS4 and
            // leave the scheme on Controller.
            input.Debug_CyclePlatform();
            input.Debug_CyclePlatform();
            Assert.Equal(eControlType.kPS4, input.GetControlType());
            Assert.Equal(UICamera.ControlScheme.Controller, input.CurrentScheme);
            Assert.Equal(5, told);
        }

        [Fact]
        public void ANewBindingReplacesTheOldKeysAndRestoreDefaultsBringsThemBack()
        {
            C_InputManager input = Start();
            // The first binding leaves m_input unset, after which GetKeyBinding returns null for
            // kDebugDisplay; the second sets m_input to the action it is bound to.
            input.SetNewKeyBinding(eGameInput.kDebugDisplay, new C_InputKeyBinding(null, new List<KeyCode> { KeyCode.K }, null));
            Assert.Null(input.GetKeyBinding(eGameInput.kDebugDisplay));
            input.SetNewKeyBinding(eGameInput.kSkipVideo, new C_InputKeyBinding(null, new List<KeyCode> { KeyCode.K }, null) { m_input = eGameInput.kSkipVideo });
            Input.Press(KeyCode.K);
            Frames(1);
            Assert.Equal(eInputState.kDown, input.GetInputState(eGameInput.kSkipVideo));
            Frames(1);
            // The frame before lets K's down state pass, so Space, the old key, is checked on its
            // own and no longer triggers kSkipVideo.
            Input.Press(KeyCode.Space);
            Frames(1);
            Assert.Equal(eInputState.kNone, input.GetInputState(eGameInput.kSkipVideo));

            // RestoreDefaults brings Space back for kSkipVideo, and adds kCyclePlatform's P
            // binding only once HasDebugPackage is set.
            input.RestoreDefaults();
            Assert.Equal(new[] { KeyCode.Space }, input.GetKeyBinding(eGameInput.kSkipVideo).m_key);
            Assert.Null(input.GetKeyBinding(eGameInput.kCyclePlatform));
            GameManager.Instance.HasDebugPackage = true;
            input.RestoreDefaults();
            Assert.Equal(new[] { KeyCode.P }, input.GetKeyBinding(eGameInput.kCyclePlatform).m_key);
        }

        [Fact]
        public void RumblesSetThePadsMotorsFadeAndClearAndFreeRoamFadesThemOut()
        {
            Start();
            RumbleManager rumble = GameManager.Instance.m_rumbleManager;
            Program.Run("pad connect Xbox One For Windows");
            // The second and third arguments come back as the left and right motor values. After
            // 45 frames both motors are partly faded, and after 30 more both are off.
            rumble.CreateRumble(0.5f, 0.4f, 0.8f, 0.5f, 0f, false, 0f, 0f, false);
            Frames(2);
            Assert.Equal((0.4f, 0.8f), GamePad.GetVibration(PlayerIndex.One));
            Frames(45);
            (float left, float right) fading = GamePad.GetVibration(PlayerIndex.One);
            Assert.InRange(fading.left, 0.01f, 0.39f);
            Assert.InRange(fading.right, 0.02f, 0.79f);
            Frames(30);
            Assert.Equal((0f, 0f), GamePad.GetVibration(PlayerIndex.One));

            // The rumble whose last argument is true keeps both motors at 1 through 150 frames of
            // free roam, even with the 0.2 rumble running too; ClearAllRumbles zeroes them at
            // once, without a frame.
            rumble.CreateRumble(0f, 1f, 1f, 0f, 0f, false, 0f, 0f, true);
            rumble.CreateRumble(5f, 0.2f, 0.2f, 0f, 0f, false, 0f, 0f, false);
            Frames(1);
            Assert.Equal((1f, 1f), GamePad.GetVibration(PlayerIndex.One));
            GameManager.Instance.m_gameModeManager.SetMode(eGameMode.kFreeRoam);
            Frames(150);
            Assert.Equal((1f, 1f), GamePad.GetVibration(PlayerIndex.One));
            rumble.ClearAllRumbles();
            Assert.Equal((0f, 0f), GamePad.GetVibration(PlayerIndex.One));

            // A plain 5-second rumble started outside free roam is faded out once the mode moves
            // through kDialog into kFreeRoam, so both motors are off after 150 frames.
            rumble.CreateRumble(5f, 0.2f, 0.3f, 0f, 0f, false, 0f, 0f, false);
            GameManager.Instance.m_gameModeManager.SetMode(eGameMode.kDialog);
            GameManager.Instance.m_gameModeManager.SetMode(eGameMode.kFreeRoam);
            Frames(150);
            Assert.Equal((0f, 0f), GamePad.GetVibration(PlayerIndex.One));

            // A pulse without a fade-out goes off after its 0.1 s, on again after the 0.1 s pause, and ends with its time.
            rumble.CreateRumble(0.5f, 0.4f, 0.4f, 0f, 0f, true, 0.1f, 0.1f, false);
            // Nine frames land in the first pause and six more in the next pulse; after 30 further
            // frames the rumble's time is over, and every later frame reads 0.
            Frames(9);
            Assert.Equal((0f, 0f), GamePad.GetVibration(PlayerIndex.One));
            Frames(6);
            Assert.Equal((0.4f, 0.4f), GamePad.GetVibration(PlayerIndex.One));
            Frames(30);
            for (int i = 0; i < 15; i++)
            {
                Frames(1);
                Assert.Equal((0f, 0f), GamePad.GetVibration(PlayerIndex.One));
            }

            // A strength past 1 counts as 1 on the motors' totals, so none of it is left once it ends.
            rumble.CreateRumble(0.1f, 1.5f, 1.5f, 0f, 0f, false, 0f, 0f, false);
            // Fifteen frames end the 0.1 s rumble, and the 0.2 rumble started next reads 0.2
            // alone, so none of the 1.5 remained on the totals.
            Frames(15);
            rumble.CreateRumble(5f, 0.2f, 0.2f, 0f, 0f, false, 0f, 0f, false);
            Frames(1);
            Assert.Equal(0.2f, GamePad.GetVibration(PlayerIndex.One).left, 3);
        }
    }
}
