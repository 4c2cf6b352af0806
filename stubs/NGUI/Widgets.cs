// Stand-in for NGUI's widgets (UIWidget, UISprite, UILabel, UITexture, UI2DSprite), its panels (UIPanel, UIRoot)
// and its atlases and fonts: a widget keeps its colour, size, depth and pivot and finds its panel; a label keeps
// its text, or, with a text key, asks the game's localization for it; nothing is drawn.
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIDrawCall : MonoBehaviour
{
    public enum Clipping { None, TextureMask, SoftClip, ConstrainButDontClip }
}

public class UIRect : MonoBehaviour
{
    public float alpha = 1f;

    public GameObject cachedGameObject => gameObject;
    public Transform cachedTransform => transform;
}

public partial class UIWidget : UIRect
{
    public enum Pivot { TopLeft, Top, TopRight, Left, Center, Right, BottomLeft, Bottom, BottomRight }

    public delegate void OnDimensionsChanged();

    public OnDimensionsChanged onChange;
    public Color color = Color.white;
    public Pivot pivot = Pivot.Center;
    public int depth;
    public bool autoResizeBoxCollider;

    /// <summary>The order in which the UI camera hits widgets: by panel, then by the widget's own depth.</summary>
    public int raycastDepth => (panel != null ? panel.depth * 1000 : 0) + depth;

    [SerializeField] private int mWidth = 100;
    [SerializeField] private int mHeight = 100;
    private UIPanel mPanel;

    public int width
    {
        get { return mWidth; }
        set { if (mWidth != value && keepAspectRatio != AspectRatioSource.BasedOnHeight) SetDimensions(value, mHeight); }
    }

    public int height
    {
        get { return mHeight; }
        set { if (mHeight != value && keepAspectRatio != AspectRatioSource.BasedOnWidth) SetDimensions(mWidth, value); }
    }

    public Vector2 localSize => new Vector2(mWidth, mHeight);

    /// <summary>The panel that draws this widget: the nearest UIPanel up the hierarchy.</summary>
    public UIPanel panel
    {
        get
        {
            if (mPanel == null) mPanel = NGUITools.FindInParents<UIPanel>(gameObject);
            return mPanel;
        }
        set { mPanel = value; }
    }

    public virtual void MakePixelPerfect() { }

    public void ResizeCollider()
    {
        BoxCollider box = GetComponent<BoxCollider>();
        if (box != null) box.size = new Vector3(mWidth, mHeight, box.size.z);
    }

    /// <summary>Hands a GUI event to the widget's receivers, as NGUI's tooltip spawner does.</summary>
    public void ProcessEvent(Event ev)
    {
        SendMessage("OnWidgetEvent", ev, SendMessageOptions.DontRequireReceiver);
    }
}

public partial class UIAtlas : MonoBehaviour
{
    public List<string> spriteNames = new List<string>();
    public bool HasSprite(string name) => spriteNames.Contains(name);
}

public partial class UIFont : MonoBehaviour
{
    public int defaultSize = 16;
}

public partial class UISprite : UIWidget
{
    public UIAtlas atlas;
    public string spriteName;
}

public class UITexture : UIWidget
{
    public Texture mainTexture;
    public Material material;
    public Rect uvRect = new Rect(0f, 0f, 1f, 1f);
}

public class UI2DSprite : UIWidget
{
    public Sprite sprite2D;
}

public partial class UILabel : UIWidget
{
    /// <summary>The game's localization: (sheet, key) → text in the current language. A label with a text key asks it.</summary>
    public static Func<string, string, string> localize;

    [SerializeField] private string mText = "";
    [SerializeField] private string mTextKey = "";
    [SerializeField] private string mTextSheet = "";
    public UIFont bitmapFont;
    public Font trueTypeFont;
    public int fontSize = 16;
    public int insideColorIndex;
    public Color effectColor = Color.black;

    public string text
    {
        get { return mText; }
        set { mText = value ?? ""; }
    }

    /// <summary>With a key set, the label shows that key's text from its sheet, refreshed on each language change.</summary>
    public string textKey
    {
        get { return mTextKey; }
        set { mTextKey = value ?? ""; Localize(); }
    }

    public string textSheet
    {
        get { return mTextSheet; }
        set { mTextSheet = value ?? ""; Localize(); }
    }

    void OnEnable() { Localize(); }

    /// <summary>NGUI's message when the language changes.</summary>
    public void OnLocalize() { Localize(); }

    private void Localize()
    {
        if (!string.IsNullOrEmpty(mTextKey) && localize != null) mText = localize(mTextSheet, mTextKey);
    }
}

public partial class UIPanel : UIRect
{
    public int depth;
    public UIDrawCall.Clipping clipping = UIDrawCall.Clipping.None;
    public Vector4 baseClipRegion;
    public Vector2 clipOffset;

    /// <summary>The panel's view width: its clip region's when it clips, else the screen's in UI units.</summary>
    public float width => clipping != UIDrawCall.Clipping.None ? baseClipRegion.z : Screen.width * UIRoot.GetPixelSizeAdjustment(gameObject);

    /// <summary>Rebuilds the panel's draw calls; nothing is drawn here.</summary>
    public void Refresh() { }
}

public class UIRoot : MonoBehaviour
{
    public enum Scaling { Flexible, Constrained, ConstrainedOnMobiles }

    public Scaling scalingStyle = Scaling.Flexible;
    public int manualHeight = 720;
    public int minimumHeight = 320;
    public int maximumHeight = 1536;

    /// <summary>The UI's virtual height: the manual height when constrained, else the screen's height within the limits.</summary>
    public int activeHeight
    {
        get
        {
            if (scalingStyle != Scaling.Flexible) return manualHeight;
            return Mathf.Clamp(Screen.height, minimumHeight, maximumHeight);
        }
    }

    public float pixelSizeAdjustment => GetPixelSizeAdjustment(Screen.height);

    public float GetPixelSizeAdjustment(int height)
    {
        height = Mathf.Max(2, height);
        if (scalingStyle != Scaling.Flexible) return (float)manualHeight / height;
        if (height < minimumHeight) return (float)minimumHeight / height;
        if (height > maximumHeight) return (float)maximumHeight / height;
        return 1f;
    }

    public static float GetPixelSizeAdjustment(GameObject go)
    {
        UIRoot root = NGUITools.FindInParents<UIRoot>(go);
        return root != null ? root.pixelSizeAdjustment : 1f;
    }
}

public class UIAnchor : MonoBehaviour
{
    public UIPanel panel;

    /// <summary>Called after the anchor moved under another parent: it takes the panel above it.</summary>
    public void ParentHasChanged() { panel = NGUITools.FindInParents<UIPanel>(gameObject); }
}
