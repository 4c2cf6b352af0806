/*
 * Unlocks Steam achievements when game-state values change, and reports whether an achievement
 * exists or is already unlocked. InitAchievements registers this instance and subscribes
 * ValueChanged to the game state manager. Each change is then tested against every entry in the
 * game data achievement list, and each match is unlocked. Each public static method passes
 * CheckAchievementSystemStatus, directly or through the methods it calls, so no Steam call happens
 * without a valid user. When SteamManager is not initialized the Steam calls are skipped, but the
 * local counter and analytics after an unlock still run.
 */
using System;
using Common;

public class AchievementManager
{
	/// <summary>
	/// Set by InitAchievements, or filled lazily from GameMaster by CheckAchievementSystemStatus.
	/// </summary>
	private static AchievementManager s_instance = null;
	/// <summary>
	/// When true, CheckAchievementSystemStatus blocks every call.
	/// </summary>
	private static bool s_disabled;
	public void InitAchievements()
	{
		AchievementManager.s_instance = this;
		// Without the state manager no change events arrive, so value-driven unlocks stop while
		// direct SetAchievementProgress calls still work.
		if (GameMaster.Instance.m_gameStateManager != null)
		{
			GameMaster.Instance.m_gameStateManager.OnValueChange += new Action<GameStateValue>(this.ValueChanged);
		}
		else
		{
			GameLog.ErrorMsg("AchievementManager.Init: GameStateManager was null, gamestate value based achievements may not unlock!");
		}
	}
	public void UpdateLocalAchievementDataForCurrentUser()
	{
		GameLog.Msg("Achievements Updating for New User");
	}
	public void ValueChanged(GameStateValue value)
	{
		System.Collections.Generic.List<AchievementData> achievements = GameMaster.Instance.m_gameDataManager.achievements;
		if (achievements != null)
		{
			for (int i = 0; i < achievements.Count; i++)
			{
				if (achievements[i].CheckAchievementAgainstGameState(value))
				{
					AchievementManager.SetAchievementProgress(achievements[i].idKey);
				}
			}
		}
	}
	public static void SetAchievementProgress(string achievementId)
	{
		if (!AchievementManager.CheckAchievementSystemStatus())
		{
			return;
		}
		// Checking existence keeps unknown ids away from Steam; both cases log the same warning.
		if (AchievementManager.HasAchievement(achievementId) || !AchievementManager.AchievementExists(achievementId))
		{
			GameLog.WarningMsg(string.Format("AchievementManager.SetAchievementProgress: Will not modify achievement {0} because it is already unlocked", achievementId));
			return;
		}
		if (SteamManager.Initialized)
		{
			Steamworks.SteamUserStats.SetAchievement(achievementId);
			Steamworks.SteamUserStats.StoreStats();
		}
		GameMaster.Instance.m_achievementManager.UpdateLocalAchievementDataForCurrentUser();
		// The counter under i32_Tachievements grows by one per unlock, so 3 becomes 4, and the
		// default of 0 makes the first unlock store 1. Without Steam, HasAchievement reports
		// false, so repeated calls for one id keep adding to it.
		float floatValue = GameMaster.Instance.m_gameStateManager.GetFloatValue("i32_Tachievements", 0f);
		GameMaster.Instance.m_gameStateManager.SetFloatValue("i32_Tachievements", 1f + floatValue);
		T_AnalyticsManager.LogAchievement(achievementId);
	}
	public static void SetAchievementProgress(string achievementId, int progress)
	{
		if (!AchievementManager.CheckAchievementSystemStatus())
		{
			return;
		}
		if (AchievementManager.HasAchievement(achievementId))
		{
			GameLog.WarningMsg(string.Format("AchievementManager.SetAchievementProgress: Will not modify achievement {0} because it is already unlocked", achievementId));
			return;
		}
		if (SteamManager.Initialized)
		{
			// Writes an integer stat under the achievement id; StoreStats then sends the stored
			// stats to Steam.
			Steamworks.SteamUserStats.SetStat(achievementId, progress);
			Steamworks.SteamUserStats.StoreStats();
		}
	}
	public static void IncrementAchievementProgress(string achievementId, int amount)
	{
		// Adds amount to whatever GetAchievementProgress reports and writes the sum, so it shares
		// that overload's gating and unlocked check.
		AchievementManager.SetAchievementProgress(achievementId, AchievementManager.GetAchievementProgress(achievementId) + amount);
	}
	public static bool HasAchievement(string achievementId)
	{
		if (!AchievementManager.CheckAchievementSystemStatus())
		{
			return false;
		}
		if (!AchievementManager.AchievementExists(achievementId))
		{
			GameLog.ErrorMsg(string.Format("AchievementManager.HasAchievement: Achievement {0} does not exist", achievementId));
			return false;
		}
		bool result = false;
		if (SteamManager.Initialized)
		{
			// result stays false when Steam is not initialized, so an unlocked achievement then
			// reads as locked.
			Steamworks.SteamUserStats.GetAchievement(achievementId, out result);
		}
		return result;
	}
	public static int GetAchievementProgress(string achievementId)
	{
		if (!AchievementManager.CheckAchievementSystemStatus())
		{
			return 0;
		}
		if (!AchievementManager.AchievementExists(achievementId))
		{
			GameLog.ErrorMsg(string.Format("AchievementManager.GetAchievementProgress: Achievement {0} does not exist", achievementId));
			return 0;
		}
		int result = 0;
		return result;
	}
	public static bool AchievementExists(string achievementId)
	{
		if (!AchievementManager.CheckAchievementSystemStatus())
		{
			return false;
		}
		try
		{
			System.Collections.Generic.List<AchievementData> achievements = GameMaster.Instance.m_gameDataManager.achievements;
			if (achievements != null)
			{
				for (int i = 0; i < achievements.Count; i++)
				{
					// Matching ignores case under the current culture, so an id that differs only
					// in letter case still counts as existing.
					if (achievements[i].idKey.Equals(achievementId, StringComparison.CurrentCultureIgnoreCase))
					{
						return true;
					}
				}
			}
			else
			{
				GameLog.ErrorMsg("AchievementManager.AchievementExists: Achievement Array from Game Data was Null");
			}
		}
		catch (Exception ex)
		{
			// Any exception, such as one from a null game data manager, is logged and treated as
			// the id not existing.
			GameLog.Msg("Operation could not complete because:" + ex.Message);
		}
		return false;
	}
	private static bool CheckAchievementSystemStatus()
	{
		if (!UserManager.HasValidUser())
		{
			GameLog.WarningMsg("AchievementManager.CheckAchievementSystemStatus: No valid user is selected, all achievemets blocked.");
			return false;
		}
		// Covers callers that reach the static API before InitAchievements has run.
		if (AchievementManager.s_instance == null)
		{
			AchievementManager.s_instance = GameMaster.Instance.m_achievementManager;
			if (AchievementManager.s_instance == null)
			{
				GameLog.WarningMsg("AchievementManager.CheckAchievementSystemStatus: No valid achievement manager has been initialized on the game master!");
				return false;
			}
		}
		if (AchievementManager.s_disabled)
		{
			GameLog.WarningMsg("AchievementManager.CheckAchievementSystemStatus: Achievement System was disabled due to an error, check the logs");
			return false;
		}
		return true;
	}
}
