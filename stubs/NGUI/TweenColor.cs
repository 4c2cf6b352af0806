using UnityEngine;

// Stand-in for NGUI's TweenColor: tweens the colour of the widget on its object from `from` to `to`.
public class TweenColor : UITweener
{
    public Color from = Color.white;
    public Color to = Color.white;

    public Color value
    {
        get { UIWidget widget = GetComponent<UIWidget>(); return widget != null ? widget.color : Color.white; }
        set { UIWidget widget = GetComponent<UIWidget>(); if (widget != null) widget.color = value; }
    }

    protected override void OnUpdate(float factor, bool isFinished) { value = Color.Lerp(from, to, factor); }

    public override void SetStartToCurrentValue() { from = value; }
    public override void SetEndToCurrentValue() { to = value; }
}
