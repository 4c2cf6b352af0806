using UnityEngine;
using GALROLIA3;

/// <summary>
/// Blends an emitter's spatial blend toward a target over time, driven by "spatialblend" events
/// whose text reads "&lt;cueName&gt; &lt;lerpTime&gt; &lt;target&gt;". Start subscribes to the
/// event and to timeline time changes, finds the emitter above this object and disables the
/// component. SpatialBlendChange records the current blend as the source and enables the component.
/// TimeChanged then adds up main-timeline time while a blend runs. Update interpolates by elapsed
/// over lerpTime and disables the component again when the blend finishes, so Update only does work
/// during a blend. OnDestroy undoes both subscriptions.
/// </summary>
public class T_9D6BD594 : MonoBehaviour
{
    private static string[] separators = null;

    //-------------------------------------------------------------
    void Start()
    {
        if (T_A6E913D1.Instance != null && T_A6E913D1.Instance.m_eventManager != null)
        {
            T_A6E913D1.Instance.m_eventManager.RegisterCallback(EVENT_NAME, SpatialBlendChange);
        }
        sTimeline = T_14474339.GetTimeline(null);
        if (sTimeline != null)
        {
            sTimeline.RegisterForTimeChange(TimeChanged, null);
        }
        if (separators == null)
            separators = new string[] { " " };

        mEmitter = transform.GetComponentInParent<T_AB358B9F>();

        if (mEmitter == null)
        {
            T_EF48DC26.ErrorMsg("No emitter was found on or above this gameobject: " + name);
            Destroy(this);
        }

        // Starting disabled means Update does not run until an event begins a blend.
        enabled = false;
    }

    //-------------------------------------------------------------
    void OnDestroy()
    {
        if (T_A6E913D1.Instance != null && T_A6E913D1.Instance.m_eventManager != null)
        {
            T_A6E913D1.Instance.m_eventManager.RemoveCallback(EVENT_NAME, SpatialBlendChange);
        }
        if (sTimeline != null)
        {
            sTimeline.UnregisterForTimeChange(TimeChanged, null);
        }
    }

    /// <summary>
    /// Only the main timeline's advance is counted. Elapsed time therefore follows that timeline,
    /// not frame time, and stops growing when the timeline does not move.
    /// </summary>
    public void TimeChanged(T_156BDACC.TimelineInfo rTimeline)
    {
        if (mCountTime)
        {
            if (rTimeline.IsMainTimeline())
            {
                mElapsed += rTimeline.CurrentTime - rTimeline.PreviousTime;
            }
        }
    }

    //-------------------------------------------------------------
    void Update()
    {
        if (mCountTime && mEmitter != null)
        {
            // Example: source 0, target 1, lerpTime 2. At elapsed 0.5 the blend is 0.25. At
            // exactly 2 the ratio is 1, which is not greater than 1, so the lerp still runs. Once
            // elapsed passes 2, the blend snaps to 1 and the component switches itself off.
            if ((mElapsed / mLerpTime) > 1)
            {
                mEmitter.m_spatialBlend = mTarget;
                mCountTime = false;
                enabled = false;
            }
            else
            {
                mEmitter.m_spatialBlend = Mathf.Lerp(mSource, mTarget, mElapsed / mLerpTime);
            }
        }
    }

    //-------------------------------------------------------------
    private void SpatialBlendChange(string eventInfo)
    {
        string[] info = eventInfo.Split(separators, System.StringSplitOptions.RemoveEmptyEntries);

        // The first token must match the emitter's cue name, ignoring case. The event name itself
        // is not part of the text.
        if (info.Length > 2 && info[0].Equals(mEmitter.m_cueName, System.StringComparison.OrdinalIgnoreCase) && !string.IsNullOrEmpty(info[1]))
        {
            if (mEmitter != null)
            {
                // These fields are reset before parsing. The current blend becomes the source, so
                // a new event restarts the blend from wherever the value is now.
                mLerpTime = 0;
                mElapsed = 0;
                mTarget = 0;
                mSource = mEmitter.m_spatialBlend;

                bool success = float.TryParse(info[1], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out mLerpTime);

                // A lerpTime that fails to parse, or is zero or less, starts nothing.
                if (success && mLerpTime > 0)
                {
                    // The result of this parse is not checked. A target that fails to parse leaves
                    // mTarget at 0, so the blend heads toward 0.
                    success = float.TryParse(info[2], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out mTarget);

                    mCountTime = true;
                    enabled = true;
                }
            }
        }
    }

    //-------------------------------------------------------------
    // Format for spatialblend events:  nameOfEmitter lerpTime 0 - 1
    private const string EVENT_NAME = "spatialblend";

    private T_AB358B9F mEmitter;
    private float mSource;
    private float mElapsed;
    private float mLerpTime;
    private float mTarget;
    private bool mCountTime;
    private T_156BDACC sTimeline;
}
