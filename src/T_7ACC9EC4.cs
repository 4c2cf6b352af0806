using System;
using System.IO;
using UnityEngine;

/// <summary>
/// Takes screenshots into the persistent data folder, named by the time they were taken and the
/// extension set in Extension.
/// </summary>
public class T_7ACC9EC4 : MonoBehaviour
{
    public string Extension = ".png";

    public void CaptureScreenshot()
    {
        string path = Path.Combine(Application.persistentDataPath, "Screenshot_" + DateTime.Now.ToString("yyyyMMdd_HHmmss_fff") + Extension);
        ScreenCapture.CaptureScreenshot(path);
    }
}
