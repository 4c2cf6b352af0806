// Stand-in for NGUITools.FindCameraForLayer: the camera that draws a layer, looked for as NGUI does (the UI cameras
// first, then the main camera, then any enabled camera).
using UnityEngine;

public static partial class NGUITools
{
    public static Camera FindCameraForLayer(int layer)
    {
        int layerMask = 1 << layer;
        foreach (UICamera uiCamera in Object.FindObjectsOfType<UICamera>())
        {
            Camera cam = uiCamera.cachedCamera;
            if (cam != null && (cam.cullingMask & layerMask) != 0) return cam;
        }
        Camera main = Camera.main;
        if (main != null && (main.cullingMask & layerMask) != 0) return main;
        foreach (Camera cam in Object.FindObjectsOfType<Camera>())
        {
            if (cam.enabled && (cam.cullingMask & layerMask) != 0) return cam;
        }
        return null;
    }
}
