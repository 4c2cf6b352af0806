/// <summary>
/// The other half of the game data manager: the check that the levels of the episodes can be
/// loaded.
/// </summary>
public partial class GameDataManager
{
    /// <summary>
    /// Reports each level of each episode whose bundle and prototype project are both missing, and
    /// tells whether every level can be loaded.
    /// </summary>
    bool CheckAllAssetBundles()
    {
        bool allFound = true;
        for (int i = 0; i < m_episodes.Count; i++)
        {
            for (int j = 0; j < m_episodes[i].levels.Count; j++)
            {
                LoadLevel level = m_episodes[i].levels[j].loadLevel;
                if (level != null && !level.CanLoad())
                {
                    DebugLogUtils.WarningMsg("GameDataManager: no data found for level " + level.Name + " of episode " + m_episodes[i].nodeName);
                    allFound = false;
                }
            }
        }
        return allFound;
    }
}
