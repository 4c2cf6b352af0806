using UnityEngine;

/// <summary>
/// Loads assets by path from the game's data (data/Resources, or a bundle folder under
/// data/Bundles) and hands them to a callback. Everything is read at once, so the callback runs
/// before LoadAsset returns.
/// </summary>
public class AssetManager
{
	public delegate bool LoadCallback(LoadedAsset asset, object userData);

	/// <summary>
	/// The ending of an asset bundle's file name (a bundle is the folder of that name under
	/// data/Bundles).
	/// </summary>
	public const string BUNDLE_POSTFIX = ".unity3d";

	/// <summary>
	/// The ending of an encrypted data text file.
	/// </summary>
	public const string ENCRYPTED_TEXT_POSTFIX = ".et.bytes";

	static AssetManager s_singleton;

	public static AssetManager Singleton
	{
		get
		{
			if (s_singleton == null)
				s_singleton = new AssetManager();
			return s_singleton;
		}
	}

	/// <summary>
	/// Loads the asset at the path and calls back with it (its m_asset null when nothing is there).
	/// immediate: the caller needs it now (every load is immediate here). fromBundle: the path names
	/// a bundle; its main asset is the one of the bundle's name. instantiate: a prefab is copied into
	/// the scene as InstantiatedGO.
	/// </summary>
	public LoadedAsset LoadAsset(string path, LoadCallback callback, object userData, bool immediate, bool fromBundle, bool instantiate)
	{
		LoadedAsset asset = new LoadedAsset(path);
		string resourcePath = path.TrimStart('/');
		if (fromBundle)
		{
			asset.m_bundleName = System.IO.Path.GetFileName(resourcePath);
			asset.m_assetBundle = AssetBundle.LoadFromFile(asset.m_bundleName);
		}
		asset.m_asset = asset.m_assetBundle != null ? asset.m_assetBundle.LoadAsset(asset.m_bundleName) : Resources.Load(resourcePath);
		GameObject prefab = asset.m_asset as GameObject;
		if (instantiate && prefab != null)
			asset.InstantiatedGO = Object.Instantiate(prefab);
		if (callback != null)
			callback(asset, userData);
		return asset;
	}

	/// <summary>
	/// Releases a loaded asset: the copy put in the scene is destroyed, its bundle unloaded, and
	/// other data let go.
	/// </summary>
	public void Unload(LoadedAsset asset)
	{
		if (asset == null)
			return;
		if (asset.InstantiatedGO != null)
			Object.Destroy(asset.InstantiatedGO);
		if (asset.m_assetBundle != null)
			asset.m_assetBundle.Unload(true);
		else if (asset.m_asset != null && !(asset.m_asset is GameObject))
			Resources.UnloadAsset(asset.m_asset);
		asset.InstantiatedGO = null;
		asset.m_assetBundle = null;
		asset.m_asset = null;
	}

	/// <summary>
	/// Reads every asset of the asset's bundle, one a frame, so later loads from it find them
	/// ready; nothing is read when the asset has no bundle.
	/// </summary>
	public System.Collections.IEnumerator LoadBundleContentsAsync(LoadedAsset asset, string bundleName)
	{
		if (asset == null || asset.m_assetBundle == null)
			yield break;
		foreach (string name in asset.m_assetBundle.GetAllAssetNames())
		{
			asset.LoadSubAsset(System.IO.Path.GetFileNameWithoutExtension(name));
			yield return null;
		}
	}
}
