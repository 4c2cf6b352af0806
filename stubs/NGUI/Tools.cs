// Stand-in for NGUI's helpers and layout: NGUITools (finding parents, adding children, activating), UITable and
// UIGrid (lay their active children out in rows), UISlider and UIScrollBar (a 0..1 value with change
// delegates), UIScrollView, UICenterOnChild and SpringPanel (move a panel towards a target).
using System.Collections.Generic;
using UnityEngine;

public static partial class NGUITools
{
    public static T FindInParents<T>(GameObject go) where T : Component => go == null ? null : go.GetComponentInParent<T>();
    public static T FindInParents<T>(Transform t) where T : Component => t == null ? null : t.GetComponentInParent<T>();

    public static GameObject AddChild(GameObject parent, GameObject prefab)
    {
        GameObject go = Object.Instantiate(prefab);
        if (parent != null)
        {
            go.transform.SetParent(parent.transform, false);
            go.layer = parent.layer;
        }
        return go;
    }

    public static void SetActive(GameObject go, bool state) { if (go != null) go.SetActive(state); }
    public static bool GetActive(GameObject go) => go != null && go.activeInHierarchy;

    /// <summary>Moves the depth of every panel under go by the adjustment; of every widget when it has no panel.</summary>
    public static int AdjustDepth(GameObject go, int adjustment)
    {
        if (go == null) return 0;
        UIPanel[] panels = go.GetComponentsInChildren<UIPanel>(true);
        if (panels.Length > 0) { foreach (UIPanel p in panels) p.depth += adjustment; return 1; }
        foreach (UIWidget w in go.GetComponentsInChildren<UIWidget>(true)) w.depth += adjustment;
        return 2;
    }
}

public partial class UITable : UIWidgetContainer
{
    public int columns;
    public Vector2 padding = Vector2.zero;
    public bool hideInactive = true;
    public bool repositionNow;

    void LateUpdate() { if (repositionNow) Reposition(); }

    /// <summary>Lays the (active) children out left to right, top to bottom, columns to a row (0: one row).</summary>
    public virtual void Reposition()
    {
        repositionNow = false;
        int index = 0;
        for (int i = 0; i < transform.childCount; i++)
        {
            Transform child = transform.GetChild(i);
            if (hideInactive && !child.gameObject.activeSelf) continue;
            UIWidget w = child.GetComponent<UIWidget>();
            float width = (w != null ? w.width : 0) + padding.x * 2f;
            float height = (w != null ? w.height : 0) + padding.y * 2f;
            int col = columns > 0 ? index % columns : index;
            int row = columns > 0 ? index / columns : 0;
            child.localPosition = new Vector3(col * width, -row * height, child.localPosition.z);
            index++;
        }
    }
}

public class UIGrid : UITable
{
    public float cellWidth = 200f;
    public float cellHeight = 200f;
}

public class UIWidgetContainer : MonoBehaviour { }

public partial class UIProgressBar : UIWidgetContainer
{
    public delegate void OnDragFinished();

    public List<EventDelegate> onChange = new List<EventDelegate>();
    public OnDragFinished onDragFinished;
    public int numberOfSteps;
    [SerializeField] private float mValue = 1f;

    /// <summary>A 0..1 value, snapped to the steps when there are any; a change runs onChange.</summary>
    public float value
    {
        get { return numberOfSteps > 1 ? Mathf.Round(mValue * (numberOfSteps - 1)) / (numberOfSteps - 1) : mValue; }
        set
        {
            float v = Mathf.Clamp01(value);
            if (mValue == v) return;
            mValue = v;
            EventDelegate.Execute(onChange);
        }
    }
}

public partial class UISlider : UIProgressBar
{
    /// <summary>NGUI's pan message (pad stick): moves the value a step along the slider.</summary>
    public void OnPan(Vector2 delta) { value += delta.x * 0.25f; }
}

public class UIScrollBar : UISlider
{
    public float barSize = 1f;
}

public partial class UIScrollView : MonoBehaviour
{
    public bool canMoveHorizontally = true;
    public bool canMoveVertically = true;
}

public class SpringPanel : MonoBehaviour
{
    public Vector3 target;
    public float strength = 10f;

    void Update()
    {
        transform.localPosition = Vector3.Lerp(transform.localPosition, target, Mathf.Clamp01(strength * Time.unscaledDeltaTime));
        if ((transform.localPosition - target).sqrMagnitude < 0.0001f) { transform.localPosition = target; enabled = false; }
    }

    public static SpringPanel Begin(GameObject go, Vector3 pos, float strength)
    {
        SpringPanel sp = go.GetComponent<SpringPanel>() ?? go.AddComponent<SpringPanel>();
        sp.target = pos;
        sp.strength = strength;
        sp.enabled = true;
        return sp;
    }
}

public class UICenterOnChild : MonoBehaviour
{
    public GameObject centeredObject { get; private set; }

    /// <summary>Springs the panel so that the target comes to its centre.</summary>
    public void CenterOn(Transform target)
    {
        UIPanel panel = NGUITools.FindInParents<UIPanel>(gameObject);
        if (panel == null || target == null) return;
        centeredObject = target.gameObject;
        Vector3 offset = panel.transform.InverseTransformPoint(target.position);
        SpringPanel.Begin(panel.gameObject, panel.transform.localPosition - offset, 8f);
    }
}
