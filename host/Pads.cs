// The host's pads: `pad connect NAME` plugs in a pad under the name the system gives it (an Xbox pad is also an
// XInput pad, which rumbles), `pad button N` presses its button N, `pad axis N VALUE` holds its axis N at VALUE,
// `pad disconnect` unplugs them all, `pad` prints each pad with its motors.
using System;
using System.Globalization;
using UnityEngine;
using XInputDotNetPure;

public static class Pads
{
    public static void Run(string command, string args)
    {
        switch (command)
        {
            case "connect":
                int index = Input.ConnectJoystick(args);
                if (args.IndexOf("xbox", StringComparison.OrdinalIgnoreCase) >= 0 && index < 4) GamePad.Connect((PlayerIndex)index);
                Engine.Frame();
                break;
            case "disconnect":
                Input.DisconnectJoysticks();
                GamePad.DisconnectAll();
                Engine.Frame();
                break;
            case "button":
                Input.Press(KeyCode.Joystick1Button0 + int.Parse(args));
                Engine.Frame();
                Engine.Frame();
                break;
            case "axis":
                string[] a = args.Split(' ');
                Input.SetAxis("Joystick" + int.Parse(a[0]), float.Parse(a[1], CultureInfo.InvariantCulture));
                Engine.Frame();
                break;
            case "":
                string[] names = Input.GetJoystickNames();
                for (int i = 0; i < names.Length; i++)
                {
                    string motors = i < 4 && GamePad.GetState((PlayerIndex)i).IsConnected
                        ? FormattableString.Invariant($" rumble {GamePad.GetVibration((PlayerIndex)i).left:0.##} {GamePad.GetVibration((PlayerIndex)i).right:0.##}") : "";
                    Console.WriteLine($"pad {i} \"{names[i]}\"{motors}");
                }
                break;
            default:
                throw new ArgumentException("unknown pad command " + command);
        }
    }
}
