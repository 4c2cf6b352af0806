using BRAROTOR;

namespace ALRALIA
{
	/// <summary>
	/// Activates the named environment when the marker starts
	/// </summary>
	public class T_CA572B05 : BRAROTOR.T_5CE5BCCD
	{
		public string envName { get; set; }

		public override void Started()
		{
			base.Started();
			// Runs after base.Started.
			T_49B4EEC9.ActivateEnvironment(envName);
		}
		
	}
	
}
