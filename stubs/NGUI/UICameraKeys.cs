// Stand-in for NGUI's UICamera, its keyboard side, and UISlider's answer to it: each frame the UI camera sends the
// arrow keys pressed to the selected object (OnKey) while it is active, and a selected slider steps its value left
// or right.
using UnityEngine;

public partial class UICamera
{
    private static readonly KeyCode[] s_arrows = { KeyCode.UpArrow, KeyCode.DownArrow, KeyCode.LeftArrow, KeyCode.RightArrow };

    private static void SendKeys()
    {
        foreach (KeyCode key in s_arrows)
            if (Input.GetKeyDown(key) && selectedObject != null && selectedObject.activeInHierarchy)
                selectedObject.SendMessage("OnKey", key, SendMessageOptions.DontRequireReceiver);
    }
}

public partial class UISlider
{
    /// <summary>Left and right move the value one step (an eighth of the bar without steps).</summary>
    public void OnKey(KeyCode key)
    {
        float step = numberOfSteps > 1 ? 1f / (numberOfSteps - 1) : 0.125f;
        if (key == KeyCode.LeftArrow) value -= step;
        else if (key == KeyCode.RightArrow) value += step;
    }
}
