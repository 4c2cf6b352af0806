// Stand-in for 2D Toolkit's tk2dTextMesh: a text mesh that keeps its text, its localization key and its colour;
// nothing is drawn.
using UnityEngine;

public class tk2dTextMesh : MonoBehaviour
{
    public string text = "";
    public string textKey = "";
    public Color color = Color.white;
}
