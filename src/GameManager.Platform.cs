using System.Collections;
using UnityEngine;

/// <summary>
/// The central manager's platform part: the achievements, the web requests' manager, the analytics back end,
/// which starts the online suite that its metrics also go to, and the online-suite manager's callbacks, run
/// every frame.
/// </summary>
public partial class GameManager
{
    /// <summary>
    /// The analytics back end (AnalyticsManager); every event the analytics logger logs is sent through it.
    /// </summary>
    public IAnalyticsManager m_analytics;

    /// <summary>
    /// Unlocks the achievements whose conditions the game state's changes meet.
    /// </summary>
    public AchievementManager m_achievementManager;

    partial void CreatePlatformManagers()
    {
        m_achievementManager = new AchievementManager();
        m_achievementManager.InitAchievements();
        var web = new GameObject("WWWManager");
        web.transform.parent = transform;
        web.AddComponent<WWWManager>();
        m_analytics = new AnalyticsManager();
        StartCoroutine(RunPlatformManagers());
    }

    /// <summary>
    /// The back end starts on the first frame, after the UI flow has started (its coroutine was started
    /// first): it logs the game state's changes, reads the network monitor and the platform user, starts
    /// the online suite (which signs the Steam user in) and writes the news ticker of the title window; then the
    /// session's start is logged.
    /// From then on the online-suite manager runs its callbacks each frame: it registers the signed-in
    /// player with the service, and the suite hands out its answers.
    /// </summary>
    private IEnumerator RunPlatformManagers()
    {
        yield return null;
        m_analytics.Initialize();
        T_AnalyticsManager.LogSessionStart(true, false);
        while (true)
        {
            T_E32F2A84.UpdateCallbacks();
            yield return null;
        }
    }
}
