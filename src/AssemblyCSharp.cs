using UnityEngine;

/// <summary>
/// Subclasses supply the platform hooks, while the public wrappers check m_initialized and log any
/// exception the hooks throw rather than let it reach the caller.
/// </summary>
public abstract class Welsalor
{
    /// <summary>
    /// Set only after InitPlatforms returns, so if InitPlatforms throws, the flag stays false and
    /// the other wrappers do nothing.
    /// </summary>
    public bool m_initialized;

    protected abstract void InitPlatforms();
    protected abstract void ReportEvent(string eventType);
    protected abstract void OnFocus(bool hasFocus);
    protected abstract void OnPause(bool isPaused);

    public void InitAnalyticPlatforms()
    {
        InitPlatforms();
        m_initialized = true;
    }

    public void LogEvent(string eventType)
    {
        // Events logged before initialization are dropped with a warning, not queued for later.
        if (m_initialized)
        {
            try
            {
                // A null or empty event type is skipped silently, with no warning.
                if (!string.IsNullOrEmpty(eventType))
                {
                    ReportEvent(eventType);
                }
            }
            catch (System.Exception ex)
            {
                CoreUtils.Logger.ErrorMsg(
                    "Exception caught in Welsalor.LogEvent while reporting an event of type " + eventType +
                    " - Exception: " + ex.Message + ", Stack Trace: " + ex.StackTrace.ToString());
            }
        }
        else
        {
            CoreUtils.Logger.WarningMsg(
                "Warning in Welsalor.LogEvent - trying to log an event before analytics platforms have been initialized.");
        }
    }

    public void ApplicationFocus(bool hasFocus)
    {
        try
        {
            // Unlike LogEvent, focus changes before initialization are ignored without any
            // warning.
            if (m_initialized)
            {
                OnFocus(hasFocus);
            }
        }
        catch (System.Exception ex)
        {
            CoreUtils.Logger.ErrorMsg("Exception caught in Welsalor.OnApplicationFocus - " + ex.Message);
        }
    }

    public void ApplicationPause(bool isPaused)
    {
        if (m_initialized)
        {
            try
            {
                OnPause(isPaused);
            }
            catch (System.Exception ex)
            {
                CoreUtils.Logger.ErrorMsg("Exception caught in Game.OnApplicationPause while logging analytics - " +
                                               ex.Message);
            }
        }
    }
}

public class AnimationRootApplier : MonoBehaviour
{
    private Transform _rootTransform;

    private Vector3 _appliedPosition;

    private Quaternion _appliedRotation;

    public AnimationRootApplier(Transform root)
    {
        _rootTransform = root;
    }

    public void SetRootTransform(Transform root)
    {
        _rootTransform = root;
    }

    /// <summary>
    /// Only stores the pose; it reaches the transform in the next LateUpdate, and a second call
    /// before then overwrites the first.
    /// </summary>
    public void ApplyAnimationPosition(Vector3 position, Quaternion rotation)
    {
        _appliedPosition = position;
        _appliedRotation = rotation;
        // Enabling the component lets LateUpdate run this frame.
        enabled = true;
    }

    public Vector3 GetAppliedPosition()
    {
        return _appliedPosition;
    }

    public Quaternion GetAppliedRotation()
    {
        return _appliedRotation;
    }

    /// <summary>
    /// Runs after the frame's regular updates, so the stored pose replaces local values set earlier
    /// in the frame. It then disables itself, so each ApplyAnimationPosition call applies once.
    /// </summary>
    public void LateUpdate()
    {
        if (_rootTransform != null)
        {
            // Local values, so the pose is relative to the root's parent.
            _rootTransform.localPosition = _appliedPosition;
            _rootTransform.localRotation = _appliedRotation;
        }

        enabled = false;
    }
}

public class ParticleSystemSettings : MonoBehaviour, ST_IAssetModificationProcessable
{
    public bool ps_looping = false;

    public float ps_duration = 1.0f;

    public void ProcessAssetModification()
    {
    }
}
