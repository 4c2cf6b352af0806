using System.Collections;

/// <summary>
/// The central manager's platform part: the analytics back end, which starts the online suite that its
/// metrics also go to, and the online-suite manager's callbacks, run every frame.
/// </summary>
public partial class GameManager
{
    /// <summary>
    /// The analytics back end (AnalyticsManager); every event the analytics logger logs is sent through it.
    /// </summary>
    public IAnalyticsManager m_analytics;

    /// <summary>
    /// Started after the state part: the back end logs the game state's changes, reads the network
    /// monitor and the platform user, and starts the online suite (which signs the Steam user in). From
    /// then on the online-suite manager runs its callbacks each frame: it registers the signed-in player
    /// with the service, and the suite hands out its answers.
    /// </summary>
    partial void CreatePlatformManagers()
    {
        m_analytics = new AnalyticsManager();
        m_analytics.Initialize();
        StartCoroutine(RunOnlineCallbacks());
    }

    private IEnumerator RunOnlineCallbacks()
    {
        while (true)
        {
            T_E32F2A84.UpdateCallbacks();
            yield return null;
        }
    }
}
