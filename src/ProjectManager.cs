/// <summary>
/// Keeps the projects' assets: the assets a project's data names are loaded as soon as they are read.
/// </summary>
public class ProjectManager
{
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
	/// Loads the asset from the bundle being loaded (from the game's resources when there is none).
	/// </summary>
	public void LoadAsset(BRAROTOR.T_1FCDEA54 asset, LoadedAsset bundle)
	{
		asset.LoadAsset(bundle);
	}
}
