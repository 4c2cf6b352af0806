/*
 * Reads one XInput gamepad and sends rumble to it. Each GetInputStateScript call first makes sure
 * a controller slot is chosen, rescanning when none is set or the last stored state shows no
 * connection. It then moves the current state into prevState and polls the chosen slot again.
 * Every vibration override sends both motor values to that same slot, clamped to 0..1, and ignores
 * the type argument.
 */
using UnityEngine;
using XInputDotNetPure;

public class T_65ACB6BA : T_71CD6AAB
{
	bool playerIndexSet = false;
	PlayerIndex playerIndex;
	GamePadState state;
	GamePadState prevState;		
	#region override
    protected override void SetXBoxVibScript(T_71CD6AAB.T_5E6EF0BE eType_, float left, float right)
    {
		GamePad.SetVibration(playerIndex, Mathf.Clamp(left, 0, 1), Mathf.Clamp(right, 0, 1));
    }

    protected override void SetGlobalXBoxVibScript(T_71CD6AAB.T_5E6EF0BE eType_, float left, float right)
    {
		GamePad.SetVibration(playerIndex, Mathf.Clamp(left, 0, 1), Mathf.Clamp(right, 0, 1));
    }

    protected override void SetXBoxVibScriptToZero()
    {
		GamePad.SetVibration(playerIndex, 0, 0);
    }

    protected override void AdjustSingleVibScript(T_71CD6AAB.T_5E6EF0BE eType_, float fLeftVibration_, float fRightVibration_)
    {
		GamePad.SetVibration(playerIndex, Mathf.Clamp(fLeftVibration_, 0, 1), Mathf.Clamp(fRightVibration_, 0, 1));
    }

	protected override void GetInputStateScript()
	{
		// prevState is read before this call refreshes it, so a controller that drops out is only
		// noticed on a later call.
		if(!playerIndexSet || !prevState.IsConnected)
		{
			// The loop does not stop at the first hit, so the highest connected slot of 0..3 wins.
			// If none is connected, playerIndex keeps its old value and playerIndexSet stays
			// false, so the scan repeats on the next call.
			for (int i = 0; i < 4; ++i)
			{
				PlayerIndex testPlayerIndex = (PlayerIndex)i;
				GamePadState testState = GamePad.GetState(testPlayerIndex);
				if (testState.IsConnected)
				{
					Debug.Log(string.Format("GamePad found {0}", testPlayerIndex));
					playerIndex = testPlayerIndex;
					playerIndexSet = true;
				}
			}
		}
		
		prevState = state;
		state = GamePad.GetState(playerIndex);
	}
	#endregion override
	public override void ControllerChanged( ulong newController )
	{

	}
}
