// Stand-in for NGUI's UIInput (a text field: its value, shown on its label, and whether it has the UI's focus)
// and the game's label call that sets a label's text key.
using UnityEngine;

public class UIInput : MonoBehaviour
{
    public UILabel label;
    private string mValue = "";

    /// <summary>The text typed in; the field's label shows it.</summary>
    public string value
    {
        get { return mValue; }
        set
        {
            mValue = value ?? "";
            if (label != null) label.text = mValue;
        }
    }

    /// <summary>True while the field is the UI camera's selected object; setting it takes or gives up that focus.</summary>
    public bool isSelected
    {
        get { return UICamera.selectedObject == gameObject; }
        set
        {
            if (value) UICamera.selectedObject = gameObject;
            else if (UICamera.selectedObject == gameObject) UICamera.selectedObject = null;
        }
    }
}

public partial class UILabel
{
    /// <summary>Shows the text of the key from now on (the key's text in the current language).</summary>
    public void InitialiseTextKey(string key) { textKey = key; }
}
