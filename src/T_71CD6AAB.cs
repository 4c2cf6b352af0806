/// <summary>
/// Rumble through an XInput pad: the rumble manager's running totals go to the pad's motors through
/// the driver's vibration calls, and each update polls the pad first so that the driver knows which
/// pad to drive.
/// </summary>
public abstract class T_71CD6AAB : RumbleManager
{
    /// <summary>
    /// Which rumble step sets the motors: a running event, a pulse, or the totals left after an
    /// event ended.
    /// </summary>
    public enum T_5E6EF0BE
    {
        kRumble,
        kPulse,
        kTotals
    }

    protected abstract void SetXBoxVibScript(T_5E6EF0BE eType_, float left, float right);
    protected abstract void SetGlobalXBoxVibScript(T_5E6EF0BE eType_, float left, float right);
    protected abstract void SetXBoxVibScriptToZero();
    protected abstract void AdjustSingleVibScript(T_5E6EF0BE eType_, float fLeftVibration_, float fRightVibration_);
    protected abstract void GetInputStateScript();

    protected override void BeginUpdate()
    {
        GetInputStateScript();
    }

    protected override void UpdateRumble(RumbleEvent rumble, float totalStrengthL, float totalStrengthR)
    {
        SetXBoxVibScript(T_5E6EF0BE.kRumble, totalStrengthL, totalStrengthR);
    }

    protected override void UpdatePulse(RumbleEvent rumble, float totalStrengthL, float totalStrengthR)
    {
        AdjustSingleVibScript(T_5E6EF0BE.kPulse, totalStrengthL, totalStrengthR);
    }

    protected override void UpdateTotals(RumbleEvent removedRumble, float totalStrengthL, float totalStrengthR)
    {
        SetGlobalXBoxVibScript(T_5E6EF0BE.kTotals, totalStrengthL, totalStrengthR);
    }

    protected override void StopAllMotors()
    {
        SetXBoxVibScriptToZero();
    }
}
