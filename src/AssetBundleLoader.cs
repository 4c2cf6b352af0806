using UnityEngine;

/// <summary>
/// Loads an asset bundle by its file name (a bundle folder of the game's data, or a path into a
/// mounted content package) and hands it with the caller's data to the callback; the callback gets
/// null when there is no such bundle. Bundles are read at once, so the callback runs before
/// LoadBundle returns.
/// </summary>
public static class AssetBundleLoader
{
    public delegate bool BundleLoadedCallback(AssetBundle bundle, object userData);

    /// <summary>
    /// immediate: the caller needs the bundle now (every load is immediate here).
    /// </summary>
    public static void LoadBundle(string bundleName, BundleLoadedCallback callback, object userData, bool immediate)
    {
        AssetBundle bundle = string.IsNullOrEmpty(bundleName) ? null : AssetBundle.LoadFromFile(bundleName);
        if (bundle == null)
        {
            LogSystem.WarningMsg("AssetBundleLoader.LoadBundle: no bundle " + bundleName);
        }
        if (callback != null)
        {
            callback(bundle, userData);
        }
    }
}
