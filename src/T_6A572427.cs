/*
 * Adjusts audio volume from "toggle" events whose text is space-separated as "audiovolume <name>
 * <value>". Start subscribes to the event, creates the shared separator array and looks for an
 * emitter on this object or above it. If none is found, the object is deactivated. With an
 * emitter, only events naming its cue change its volume. Without one, the name and value are
 * forwarded to a global sound singleton. OnDestroy removes the subscription that Start added.
 */
using UnityEngine;
using GALROLIA3;

public class T_6A572427 : MonoBehaviour
{
    private static string[] separators = null;

    //-------------------------------------------------------------
    void Start()
    {
        if (T_A6E913D1.Instance != null && T_A6E913D1.Instance.m_eventManager != null)
        {
            T_A6E913D1.Instance.m_eventManager.RegisterCallback("toggle", SwitchSoundChange);
        }
        // The separator array is static, so the first instance to start creates it and later
        // instances reuse it.
        if (separators == null)
            separators = new string[] { " " };

        mEmitter = transform.GetComponentInParent<T_AB358B9F>();

        if (mEmitter == null)
        {
            gameObject.SetActive(false);
            T_EF48DC26.ErrorMsg("No emitter was found on or above this gameobject: " + name);
        }
    }

    //-------------------------------------------------------------
    void OnDestroy()
    {
        if (T_A6E913D1.Instance != null && T_A6E913D1.Instance.m_eventManager != null)
        {
            T_A6E913D1.Instance.m_eventManager.RemoveCallback("toggle", SwitchSoundChange);
        }

    }

    //-------------------------------------------------------------
    private void SwitchSoundChange(string eventInfo)
    {
        // Because empty entries are removed, repeated spaces do not shift the tokens. "audiovolume
        // Rain 0.5" gives ["audiovolume", "Rain", "0.5"].
        string[] info = eventInfo.Split(separators, System.StringSplitOptions.RemoveEmptyEntries);

        // At least three tokens are needed, so info[2] is safe to read. The keyword and the name
        // are both compared without regard to case.
        if (info.Length > 2 && info[0].Equals("audiovolume", System.StringComparison.OrdinalIgnoreCase) && !string.IsNullOrEmpty(info[1]))
        {
            if (mEmitter != null)
            {
                float val = 0;
                bool success = float.TryParse(info[2], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out val);

                // The value is clamped before it is applied, so "audiovolume Rain 2" on an emitter
                // whose cue is "rain" sets the volume to 1. A token that fails to parse changes
                // nothing.
                if (success && info[1].Equals(mEmitter.m_cueName, System.StringComparison.OrdinalIgnoreCase))
                {
                    mEmitter.setEmitterVolume(Mathf.Clamp(val, 0, 1));
                }
            }
            else
            {
                float val = 0;
                bool success = float.TryParse(info[2], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out val);

                // This path passes the parsed value on unclamped, and only when the singleton
                // exists.
                if (success && T_E8819104.Singleton)
                {
                    T_E8819104.Singleton.SetSoundVolume(info[1], val);
                }
            }
        }
    }

    //-------------------------------------------------------------
    // Format for toggle when dealing with sounds/ssic:  audiovolume nameOfEmitter 0 - 1
    private const string EVENT_NAME = "audiovolume";

    private T_AB358B9F mEmitter;
}
