using System;
using System.Collections.Generic;

namespace ALRALIA
{
	/// <summary>
	/// Defines an in-game position in the timeline that will be used as a checkpoint.
	/// </summary>
	public class T_15BE0465 : BRAROTOR.T_5CE5BCCD
	{
		public override bool evaluateDuringSkip
		{
			get { return false; }
		}

		public string identifier { get; set; }
		public bool evaluateForNextNode { get; set; }

		public override void Started()
		{
			base.Started();

			// Don't checkpoint if there already is one for the current game state
			if (T_A6E913D1.Instance.m_gameStateManager.CurrentModelHasCheckpoint(identifier) == true)
			{
				CoreUtils.Logger.Msg(string.Format("CheckpointMarker: Current game state already has checkpoint data matching the identifier {0}, this data is not being overwritten", identifier));
				return;
			}

			// An empty identifier or collectable mode skips the checkpoint.
			if (string.IsNullOrEmpty(identifier) == false && T_A6E913D1.Instance.m_gameModeManager.collectableMode == false)
			{
				CoreUtils.Logger.Msg("Checkpointing Game: " + identifier);
                // Stores the current graph node's id with the checkpoint.
                T_A6E913D1.Instance.m_gameStateManager.CheckpointCurrentModel(identifier, T_A6E913D1.Instance.m_graphManager.CurrentGraphNode.uniqueId, evaluateForNextNode);
			}
		}
	}

	public static class T_DEAA561E
	{
		// Retrieves the number of a checkpoint position in episode 1.
		public static int GetCheckpointNumber(string identifier)
		{
			// Other episodes, and identifiers not in the list, get 2.
			int checkpoint_num = 2;
			if (T_A6E913D1.Instance.m_gameDataManager.currentEpisodeNumber == 1
				&& m_episode1_checkpoint_ids.Contains(identifier))
			{
				// Do not set to 0 - assume that we're starting from 1 - this is so that 0 still can represents
				// the start of an episode (default on startup).
				checkpoint_num = m_episode1_checkpoint_ids.IndexOf(identifier) + 1;
			}

			return checkpoint_num;
		}

		/// <summary>
		/// Order defines the numbers. Inserting or reordering entries changes the number of every
		/// checkpoint after that point.
		/// </summary>
		static List<string> m_episode1_checkpoint_ids = new List<string>()
		{
			"No checkpoint defined yet",
			"null checkpoint",
			"E1_S01_A",
			"E1S01A_BikerBacktalkFailed",
			"E1_S01_B",
			"E1S01B_CrowdEncounterEnd",
			"E1_S02_BUILD_AB",
			"E1_S02_BUILD_ABB",
			"E1_S02_BUILD_CD",
			"E1_S02_C_EndJoyceTalk",
			"E1_S02_BUILD_CDD",
			"E1_S02_D_EnterCar",
			"E1_S03",
			"E1_S04_A",
			"E1_S04_A_GetDVD",
			"E1_S04A_FinishedTabletopGame",
			"E1_S04_A_DrewBacktalkEnd",
			"E1_S04_D",
			"E1_S05",
			"E1_S06",
			"E1_S06_GotQuarter",
			"E1_S06_ExitViewfinder",
			"E1_S08",
			"E1_S08_RachelLeaves",
			"E1_S08_SmashEverything",
			"E1_S09",
			"E1_S10_A",
			"E1_S10_B"
		};
	}
}
