using UnityEngine;

/// <summary>
/// One loaded asset: the object read from the game's data (a data file, a prefab or art), the
/// bundle it came from, if any, and the copy made of a prefab.
/// </summary>
public class LoadedAsset
{
	public string m_assetPathStr;
	public string m_bundleName;
	public Object m_asset;
	public AssetBundle m_assetBundle;

	/// <summary>
	/// The copy of the prefab put in the scene, when the load asked for one.
	/// </summary>
	public GameObject InstantiatedGO;

	public LoadedAsset(string path)
	{
		m_assetPathStr = path;
	}

	/// <summary>
	/// Reads the data object held in a data file: PBL data through the generated reader, else JSON
	/// through the data-object serializer. Default when the asset is no data file or holds another type.
	/// </summary>
	public T Deserialize<T>()
	{
		TextAsset text = m_asset as TextAsset;
		if (text == null)
			return default(T);
		object data = IsProto(text.bytes) ? T_E1035FC4.DeserializeFromBytes(text.bytes) : T_637DB83B.DeserializeJsonObject(text.text);
		return data is T ? (T)data : default(T);
	}

	/// <summary>
	/// Reads a data file, PBL or JSON as Deserialize does; null when the object is no data file.
	/// </summary>
	public static object DeserializeProto(object proto)
	{
		TextAsset text = proto as TextAsset;
		return text == null ? null : IsProto(text.bytes) ? T_E1035FC4.DeserializeFromBytes(text.bytes) : T_637DB83B.DeserializeJsonObject(text.text);
	}

	static bool IsProto(byte[] bytes)
	{
		return new GALVALOR.T_D5BEB1FC(bytes).isValid;
	}

	/// <summary>
	/// An asset of the bundle by name; from the game's resources when the asset is no bundle.
	/// </summary>
	public Object LoadSubAsset(string name)
	{
		return m_assetBundle != null ? m_assetBundle.LoadAsset(name) : Resources.Load(name);
	}

	public void UnloadSubAsset(Object asset)
	{
		if (m_assetBundle == null)
			Resources.UnloadAsset(asset);
	}
}
