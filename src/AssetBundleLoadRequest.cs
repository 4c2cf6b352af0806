/*
 * Carries an asset bundle, its name and the object instantiated.
 */
using UnityEngine;

public class AssetBundleLoadRequest
{
	public AssetBundle assetBundle
	{
		get;
		set;
	}
	
	public string bundleName
	{
		get;
		set;
	}
	
	public GameObject instantiated
	{
		get;
		set;
	}
}
