// Stand-in for Steamworks.NET, the Steam client API: a Steam client on this machine with one signed-in user
// who has no friends and owns the game itself and nothing else (every DLC or other app answers "not owned" and
// "not installed"), achievements and stats kept for the session, an overlay that records (and prints) the store page
// it was asked to open, and callbacks queued until SteamAPI.RunCallbacks hands them to their registered handlers.
// The connection to Steam's servers is up; SteamClient (the stand-in's own control, not a Steam API) lets a test
// drop and restore it, which posts the server callbacks Steam posts. No address is reached.
using System;
using System.Collections.Generic;
using System.IO;

namespace Steamworks
{
    public struct AppId_t : IEquatable<AppId_t>
    {
        public uint m_AppId;

        public AppId_t(uint value) { m_AppId = value; }

        public static explicit operator AppId_t(uint value) => new AppId_t(value);
        public static explicit operator uint(AppId_t id) => id.m_AppId;
        public static bool operator ==(AppId_t a, AppId_t b) => a.m_AppId == b.m_AppId;
        public static bool operator !=(AppId_t a, AppId_t b) => a.m_AppId != b.m_AppId;
        public bool Equals(AppId_t other) => m_AppId == other.m_AppId;
        public override bool Equals(object obj) => obj is AppId_t other && Equals(other);
        public override int GetHashCode() => m_AppId.GetHashCode();
        public override string ToString() => m_AppId.ToString();
    }

    public struct CSteamID : IEquatable<CSteamID>
    {
        public ulong m_SteamID;

        public CSteamID(ulong value) { m_SteamID = value; }
        public bool IsValid() => m_SteamID != 0;
        public uint GetAccountID() => (uint)(m_SteamID & 0xFFFFFFFFUL);

        public bool Equals(CSteamID other) => m_SteamID == other.m_SteamID;
        public override bool Equals(object obj) => obj is CSteamID other && Equals(other);
        public override int GetHashCode() => m_SteamID.GetHashCode();
        public override string ToString() => m_SteamID.ToString();
    }

    public enum EResult
    {
        k_EResultOK = 1,
        k_EResultFail = 2,
        k_EResultNoConnection = 3
    }

    public enum EUserHasLicenseForAppResult
    {
        k_EUserHasLicenseResultHasLicense = 0,
        k_EUserHasLicenseResultDoesNotHaveLicense = 1,
        k_EUserHasLicenseResultNoAuth = 2
    }

    public enum EOverlayToStoreFlag
    {
        k_EOverlayToStoreFlag_None = 0,
        k_EOverlayToStoreFlag_AddToCart = 1,
        k_EOverlayToStoreFlag_AddToCartAndShow = 2
    }

    [Flags]
    public enum EFriendFlags
    {
        k_EFriendFlagNone = 0x00,
        k_EFriendFlagBlocked = 0x01,
        k_EFriendFlagFriendshipRequested = 0x02,
        k_EFriendFlagImmediate = 0x04,
        k_EFriendFlagAll = 0xFFFF
    }

    public struct SteamServersConnected_t { }

    public struct SteamServerConnectFailure_t
    {
        public EResult m_eResult;
        public bool m_bStillRetrying;
    }

    public struct SteamServersDisconnected_t
    {
        public EResult m_eResult;
    }

    public struct DlcInstalled_t
    {
        public AppId_t m_nAppID;
    }

    /// <summary>A registration for one kind of callback; it receives what RunCallbacks hands out until disposed.</summary>
    public sealed class Callback<T> where T : struct
    {
        public delegate void DispatchDelegate(T param);

        private DispatchDelegate m_func;

        public static Callback<T> Create(DispatchDelegate func)
        {
            var callback = new Callback<T> { m_func = func };
            SteamAPI.Register(typeof(T), callback.Dispatch);
            return callback;
        }

        private void Dispatch(object param)
        {
            m_func?.Invoke((T)param);
        }
    }

    public static class SteamAPI
    {
        private static readonly Dictionary<Type, List<Action<object>>> s_handlers = new Dictionary<Type, List<Action<object>>>();
        private static readonly Queue<object> s_pending = new Queue<object>();

        internal static bool Running { get; private set; }

        /// <summary>Starts the session with the client of this machine, which is always there.</summary>
        public static bool Init()
        {
            Running = true;
            return true;
        }

        /// <summary>Ends the session: registrations, pending callbacks, the session's stats and the connection go back to their start.</summary>
        public static void Shutdown()
        {
            Running = false;
            s_handlers.Clear();
            s_pending.Clear();
            SteamUserStats.Clear();
            SteamFriends.OverlayStorePage = null;
            SteamClient.ServersConnected = true;
        }

        /// <summary>Hands each pending callback, in the order posted, to the handlers registered for its kind.</summary>
        public static void RunCallbacks()
        {
            if (!Running)
            {
                return;
            }
            while (s_pending.Count > 0)
            {
                object param = s_pending.Dequeue();
                if (s_handlers.TryGetValue(param.GetType(), out List<Action<object>> handlers))
                {
                    foreach (Action<object> handler in handlers.ToArray())
                    {
                        handler(param);
                    }
                }
            }
        }

        internal static void Post(object param)
        {
            if (Running)
            {
                s_pending.Enqueue(param);
            }
        }

        internal static void Register(Type type, Action<object> handler)
        {
            if (!s_handlers.TryGetValue(type, out List<Action<object>> handlers))
            {
                s_handlers[type] = handlers = new List<Action<object>>();
            }
            handlers.Add(handler);
        }
    }

    /// <summary>
    /// The stand-in's own control of the Steam client (no Steam API): drops and restores the connection to
    /// Steam's servers, posting the callbacks Steam posts when that happens.
    /// </summary>
    public static class SteamClient
    {
        public static bool ServersConnected { get; internal set; } = true;

        public static void DisconnectServers()
        {
            if (ServersConnected)
            {
                ServersConnected = false;
                SteamAPI.Post(new SteamServersDisconnected_t { m_eResult = EResult.k_EResultNoConnection });
            }
        }

        /// <summary>A connection attempt while the servers cannot be reached.</summary>
        public static void FailConnect()
        {
            SteamAPI.Post(new SteamServerConnectFailure_t { m_eResult = EResult.k_EResultNoConnection, m_bStillRetrying = true });
        }

        public static void ConnectServers()
        {
            if (!ServersConnected)
            {
                ServersConnected = true;
                SteamAPI.Post(new SteamServersConnected_t());
            }
        }
    }

    public static class SteamUtils
    {
        /// <summary>The game's own app; 0 until a steam_appid.txt beside the data says otherwise, as with the real client.</summary>
        public static AppId_t GetAppID()
        {
            string path = Path.Combine(UnityEngine.Application.dataPath ?? ".", "steam_appid.txt");
            if (File.Exists(path) && uint.TryParse(File.ReadAllText(path).Trim(), out uint id))
            {
                return new AppId_t(id);
            }
            return new AppId_t(0);
        }
    }

    public static class SteamUser
    {
        /// <summary>The one user of this machine: an individual account in the public universe, account number 1.</summary>
        public static CSteamID GetSteamID() => new CSteamID(76561197960265729UL);

        public static bool BLoggedOn() => SteamAPI.Running && SteamClient.ServersConnected;

        /// <summary>The user holds a licence for the game itself only; every other app (a DLC) is not owned.</summary>
        public static EUserHasLicenseForAppResult UserHasLicenseForApp(CSteamID steamID, AppId_t appID)
        {
            if (!SteamAPI.Running || !steamID.Equals(GetSteamID()))
            {
                return EUserHasLicenseForAppResult.k_EUserHasLicenseResultNoAuth;
            }
            return appID == SteamUtils.GetAppID()
                ? EUserHasLicenseForAppResult.k_EUserHasLicenseResultHasLicense
                : EUserHasLicenseForAppResult.k_EUserHasLicenseResultDoesNotHaveLicense;
        }
    }

    public static class SteamApps
    {
        /// <summary>No DLC is owned, so none is installed.</summary>
        public static bool BIsDlcInstalled(AppId_t appID) => false;

        /// <summary>The game is installed where its data is; other apps are not installed (0, empty folder).</summary>
        public static uint GetAppInstallDir(AppId_t appID, out string pchFolder, uint cchFolderBufferSize)
        {
            pchFolder = string.Empty;
            if (appID != SteamUtils.GetAppID())
            {
                return 0;
            }
            string folder = Path.GetFullPath(UnityEngine.Application.dataPath ?? ".");
            if (folder.Length >= cchFolderBufferSize)
            {
                folder = folder.Substring(0, (int)cchFolderBufferSize - 1);
            }
            pchFolder = folder;
            return (uint)folder.Length + 1;
        }
    }

    public static class SteamFriends
    {
        /// <summary>The store page the overlay was last asked to show; nothing is bought through it.</summary>
        public static AppId_t? OverlayStorePage { get; internal set; }

        public static string GetPersonaName()
        {
            string name = Environment.UserName;
            return string.IsNullOrEmpty(name) ? "Player" : name;
        }

        /// <summary>The user of this machine has no friends on Steam.</summary>
        public static int GetFriendCount(EFriendFlags iFriendFlags) => 0;

        public static CSteamID GetFriendByIndex(int iFriend, EFriendFlags iFriendFlags) => new CSteamID(0);

        public static void ActivateGameOverlayToStore(AppId_t nAppID, EOverlayToStoreFlag eFlag)
        {
            OverlayStorePage = nAppID;
            Console.WriteLine("Steam overlay: store page of app " + nAppID.m_AppId);
        }
    }

    public static class SteamUserStats
    {
        private static readonly HashSet<string> s_achieved = new HashSet<string>();
        private static readonly Dictionary<string, int> s_stats = new Dictionary<string, int>();

        /// <summary>How many times the session's stats were stored to Steam.</summary>
        public static int StoreCount { get; private set; }

        internal static void Clear()
        {
            s_achieved.Clear();
            s_stats.Clear();
            StoreCount = 0;
        }

        public static bool SetAchievement(string pchName)
        {
            if (!SteamAPI.Running || string.IsNullOrEmpty(pchName))
            {
                return false;
            }
            s_achieved.Add(pchName);
            return true;
        }

        public static bool GetAchievement(string pchName, out bool pbAchieved)
        {
            pbAchieved = SteamAPI.Running && s_achieved.Contains(pchName);
            return SteamAPI.Running;
        }

        public static bool SetStat(string pchName, int nData)
        {
            if (!SteamAPI.Running || string.IsNullOrEmpty(pchName))
            {
                return false;
            }
            s_stats[pchName] = nData;
            return true;
        }

        public static bool StoreStats()
        {
            if (!SteamAPI.Running)
            {
                return false;
            }
            StoreCount++;
            return true;
        }
    }
}
