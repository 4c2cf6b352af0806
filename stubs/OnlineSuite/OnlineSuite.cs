// Stand-in for the publisher's online suite SDK (namespace OSuite): its start-up with the game's settings, the
// player account signed in through Steam, service operations, metrics and the SEM account (email link) calls.
// Every call is answered by OnlineService, an in-process service that is up: it keeps player profiles, their
// friends and the choices each uploaded, computes world and friends choice statistics from those choices, links
// emails, and stores metrics. Answers arrive on OnlineSuite.Update, as the SDK delivers them. No address is reached:
// the game's server URL is kept and never contacted.
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace OSuite
{
    /// <summary>The settings the suite reads from the game.</summary>
    public interface IGameConfig
    {
        string ServerURL();
        string DefaultServlet();
        string BuildId();
        MetricConfig MetricConfiguration();
        bool LoggingEnabled();
        void LogMessage(string logType, string logText, int logTime);
    }

    public class MetricConfig
    {
        public string PrimaryPath { get; }
        public string PrimaryFile { get; }
        public string SecondaryPath { get; }
        public string SecondaryFile { get; }
        public int StorageSize { get; }

        public MetricConfig(string primaryPath, string primaryFile, string secondaryPath, string secondaryFile, int storageSize)
        {
            PrimaryPath = primaryPath;
            PrimaryFile = primaryFile;
            SecondaryPath = secondaryPath;
            SecondaryFile = secondaryFile;
            StorageSize = storageSize;
        }
    }

    public class ResponseContext
    {
        public int StatusCode { get; set; }
        public string StatusMessage { get; set; }
        public object Body { get; set; }
        public Dictionary<string, string> Headers { get; } = new Dictionary<string, string>();
    }

    public class Metric
    {
        public string Id { get; }
        public Dictionary<string, object> Properties { get; } = new Dictionary<string, object>();

        public Metric(string id)
        {
            Id = id;
        }

        public void SetProperty(string key, string value) { Properties[key] = value; }
        public void SetProperty(string key, double value) { Properties[key] = value; }
    }

    public class MetricAppender
    {
        private readonly List<Metric> m_pending = new List<Metric>();

        public void AddMetric(Metric metric)
        {
            if (metric != null)
            {
                m_pending.Add(metric);
            }
        }

        /// <summary>Sends what was added to the service, which stores it.</summary>
        public void Flush()
        {
            OnlineService.Metrics.AddRange(m_pending);
            m_pending.Clear();
        }
    }

    public class OnlineSuite
    {
        private static OnlineSuite s_instance;

        private IGameConfig m_config;
        private readonly Queue<Action> m_answers = new Queue<Action>();

        public static OnlineSuite Instance
        {
            get { return s_instance ?? (s_instance = new OnlineSuite()); }
        }

        public MetricAppender MetricAppender { get; } = new MetricAppender();

        /// <summary>Starts the suite; the service answers whether it is online on the next Update.</summary>
        public void Initialize(IGameConfig config, Action<ResponseContext> onServerOnline, Action<ResponseContext> onNetworkError)
        {
            m_config = config;
            Deliver(() =>
            {
                ResponseContext online = OnlineService.Ping();
                (online.StatusCode == 200 ? onServerOnline : onNetworkError)?.Invoke(online);
            });
        }

        public bool IsInitialized()
        {
            return m_config != null;
        }

        /// <summary>Hands out the answers that arrived since the last update.</summary>
        public void Update()
        {
            int count = m_answers.Count;
            for (int i = 0; i < count; i++)
            {
                m_answers.Dequeue()();
            }
        }

        internal void Deliver(Action answer)
        {
            m_answers.Enqueue(answer);
        }
    }

    public interface IPlayerAccount
    {
        void Authenticate();
        bool IsSignedIn();
        string GetUID();
    }

    /// <summary>The player's online account, signed in with the Steam user's ticket while Steam is logged on.</summary>
    public class SteamAccount : IPlayerAccount
    {
        private string m_uid;

        public void Authenticate()
        {
            m_uid = Steamworks.SteamUser.BLoggedOn() ? OnlineService.SignIn(Steamworks.SteamUser.GetSteamID().ToString()) : null;
        }

        public bool IsSignedIn()
        {
            return m_uid != null && Steamworks.SteamUser.BLoggedOn();
        }

        public string GetUID()
        {
            return m_uid;
        }
    }

    public class AuthenticationManager
    {
        public static AuthenticationManager Instance { get; } = new AuthenticationManager();

        public IPlayerAccount PlayerAccount { get; set; }
    }

    /// <summary>A call to one of the service's operations, sent with Execute; its answer goes to the callback.</summary>
    public class SvcOp
    {
        private readonly string m_name;
        private readonly Action<ResponseContext> m_callback;
        private readonly Dictionary<string, string> m_parameters = new Dictionary<string, string>();
        private string m_body;

        public SvcOp(string name, Action<ResponseContext> callback)
        {
            m_name = name;
            m_callback = callback;
        }

        public void AddParameter(string key, string value)
        {
            m_parameters[key] = value;
        }

        public void SetPostBody(string body)
        {
            m_body = body;
        }

        public void Execute()
        {
            OnlineSuite.Instance.Deliver(() => m_callback?.Invoke(OnlineService.Call(m_name, m_parameters, m_body)));
        }

        /// <summary>Sends the call with that HTTP method; the in-process service answers by operation, whatever the method.</summary>
        public void Execute(HTTPMethod method)
        {
            Execute();
        }
    }

    public class SEMAccount
    {
        /// <summary>
        /// The account service's answers, under the two sets of names the SDK's callers use: SEM_OK (Success), the
        /// email is linked and confirmed; LINK_CONFIRMATION_PENDING (EmailSent), a confirmation mail was sent;
        /// DUPLICATE (AlreadyLinked), the email belongs to another player; EmailUnconfirmed, this email was sent
        /// before and is still unconfirmed; PLAYER_ADMIN, the player has an account but no email yet;
        /// INVALID_REQUEST (Error), the call lacked a player or a valid email; NO_CONNECTION, no answer came.
        /// </summary>
        public enum SEMState
        {
            SEM_OK,
            LINK_CONFIRMATION_PENDING,
            DUPLICATE,
            PLAYER_ADMIN,
            USERNAME_TAKEN,
            INVALID_USERNAME,
            LINK_EMAIL_NOT_SENT,
            USER_AGREEMENT_NOT_ACCEPTED,
            SEM_SERVICE_NOT_AVAILABLE,
            INVALID_REQUEST,
            USER_BLOCKED,
            NO_CONNECTION,
            EmailUnconfirmed,
            Success = SEM_OK,
            EmailSent = LINK_CONFIRMATION_PENDING,
            AlreadyLinked = DUPLICATE,
            Error = INVALID_REQUEST
        }

        public class SEMData
        {
            public string SEMID;
            public string Email;
        }

        public struct SEMResult
        {
            public SEMState state;
        }

        public static void LinkUser(string uid, Action<ResponseContext> callback)
        {
            var op = new SvcOp("SEMLinkUser", callback);
            op.AddParameter("s_uid", uid);
            op.Execute();
        }

        public static void SubmitEmail(string uid, string email, Action<ResponseContext> callback)
        {
            var op = new SvcOp("SEMSubmitEmail", callback);
            op.AddParameter("s_uid", uid);
            op.AddParameter("s_email", email);
            op.Execute();
        }

        public static SEMResult ProcessLinkUserResult(ResponseContext response, out SEMData data)
        {
            return Process(response, out data);
        }

        public static SEMResult ProcessSubmitEmailResult(ResponseContext response, out SEMData data)
        {
            return Process(response, out data);
        }

        private static SEMResult Process(ResponseContext response, out SEMData data)
        {
            data = new SEMData();
            if (response == null || response.StatusCode == 0 || response.Body == null)
            {
                return new SEMResult { state = SEMState.NO_CONNECTION };
            }
            JObject body = JObject.Parse(response.Body.ToString());
            data.SEMID = (string)body["semId"];
            data.Email = (string)body["email"];
            return new SEMResult { state = Enum.Parse<SEMState>((string)body["state"]) };
        }
    }

    /// <summary>
    /// The in-process service the suite talks to. It is up: each signed-in Steam user has a profile with the
    /// choices uploaded per episode and save, a friends list, and at most one email.
    /// </summary>
    public static class OnlineService
    {
        private class Profile
        {
            public List<string> Friends = new List<string>();
            public Dictionary<string, Dictionary<string, bool>> Choices = new Dictionary<string, Dictionary<string, bool>>();
            public string Email;
            public bool EmailConfirmed;
        }

        private static readonly Dictionary<string, Profile> s_profiles = new Dictionary<string, Profile>();

        public static List<Metric> Metrics { get; } = new List<Metric>();

        internal static ResponseContext Ping()
        {
            return Answer(200, "OK", null);
        }

        internal static string SignIn(string platformId)
        {
            string uid = "steam-" + platformId;
            if (!s_profiles.ContainsKey(uid))
            {
                s_profiles[uid] = new Profile();
            }
            return uid;
        }

        internal static ResponseContext Call(string name, Dictionary<string, string> parameters, string body)
        {
            parameters.TryGetValue("s_uid", out string uid);
            s_profiles.TryGetValue(uid ?? string.Empty, out Profile profile);
            switch (name)
            {
                case "CreateUserProfile":
                    return profile == null ? Answer(400, "Unknown player", null) : Answer(200, "OK", null);
                case "SetUserProfileFriends":
                    if (profile == null)
                    {
                        return Answer(400, "Unknown player", null);
                    }
                    profile.Friends = JArray.Parse(body ?? "[]").Select(f => f is JObject o ? o.Properties().First().Value.ToString() : f.ToString()).ToList();
                    return Answer(200, "OK", null);
                case "UpdateUserProfileGameSpecific":
                    return profile == null ? Answer(400, "Unknown player", null) : StoreChoices(profile, JObject.Parse(body ?? "{}"));
                case "CommunityFactsGetEpisode":
                    return Rates(s_profiles.Values, parameters);
                case "GetFriendsProfileStats":
                    return profile == null ? Answer(400, "Unknown player", null)
                        : Rates(profile.Friends.Select(f => SignInName(f)).Where(s_profiles.ContainsKey).Select(f => s_profiles[f]), parameters);
                case "SEMLinkUser":
                    return profile == null ? Sem(SEMAccount.SEMState.INVALID_REQUEST, uid, null) : Sem(LinkState(profile), uid, profile.Email);
                case "SEMSubmitEmail":
                    return SubmitEmail(uid, profile, parameters.TryGetValue("s_email", out string email) ? email : null);
                default:
                    return Answer(404, "No operation " + name, null);
            }
        }

        private static string SignInName(string friend)
        {
            return friend.StartsWith("steam-") ? friend : "steam-" + friend;
        }

        /// <summary>The choices of one upload replace what that profile uploaded before for the same episode and save.</summary>
        private static ResponseContext StoreChoices(Profile profile, JObject upload)
        {
            int episode = (int?)upload["episode"] ?? 0;
            int save = (int?)upload["save"] ?? 0;
            if (upload["E" + episode] is JObject facts)
            {
                profile.Choices[episode + "/" + save] = facts.Properties().ToDictionary(p => p.Name, p => (bool)p.Value);
            }
            return Answer(200, "OK", null);
        }

        /// <summary>
        /// For each fact of the episode, the share (0 to 1) of the profiles' uploads holding it that chose it, in the
        /// service's result list: d.results of s_factID, f_rate and i16_ep.
        /// </summary>
        private static ResponseContext Rates(IEnumerable<Profile> profiles, Dictionary<string, string> parameters)
        {
            int episode = parameters.TryGetValue("i16_episode", out string text) && int.TryParse(text, out int e) ? e : 0;
            var chosen = new Dictionary<string, int>();
            var seen = new Dictionary<string, int>();
            foreach (Profile profile in profiles)
            {
                foreach (KeyValuePair<string, Dictionary<string, bool>> upload in profile.Choices.Where(c => c.Key.StartsWith(episode + "/")))
                {
                    foreach (KeyValuePair<string, bool> fact in upload.Value)
                    {
                        seen[fact.Key] = seen.GetValueOrDefault(fact.Key) + 1;
                        chosen[fact.Key] = chosen.GetValueOrDefault(fact.Key) + (fact.Value ? 1 : 0);
                    }
                }
            }
            var results = new JArray(seen.Keys.Select(fact => new JObject
            {
                ["s_factID"] = fact,
                ["f_rate"] = ((double)chosen[fact] / seen[fact]).ToString("0.####", System.Globalization.CultureInfo.InvariantCulture),
                ["i16_ep"] = new JValue((double)episode)
            }));
            return Answer(200, "OK", new JObject { ["d"] = new JObject { ["results"] = results } }.ToString(Formatting.None));
        }

        private static SEMAccount.SEMState LinkState(Profile profile)
        {
            if (profile.Email == null)
            {
                return SEMAccount.SEMState.PLAYER_ADMIN;
            }
            return profile.EmailConfirmed ? SEMAccount.SEMState.SEM_OK : SEMAccount.SEMState.LINK_CONFIRMATION_PENDING;
        }

        private static ResponseContext SubmitEmail(string uid, Profile profile, string email)
        {
            if (profile == null || string.IsNullOrEmpty(email) || !email.Contains("@"))
            {
                return Sem(SEMAccount.SEMState.INVALID_REQUEST, uid, null);
            }
            if (s_profiles.Any(p => p.Value != profile && string.Equals(p.Value.Email, email, StringComparison.OrdinalIgnoreCase)))
            {
                return Sem(SEMAccount.SEMState.DUPLICATE, uid, email);
            }
            if (string.Equals(profile.Email, email, StringComparison.OrdinalIgnoreCase))
            {
                return Sem(profile.EmailConfirmed ? SEMAccount.SEMState.SEM_OK : SEMAccount.SEMState.EmailUnconfirmed, uid, email);
            }
            profile.Email = email;
            profile.EmailConfirmed = false;
            return Sem(SEMAccount.SEMState.LINK_CONFIRMATION_PENDING, uid, email);
        }

        private static ResponseContext Sem(SEMAccount.SEMState state, string uid, string email)
        {
            return Answer(200, "OK", new JObject { ["state"] = state.ToString(), ["semId"] = uid, ["email"] = email }.ToString(Formatting.None));
        }

        private static ResponseContext Answer(int status, string message, string body)
        {
            return new ResponseContext { StatusCode = status, StatusMessage = message, Body = body };
        }
    }
}
