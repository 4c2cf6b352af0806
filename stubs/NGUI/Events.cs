// Stand-in for NGUI's event side: EventDelegate (a callback or a target's method by name), UICamera (the UI
// camera: control scheme and its change and resize events, hovered and selected objects), UIButton (runs its
// onClick delegates on the OnClick message the UI camera sends) and UIButtonSound.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Keeps NGUI's event side in memory: EventDelegate lists run either a stored callback or a
/// parameterless method found by name on a target, UICamera holds the static control scheme and
/// focused object and tells listeners when they change, and UIButton runs its onClick list when it
/// gets OnClick, with UIButton.current set meanwhile so that a click arriving during another is
/// ignored.
/// </summary>
[Serializable]
public class EventDelegate
{
    public delegate void Callback();

    public MonoBehaviour target;
    public string methodName;
    public bool oneShot;
    private Callback mCachedCallback;

    public EventDelegate() { }
    public EventDelegate(Callback call) { mCachedCallback = call; }
    public EventDelegate(MonoBehaviour target, string methodName) { this.target = target; this.methodName = methodName; }

    public bool isValid => mCachedCallback != null || (target != null && !string.IsNullOrEmpty(methodName));

    /// <summary>Runs the callback, or the target's method of that name; false when there is nothing to run.</summary>
    public bool Execute()
    {
        if (mCachedCallback != null) { mCachedCallback(); return true; }
        if (target == null || string.IsNullOrEmpty(methodName)) return false;
        MethodInfo m = target.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
        if (m == null) return false;
        m.Invoke(target, null);
        return true;
    }

    public static void Execute(List<EventDelegate> list)
    {
        if (list == null) return;
        for (int i = 0; i < list.Count;)
        {
            EventDelegate del = list[i];
            if (del == null) { list.RemoveAt(i); continue; }
            del.Execute();
            if (i >= list.Count) break;
            if (list[i] != del) continue;
            if (del.oneShot) { list.RemoveAt(i); continue; }
            i++;
        }
    }

    public static EventDelegate Add(List<EventDelegate> list, Callback callback) => Add(list, callback, false);

    public static EventDelegate Add(List<EventDelegate> list, Callback callback, bool oneShot)
    {
        foreach (EventDelegate del in list)
            if (del != null && del.mCachedCallback == callback) return del;
        var added = new EventDelegate(callback) { oneShot = oneShot };
        list.Add(added);
        return added;
    }

    public static void Set(List<EventDelegate> list, Callback callback)
    {
        list.Clear();
        list.Add(new EventDelegate(callback));
    }

    public static bool Remove(List<EventDelegate> list, Callback callback)
    {
        for (int i = 0; i < list.Count; i++)
            if (list[i] != null && list[i].mCachedCallback == callback) { list.RemoveAt(i); return true; }
        return false;
    }
}

public partial class UICamera : MonoBehaviour
{
    public enum ControlScheme { Mouse, Touch, Controller }

    public delegate void OnSchemeChange();
    public delegate void OnScreenResize();
    public delegate void VectorDelegate(GameObject go, Vector2 delta);

    public static OnSchemeChange onSchemeChange;
    public static OnScreenResize onScreenResize;
    public static VectorDelegate onPan;
    public static Camera mainCamera;
    public static GameObject hoveredObject;

    private static ControlScheme s_currentScheme = ControlScheme.Mouse;
    private static GameObject s_selectedObject;

    public bool useMouse = true;
    public bool useController = true;

    /// <summary>Setting another scheme tells every listener of onSchemeChange.</summary>
    public static ControlScheme currentScheme
    {
        get { return s_currentScheme; }
        set
        {
            if (s_currentScheme == value) return;
            s_currentScheme = value;
            onSchemeChange?.Invoke();
        }
    }

    /// <summary>The object that has the UI's focus; a change sends OnSelect(false) to the old one and OnSelect(true) to the new.</summary>
    public static GameObject selectedObject
    {
        get { return s_selectedObject; }
        set
        {
            if (s_selectedObject == value) return;
            GameObject old = s_selectedObject;
            s_selectedObject = value;
            if (old != null) old.SendMessage("OnSelect", false, SendMessageOptions.DontRequireReceiver);
            if (value != null) value.SendMessage("OnSelect", true, SendMessageOptions.DontRequireReceiver);
        }
    }

    public static bool IsHighlighted(GameObject go) => go != null && (hoveredObject == go || (currentScheme == ControlScheme.Controller && s_selectedObject == go));

    public Camera cachedCamera => GetComponent<Camera>();
}

/// <summary>
/// Holds only the colour settings; unlike NGUI's UIButtonColor, it never tints tweenTarget on hover
/// or press.
/// </summary>
public class UIButtonColor : MonoBehaviour
{
    public GameObject tweenTarget;
    public Color defaultColor = Color.white;
}

public class UIButton : UIButtonColor
{
    public static UIButton current;

    public List<EventDelegate> onClick = new List<EventDelegate>();
    private bool mEnabled = true;

    /// <summary>A disabled button ignores clicks.</summary>
    public bool isEnabled
    {
        get { return mEnabled && enabled; }
        set
        {
            mEnabled = value;
            Collider c = GetComponent<Collider>();
            if (c != null) c.enabled = value;
        }
    }

    /// <summary>The UI camera's message: runs the onClick delegates.</summary>
    public void OnClick()
    {
        if (current != null || !isEnabled) return;
        current = this;
        try { EventDelegate.Execute(onClick); }
        finally { current = null; }
    }
}

/// <summary>
/// Plays nothing in this stub, unlike NGUI's UIButtonSound, which plays audioClip at its volume and
/// pitch when its trigger fires.
/// </summary>
public class UIButtonSound : MonoBehaviour
{
    public AudioClip audioClip;
    public float volume = 1f;
    public float pitch = 1f;
}
