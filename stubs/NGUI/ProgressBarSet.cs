// Stands in for NGUI's UIProgressBar.Set (the NGUI interface library): sets the value, telling onChange only when asked.
using UnityEngine;

public partial class UIProgressBar
{
    /// <summary>Sets the 0..1 value; the onChange handlers run only when notify is true.</summary>
    public void Set(float v, bool notify)
    {
        v = Mathf.Clamp01(v);
        if (mValue == v) return;
        mValue = v;
        if (notify) EventDelegate.Execute(onChange);
    }
}
