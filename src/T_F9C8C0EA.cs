/*
 * Component with inspector-settable width and height fractions and a watermark string; it has no
 * behavior of its own.
 */
using UnityEngine;

public class T_F9C8C0EA : MonoBehaviour
{

    public float                                widthPercent = .85f;
    public float                                heightPercent = .9f;

    public string WatermarkString
    {
        get;
        set;
    }
}
