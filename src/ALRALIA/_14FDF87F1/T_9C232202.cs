namespace ALRALIA._14FDF87F1
{
	/// <summary>
	/// Data object of PBL class id 128, with the members its generated fill routine T_E1035FC4._1AE4E7B58 sets.
	/// </summary>
	public class T_9C232202 : BRAROTOR._165972D5F.T_F21F6473
	{
		public bool enterScene { get; set; }

		/// <summary>
		/// Entering a scene takes its scene checkpoint, named after the current scene (the one a scene card
		/// reloads), which also marks the current episode in progress.
		/// </summary>
		protected override bool OnEnter()
		{
			T_A6E913D1 game = T_A6E913D1.Instance;
			if (enterScene && game.m_gameDataManager.currentScene != null && !game.m_gameModeManager.collectableMode)
			{
				game.m_gameStateManager.SceneCheckpointCurrentModel(game.m_gameDataManager.currentScene.nodeName, null, true);
			}
			return base.OnEnter();
		}

		/// <summary>Nothing holds the graph here: the node is left at once, by its connections.</summary>
		public override bool ShouldExit()
		{
			return true;
		}

		protected override void _191A4D8E6()
		{
		}
	}
}
