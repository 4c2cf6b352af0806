// Stand-in for the DeltaDNA analytics SDK: the SDK keeps its user id and session, records the events the game
// sends with their parameters and, on Upload, hands them to an in-process collect service (Collected); an
// engagement is answered by an in-process engage service that has no campaigns, so its answer holds no
// parameters. The collect and engage URLs given to StartSDK are kept, never contacted.
using System;
using System.Collections.Generic;

namespace DeltaDNA
{
    public class GameEvent
    {
        public string Name { get; }
        public Dictionary<string, object> Parameters { get; } = new Dictionary<string, object>();

        public GameEvent(string name)
        {
            Name = name;
        }

        public GameEvent AddParam(string key, object value)
        {
            Parameters[key] = value;
            return this;
        }
    }

    public class Engagement
    {
        public string DecisionPoint { get; }

        public Engagement(string decisionPoint)
        {
            DecisionPoint = decisionPoint;
        }
    }

    /// <summary>DeltaDNA's event for a popup's dismiss or action button.</summary>
    public class PopupEventArgs : EventArgs
    {
        public string ID { get; set; }
        public string ActionType { get; set; }
        public string ActionValue { get; set; }
    }

    public class DDNA
    {
        public enum Level { DEBUG, INFO, WARNING, ERROR }

        private static DDNA s_instance;

        private readonly List<GameEvent> m_pending = new List<GameEvent>();
        private readonly List<GameEvent> m_collected = new List<GameEvent>();

        public static DDNA Instance
        {
            get { return s_instance ?? (s_instance = new DDNA()); }
        }

        public string UserID { get; set; }
        public string ClientVersion { get; set; }
        public string SessionID { get; private set; }
        public bool HasStarted { get; private set; }
        public Level LoggingLevel { get; private set; } = Level.WARNING;
        public string CollectURL { get; private set; }
        public string EngageURL { get; private set; }

        /// <summary>The events the collect service received, in the order they were uploaded.</summary>
        public IReadOnlyList<GameEvent> Collected => m_collected;

        public void SetLoggingLevel(Level level)
        {
            LoggingLevel = level;
        }

        public void StartSDK(string environmentKey, string collectURL, string engageURL)
        {
            CollectURL = collectURL;
            EngageURL = engageURL;
            HasStarted = true;
            NewSession();
        }

        public void StopSDK()
        {
            HasStarted = false;
            m_pending.Clear();
        }

        public void NewSession()
        {
            SessionID = Guid.NewGuid().ToString();
        }

        /// <summary>Events are recorded only while the SDK runs.</summary>
        public void RecordEvent(GameEvent gameEvent)
        {
            if (HasStarted && gameEvent != null)
            {
                m_pending.Add(gameEvent);
            }
        }

        public void Upload()
        {
            if (HasStarted)
            {
                m_collected.AddRange(m_pending);
                m_pending.Clear();
            }
        }

        /// <summary>The engage service has no campaign for any decision point: it answers with no parameters.</summary>
        public void RequestEngagement(Engagement engagement, Action<Dictionary<string, object>> callback)
        {
            if (HasStarted && engagement != null)
            {
                callback?.Invoke(new Dictionary<string, object>());
            }
        }
    }
}
