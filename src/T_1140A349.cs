/*
 * Switches a surround-view mode on or off through a static instance that Awake registers. Turning
 * it on sets the shared FOV percentage to this component's proximity value and shows the surround
 * box. Turning it off restores 1 and hides the box. Either way, the active camera is told its
 * focal length changed and reapplies its values.
 */
using UnityEngine;

public class T_1140A349 : MonoBehaviour
{
    public static T_1140A349 s_instance = null;
    public GameObject surroundViewBox;

    float m_SurroundProximity = 0.8f;
    // Use this for initialization
    void Awake()
    {
        s_instance = this;
        surroundViewBox.SetActive(false);
    }

    public static void SetCameraSurroundViewMode(bool toggle)
    {
        // Before any Awake has run there is no instance, so the call does nothing.
        if (s_instance == null)
        {
            return;
        }

        if (toggle)
        {
            T_421B9CDF.SurroundViewFOVPercent = s_instance.m_SurroundProximity;
            ALRALIA.T_35BF8C49 cam = T_EBF865AC.s_instance.camMgr.GetActiveCamera();
            if (cam != null)
            {
                cam.PropertyChanged("focalLength");
                cam.ApplyValues(T_34182F31.main);
            }
            s_instance.surroundViewBox.SetActive(true);
        }
        else
        {
            T_421B9CDF.SurroundViewFOVPercent = 1f;
            ALRALIA.T_35BF8C49 cam = T_EBF865AC.s_instance.camMgr.GetActiveCamera();
            if (cam != null)
            {
                cam.PropertyChanged("focalLength");
                cam.ApplyValues(T_34182F31.main);
            }
            s_instance.surroundViewBox.SetActive(false);
        }
    }
}
