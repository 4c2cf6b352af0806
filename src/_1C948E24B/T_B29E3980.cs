namespace _1C948E24B
{
	/// <summary>
	/// Data object of PBL class id 347 (ContentData.AchievementData in the data description), with the members its generated fill routine T_E1035FC4.ReadAchievementData sets.
	/// </summary>
	public class T_B29E3980 : ALRALIA.T_5F9933AE
	{
		public string idKey { get; set; }
		public T_D6554573 UnlockCondition { get; set; }
		public int TrophyIndex { get; set; }
		public System.Collections.Generic.List<string> UnlockRelevantValues { get; set; }
		public int AchievementIndex { get; set; }

		/// <summary>
		/// Whether the changed game-state value unlocks this achievement: it is one of the values the
		/// achievement watches (any value when none are listed) and the unlock condition holds in the
		/// current game state. An achievement without a condition is never unlocked this way.
		/// </summary>
		public bool CheckAchievementAgainstGameState(GameStateValue value)
		{
			if (UnlockCondition == null || value == null)
			{
				return false;
			}
			if (UnlockRelevantValues != null && UnlockRelevantValues.Count > 0
				&& !UnlockRelevantValues.Exists(name => string.Equals(name, value.nodeName, System.StringComparison.OrdinalIgnoreCase)))
			{
				return false;
			}
			return UnlockCondition.InternalEvaluate(GameManager.Instance.m_gameStateManager.GetCurrentModel());
		}
	}
}
