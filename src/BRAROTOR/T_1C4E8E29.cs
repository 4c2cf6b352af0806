namespace BRAROTOR
{
	/// <summary>
	/// The root of a project's data: the scenes, modes and objects it holds.
	/// </summary>
	public class T_1C4E8E29 : T_DF4651CC
	{
		/// <summary>
		/// Called when a project has loaded, with the caller's parameter.
		/// </summary>
		public delegate void ProjectLoadedCallback(T_1C4E8E29 project, object param);

		/// <summary>
		/// True for a project that holds only data (no scene), which counts as always enabled.
		/// </summary>
		public bool m_isDataProject;

		public string localizationSheet { get; set; }
	}
}
