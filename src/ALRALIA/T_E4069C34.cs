namespace ALRALIA
{
	/// <summary>
	/// Data object of PBL class id 99, with the members its generated fill routine T_E1035FC4._15121DC31 sets.
	/// </summary>
	public class T_E4069C34 : ALRALIA.T_1E7C15EA
	{
		public T_E9523E3B executable { get; set; }

		/// <summary>Runs the command on the game state; it is complete at once.</summary>
		public override bool Trigger()
		{
			T_A6E913D1.Instance.m_gameStateManager.ExecuteCommand(executable);
			return true;
		}

		public override bool IsComplete()
		{
			return true;
		}

		/// <summary>Gives the command the owning project, so it resolves names in that project.</summary>
		public override void PostLoadLate()
		{
			base.PostLoadLate();
			if (executable != null)
			{
				executable.m_owningProject = m_owningProject;
			}
		}
	}
}
