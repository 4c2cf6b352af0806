using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Base for platform rumble back ends. It keeps a list of events and running totals of left and
/// right strength, and subclasses only drive the motors from those totals.
/// </summary>
public abstract class RumbleManager
{
    /// <summary>
    /// Wrapper class around the concerns of multiple controllers about joystick rumbling
    /// </summary>
    public class RumbleEvent
    {
        /// <summary>
        /// Construct a new rumble event
        /// </summary>
        /// <param name="time">Time to run for</param>
        /// <param name="strengthl">Left (high-pitched) motor strength</param>
        /// <param name="strengthr">Right (low-pitched) motor strength</param>
        /// <param name="fadeOutTime">Time to fadeout rumble</param>
        /// <param name="fadeInTime">Time to fade in rumble</param>
        /// <param name="pulse">Whether this is an on-off pulsating rumble</param>
        /// <param name="pulsePauseTime">Time to pause between pulses, if pulse is on</param>
        /// <param name="pulseTime">Time to pulse rumble on and off, if pulse is on</param>
        /// <param name="isContinuous">Set to true to make this rumble run for ever until ClearAllRumbles is called.  Time value will be ignored.</param>
        public RumbleEvent(float time, float strengthl, float strengthr,
            float fadeOutTime = 0.0f, float fadeInTime = 0.0f, bool pulse = false,
            float pulsePauseTime = 0.0f, float pulseTime = 0.0f, bool isContinuous = false)
        {
            // A zero or negative fade time turns the fade off entirely, so the fade math below
            // never divides by a zero duration.
            FadeOut = fadeOutTime > 0.0f;
            float seconds;

            // Each timer starts at its full duration and counts down to zero. Progress is timer /
            // duration, so 1 means the start of a fade and 0 the end.
            TimeFadeOut = seconds = fadeOutTime;
            FadeOutDuration = seconds;

            FadeIn = fadeInTime > 0.0f;
            TimeFadeIn = seconds = fadeInTime;
            FadeInDuration = seconds;

            Pulse = PulseActive = pulse;

            TimePulse = seconds = pulseTime;
            PulseDuration = seconds;
            PulsePauseDuration = pulsePauseTime;

            Continuous = isContinuous;

            // Time counts down each frame, while Duration keeps the requested length for
            // reference.
            Time = Duration = seconds = time;

            StrengthL = strengthl;
            StrengthR = strengthr;

            // A zero or negative time cannot expire normally, so the event is forced to run until
            // it is cleared or faded out.
            if (Continuous || time <= 0.0f)
            {
                Continuous = true;

                if (time <= 0.0f)
                    CoreUtils.Logger.WarningMsg("RumbleEvent: negative time value supplied, Continuous mode will be used.");
            }
            else if (FadeOut)
            {
                // Fade-out interpolates from these captured strengths down to zero, so they must
                // hold the full strengths before fade-in zeroes StrengthL/R below.
                StartFadeStrL = StrengthL;
                StartFadeStrR = StrengthR;
            }

            if (FadeIn)
            {
                // Fade-in starts from zero and ramps towards the originals, so the requested
                // strengths are stashed here first.
                OriginalStrengthL = StrengthL;
                OriginalStrengthR = StrengthR;
                StrengthL = StrengthR = 0.0f;
            }

            // A continuous event has no end time to start fading from, so FadeOut is dropped.
            // StartFadeOut can still fade it later.
            if (Continuous && FadeOut)
            {
                FadeOut = false;
                CoreUtils.Logger.WarningMsg("RumbleEvent: Both Continuous and Fadeout modes specified, Continuous mode will be used.");
            }
        }
        /// <summary>
        /// Stop this rumble now, and fade out its strengths.
        /// </summary>
        /// <param name="fadeTime">Duration to fade out for</param>
        public void StartFadeOut(float fadeTime)
        {
            // The remaining time ends now and the fade-out timer takes the fade window, and pulsing
            // and continuous mode are cancelled so the fade branch in Update takes over on the next
            // tick.
            Time = 0.0f;
            TimeFadeOut = FadeOutDuration = fadeTime;
            FadeOut = true;
            Continuous = Pulse = false;
            // The fade starts from whatever strength is playing now, which may be partway through
            // a fade-in or pulse.
            StartFadeStrL = StrengthL;
            StartFadeStrR = StrengthR;
        }
        /// <summary>
        /// Set whether this event is pulsing
        /// </summary>
        public bool Pulse { get; set; }

        /// <summary>
        /// Whether this rumble will last forever or not
        /// </summary>
        public bool Continuous { get; private set; }

        /// <summary>
        /// Duration of this rumble
        /// </summary>
        public float Duration { get; private set; }

        /// <summary>
        /// Duration of rumble on for pulsing
        /// </summary>
        public float PulseDuration { get; private set; }

        /// <summary>
        /// Duration of rumble fadeout
        /// </summary>
        public float FadeOutDuration { get; private set; }

        /// <summary>
        /// Duration of rumble fade in
        /// </summary>
        public float FadeInDuration { get; private set; }

        /// <summary>
        /// Duration of rumble pause for pulse
        /// </summary>
        public float PulsePauseDuration { get; private set; }

        /// <summary>
        /// Whether this rumble is on its pulse
        /// </summary>
        public bool PulseActive;

        /// <summary>
        /// Whether this rumble is fading out
        /// </summary>
        public bool FadeOut;

        /// <summary>
        /// Whether this event is fading inp
        /// </summary>
        public bool FadeIn;

        /// <summary>
        /// Current time of this rumble
        /// </summary>
        public float Time;

        /// <summary>
        /// Current time of this rumble pulse
        /// </summary>
        public float TimePulse;

        /// <summary>
        /// Current time of this rumble fade in
        /// </summary>
        public float TimeFadeIn;

        /// <summary>
        /// Current time of this rumble fadeout
        /// </summary>
        public float TimeFadeOut;

        /// <summary>
        /// Rumble strength of the left (highpitch) motor.
        /// Ranges between 0-1.
        /// </summary>
        public float StrengthL;

        /// <summary>
        /// Rumble strength of the right (lowpitch) motor.
        /// Ranges between 0-1.
        /// </summary>
        public float StrengthR;

        /// <summary>
        /// Original left (highpitch) motor strength value
        /// </summary>
        public float OriginalStrengthL;

        /// <summary>
        /// Original right (lowpitch) motor strength value
        /// </summary>
        public float OriginalStrengthR;

        /// <summary>
        /// Rumble strength of the left (highpitch) motor.
        /// Ranges between 0-1, varies according to fade out.
        /// </summary>
        public float StartFadeStrL;

        /// <summary>
        /// Rumble strength of the right (lowpitch) motor.
        /// Ranges between 0-1, varies according to fade out.
        /// </summary>
        public float StartFadeStrR;
    }

    /// <summary>
    /// Subclasses receive the summed strengths across all events, not just this event's own
    /// strength.
    /// </summary>
    protected abstract void UpdateRumble(RumbleEvent rumble, float totalStrengthL, float totalStrengthR);
    protected abstract void UpdatePulse(RumbleEvent rumble, float totalStrengthL, float totalStrengthR);
    protected abstract void BeginUpdate();
    protected abstract void StopAllMotors();
    protected abstract void UpdateTotals(RumbleEvent removedRumble, float totalStrengthL, float totalStrengthR);

    private bool paused = false;
    private bool disabled = false;
    /// <summary>
    /// Sum of the strengths of all events currently counted. It is adjusted by deltas, not
    /// recomputed, so every change to an event's strength must go through AddStrength or
    /// RemoveFromTotals.
    /// </summary>
    private float totalStrengthL = 0.0f;
    private float totalStrengthR = 0.0f;

    public bool PauseRumbles
    {
        get { return paused; }
        set
        {
            paused = value;
            // Update returns early while paused, so the motors must be stopped here or they would
            // keep the last strength.
            if (paused)
                StopAllMotors();
        }
    }

    /// <summary>
    /// Setting Disable forces ClearAllRumbles to be called if set to true.
    /// </summary>
    public bool Disable
    {
        get
        {
            return disabled;
        }
        set
        {
            disabled = value;

            if (disabled)
                ClearAllRumbles();
        }
    }

    protected List<RumbleEvent> rumbles = new List<RumbleEvent>();

    /// <summary>
    /// Create a new rumble.  Set pulse for on/off pulsating rumbles.
    /// </summary>
    /// <param name="duration">Rumble duration</param>
    /// <param name="strengthL">Rumble strength left (highpitch) motor, clamped to 0-1 range.</param>
    /// <param name="strengthR">Rumble strength right (lowpitch) motor, clamped to 0-1 range.</param>
    /// <param name="fadeOutTime">Rumble fadeout duration</param>
    /// <param name="fadeInTime">Rumble fadein duration</param>
    /// <param name="pulse">Whether this is a pulse rumble</param>
    /// <param name="pulsePauseTime">Duration between pulses, if pulse is specified</param>
    /// <param name="pulseTime">Duration of pulses, if pulse is specified</param>
    /// <param name="continuous">Set to true to have this rumble stay active until ClearAllRumbles is called.  duration argument will be ignored.</param>
    public void CreateRumble(float duration, float strengthL, float strengthR,
        float fadeOutTime, float fadeInTime, bool pulse,
        float pulsePauseTime, float pulseTime, bool continuous)
    {
        if (Disable)
            return;

        // The event gets clamped strengths, and the totals below add the same clamped values. An
        // input of 1.5 puts 1 on the event and 1 on the total.
        RumbleEvent rumble = new RumbleEvent(duration, Mathf.Clamp(strengthL, 0.0f, 1.0f),
            Mathf.Clamp(strengthR, 0.0f, 1.0f), fadeOutTime, fadeInTime, pulse, pulsePauseTime, pulseTime, continuous);

        rumbles.Add(rumble);

        // A fade-in event starts at zero strength and is added to the totals through AddStrength
        // as it ramps up.
        if (!rumble.FadeIn)
        {
            totalStrengthL += rumble.StrengthL;
            totalStrengthR += rumble.StrengthR;
        }
    }

    /// <summary>
    /// Advance all rumbles by the given time step and drive the motors.
    /// </summary>
    public void Update(float deltaTime)
    {
        if (PauseRumbles)
            return;

        if (rumbles.Count > 0)
        {
            BeginUpdate();

            // Walks backwards so ClearRumble can remove index i without skipping the next element.
            for (int i = rumbles.Count - 1; i > -1; i--)
            {
                RumbleEvent rumble = rumbles[i];

                // Time is frozen during fade-in, so the fade-in time is added on top of the
                // requested duration.
                if (!rumble.FadeIn)
                    rumble.Time -= deltaTime;

                if (rumble.Time < 0.0f)
                    rumble.Time = 0.0f;

                if (rumble.FadeIn)
                {
                    rumble.TimeFadeIn -= deltaTime;
                    if (rumble.TimeFadeIn < 0.0f)
                    {
                        rumble.TimeFadeIn = 0.0f;
                        rumble.FadeIn = false;
                    }

                    // Progress runs from 1 down to 0, so Lerp(original, 0, p) rises from 0 to the
                    // original. Only the delta from the current strength is applied, which keeps
                    // the totals in step.
                    float fadeInProgress = rumble.TimeFadeIn / rumble.FadeInDuration;
                    float deltaL = Mathf.Lerp(rumble.OriginalStrengthL, 0.0f, fadeInProgress) - rumble.StrengthL;
                    float deltaR = Mathf.Lerp(rumble.OriginalStrengthR, 0.0f, fadeInProgress) - rumble.StrengthR;
                    AddStrength(rumble, deltaL, deltaR);
                }
                else if (rumble.FadeOut && (rumble.Pulse || rumble.Time <= 0.0f))
                {
                    float deltaL;
                    float deltaR;

                    // A pulsing event with time left fades across each pulse phase instead. Once
                    // time runs out, it does the final fade-out.
                    if (!rumble.Pulse || rumble.Time <= 0.0f)
                    {
                        rumble.TimeFadeOut -= deltaTime;
                        if (rumble.TimeFadeOut < 0.0f)
                        {
                            // After the fade-out ends, Pulse only stays on for a continuous event.
                            // For anything else Pulse goes false, so the removal branch below can
                            // clear it.
                            rumble.Pulse = rumble.Continuous;
                            rumble.TimeFadeOut = 0.0f;
                        }

                        float fadeOutProgress = rumble.TimeFadeOut / rumble.FadeOutDuration;
                        deltaL = Mathf.Lerp(0.0f, rumble.StartFadeStrL, fadeOutProgress) - rumble.StrengthL;
                        deltaR = Mathf.Lerp(0.0f, rumble.StartFadeStrR, fadeOutProgress) - rumble.StrengthR;
                    }
                    else
                    {
                        rumble.TimePulse -= deltaTime;
                        if (rumble.TimePulse < 0.0f)
                            rumble.TimePulse = 0.0f;

                        float phaseDuration = rumble.PulseActive ? rumble.PulseDuration : rumble.PulsePauseDuration;
                        // The pulse timer counts down within the current on or pause phase. Each
                        // phase ramps strength from the fade start value towards zero.
                        float pulseProgress = rumble.TimePulse / phaseDuration;
                        deltaL = Mathf.Lerp(0.0f, rumble.StartFadeStrL, pulseProgress) - rumble.StrengthL;
                        deltaR = Mathf.Lerp(0.0f, rumble.StartFadeStrR, pulseProgress) - rumble.StrengthR;
                    }

                    AddStrength(rumble, deltaL, deltaR);
                }
                else if (rumble.Pulse)
                {
                    // Without a fade-out the pulse timer counts down here, and the pulse ends with
                    // the event's time, in an on phase, where the event is counted in the totals.
                    rumble.TimePulse = Mathf.Max(rumble.TimePulse - deltaTime, 0.0f);
                    rumble.Pulse = rumble.Continuous || rumble.Time > 0.0f || !rumble.PulseActive;
                }

                if (rumble.Pulse)
                {
                    if (rumble.PulseActive)
                        UpdatePulse(rumble, totalStrengthL, totalStrengthR);

                    // Exact zero is reliable here because every timer is clamped to 0 when it goes
                    // below it.
                    if (rumble.TimePulse == 0.0f)
                    {
                        rumble.PulseActive = !rumble.PulseActive;

                        if (rumble.PulseActive)
                        {
                            rumble.TimePulse = rumble.PulseDuration;
                            // Entering the on phase adds the event back into the totals. The pause
                            // phase removes it, so a pause contributes nothing.
                            totalStrengthL += rumble.StrengthL;
                            totalStrengthR += rumble.StrengthR;
                        }
                        else
                        {
                            rumble.TimePulse = rumble.PulsePauseDuration;
                            RemoveFromTotals(rumble);
                        }
                    }
                }
                else if (rumble.Time > 0.0f || rumble.Continuous
                    || (rumble.TimeFadeOut < rumble.FadeOutDuration && rumble.TimeFadeOut > 0.0f))
                {
                    UpdateRumble(rumble, totalStrengthL, totalStrengthR);
                }
                else if (!rumble.FadeOut || rumble.TimeFadeOut <= 0.0f)
                {
                    ClearRumble(i);
                }
            }
        }
    }

    /// <summary>
    /// Applies the same delta to the event and to the running totals, so the totals always match
    /// the sum of the counted strengths.
    /// </summary>
    private void AddStrength(RumbleEvent rumble, float deltaL, float deltaR)
    {
        rumble.StrengthL += deltaL;
        rumble.StrengthR += deltaR;
        totalStrengthL += deltaL;
        totalStrengthR += deltaR;
    }

    private void RemoveFromTotals(RumbleEvent rumble)
    {
        totalStrengthL -= rumble.StrengthL;
        // Floors at zero because float drift and the clamped/unclamped mismatch on creation can
        // push the total below zero.
        if (totalStrengthL < 0.0f)
            totalStrengthL = 0.0f;

        totalStrengthR -= rumble.StrengthR;
        if (totalStrengthR < 0.0f)
            totalStrengthR = 0.0f;

        UpdateTotals(rumble, totalStrengthL, totalStrengthR);
    }

    private void ClearRumble(int index)
    {
        // Totals must be reduced before the event is removed, because RemoveFromTotals reads its
        // current strengths.
        RemoveFromTotals(rumbles[index]);
        rumbles.RemoveAt(index);
    }

    /// <summary>
    /// Stop all rumbles at once, or fade them all out over the given time.
    /// </summary>
    public void ClearAllRumbles(float fadeOutTime = 0.0f)
    {
        // A zero or negative fade stops everything immediately. A positive fade keeps events in
        // the list until their fades finish.
        if (fadeOutTime <= 0.0f)
        {
            totalStrengthL = 0.0f;
            totalStrengthR = 0.0f;

            StopAllMotors();

            rumbles.Clear();
        }
        else
        {
            foreach (RumbleEvent rumble in rumbles)
                rumble.StartFadeOut(fadeOutTime);
        }
    }

    /// <summary>
    /// Non-continuous rumbles fade out over one second. Continuous ones are left running.
    /// </summary>
    public void OnEnterFreeroam()
    {
        for (int i = rumbles.Count - 1; i > -1; i--)
            if (!rumbles[i].Continuous)
                rumbles[i].StartFadeOut(1.0f);
    }

    public abstract void ControllerChanged(ulong controllerId);
}
