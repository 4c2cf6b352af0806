using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps the projects' assets: the assets a project's data names are loaded as soon as they are read,
/// and recorded in the asset list a level load opens, so its scene projects know what they hold. Keeps
/// the loaded projects by name, loads a prototype project from its file and unloads a project.
/// </summary>
public class ProjectManager
{
	/// <summary>
	/// What a project or bundle load hands its callback: the callback, the parent and transform the
	/// objects go under, the project holder filled in and the caller's parameter.
	/// </summary>
	public class T_50967057
	{
		public BRAROTOR.T_1C4E8E29.ProjectLoadedCallback m_callback;
		public Transform m_parent;
		public BRAROTOR.T_372799F9<BRAROTOR.T_1C4E8E29> m_project;
		public Transform m_transform;
		public object m_param;
	}

	static ProjectManager s_singleton;

	public static ProjectManager Singleton
	{
		get
		{
			if (s_singleton == null)
				s_singleton = new ProjectManager();
			return s_singleton;
		}
	}

	/// <summary>
	/// The loaded projects by node name.
	/// </summary>
	public Dictionary<string, BRAROTOR.T_1C4E8E29> m_loadedProjects = new Dictionary<string, BRAROTOR.T_1C4E8E29>();

	public TMemoryPool<T_50967057> m_projectParamPool = new TMemoryPool<T_50967057>();

	/// <summary>
	/// The assets loaded since the list was opened; null while none is open.
	/// </summary>
	List<BRAROTOR.T_1FCDEA54> m_assetList;

	/// <summary>
	/// Loads the asset from the bundle being loaded (from the game's resources when there is none),
	/// and records it in the open asset list.
	/// </summary>
	public void LoadAsset(BRAROTOR.T_1FCDEA54 asset, LoadedAsset bundle)
	{
		asset.LoadAsset(bundle);
		if (m_assetList != null)
			m_assetList.Add(asset);
	}

	/// <summary>
	/// Opens a new asset list: the assets loaded from now on are recorded in it.
	/// </summary>
	public void InitAssetList()
	{
		m_assetList = new List<BRAROTOR.T_1FCDEA54>();
	}

	/// <summary>
	/// The assets recorded since InitAssetList (a new empty list when none is open).
	/// </summary>
	public List<BRAROTOR.T_1FCDEA54> GetAssetList()
	{
		return m_assetList ?? new List<BRAROTOR.T_1FCDEA54>();
	}

	/// <summary>
	/// Closes the asset list; later loads are not recorded.
	/// </summary>
	public void ClearAssetList()
	{
		m_assetList = null;
	}

	/// <summary>
	/// Loads a prototype project file (a path under the streaming assets, or a full path), fixes its
	/// pointers (a graph node collects its connections through its graph), puts its objects under the parent and hands it to the callback with param; the
	/// holder gets the project (null, and no callback, when the file is missing or unreadable). The
	/// caller runs its late load once everything it needs is loaded.
	/// </summary>
	public static void LoadProject(string fileName, BRAROTOR.T_1C4E8E29.ProjectLoadedCallback callback, ref BRAROTOR.T_372799F9<BRAROTOR.T_1C4E8E29> project, Transform parent, object param, bool fullyPathed)
	{
		string path = fullyPathed ? fileName : Application.streamingAssetsPath + "/" + fileName;
		string json = GameDataManager.LoadDataFile(path);
		BRAROTOR.T_1C4E8E29 loaded = json != null ? T_637DB83B.DeserializeJsonObject<BRAROTOR.T_1C4E8E29>(json) : null;
		project.m_ptr = loaded;
		if (loaded == null)
		{
			T_EF48DC26.ErrorMsg("ProjectManager.LoadProject: could not load " + path);
			return;
		}
		T_FC8F80C9.FixupPointers();
		loaded.PostLoad(parent);
		Singleton.m_loadedProjects[loaded.nodeName ?? fileName] = loaded;
		if (callback != null)
			callback(loaded, param);
	}

	/// <summary>
	/// Unloads a project: its objects, the assets a scene project recorded, its registered data
	/// objects, and its entry among the loaded projects.
	/// </summary>
	public static void UnloadProject(BRAROTOR.T_1C4E8E29 project)
	{
		if (project == null)
			return;
		project.Unload();
		ALRALIA.T_8BE82202 sceneProject = project as ALRALIA.T_8BE82202;
		if (sceneProject != null && sceneProject.m_referencedAssets != null)
		{
			foreach (BRAROTOR.T_1FCDEA54 asset in sceneProject.m_referencedAssets)
				asset.UnloadAsset();
			sceneProject.m_referencedAssets = null;
		}
		T_11E143C6.DestroyObjects(project);
		if (project.nodeName != null && Singleton.m_loadedProjects.TryGetValue(project.nodeName, out BRAROTOR.T_1C4E8E29 known) && known == project)
			Singleton.m_loadedProjects.Remove(project.nodeName);
	}
}
