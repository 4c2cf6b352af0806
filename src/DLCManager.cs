/*
 * Tracks downloadable content packages under normalized names and passes newly installed packages
 * to a callback stored by Init. While the callback refuses them, the packages wait in a queue that
 * Update offers again. Platform subclasses supply mounting, store access and change detection;
 * they call InstallBundles with new packages and AddRegisteredFilename to map names to package
 * info. Mount and unmount requests look names up in m_registeredNames, where several names may
 * point at one package, whose Keys list lets UnregisterPackage remove them all. Init must run
 * before InstallBundles, or the packages are dropped after an error is logged.
 */
using System;
using System.Collections.Generic;

public abstract class DLCManager
{
    /// <summary>
    /// Returning true means the receiver accepted the packages; false keeps them queued so Update
    /// can offer them again.
    /// </summary>
    public delegate bool OnNewDLCInstalled(List<DLCManager.DLCPackageInfo> packages);

    private OnNewDLCInstalled m_onNewDLCInstalled;

    public abstract class DLCPackageInfo
    {
        public abstract string MountPackage();
        public abstract void UnmountPackage();

        /// <summary>
        /// A GameObject without a DLCManifest component only logs an error, and Manifest then stays
        /// null.
        /// </summary>
        public DLCPackageInfo(UnityEngine.GameObject manifestObject, string filename)
        {
            Manifest = manifestObject.GetComponent<DLCManifest>();
            if (Manifest == null)
            {
                UnityEngine.Debug.LogError("DLCPackageInfo() - no DLCManifest component found in manifest GameObject provided.");
            }
            Filename = filename;
        }

        public DLCManifest Manifest { get; private set; }
        public string Filename { get; private set; }
        /// <summary>
        /// Stays null until the first name is registered for this package, so readers must check
        /// for null first, as UnregisterPackage does.
        /// </summary>
        public List<string> Keys { get; private set; }
        public virtual bool IsMounted { get { return false; } }
        public void AddRegisteredKeyRef(string key)
        {
            if (Keys == null)
            {
                Keys = new List<string>();
            }
            Keys.Add(key);
        }
    }

    /// <summary>
    /// Packages the callback has not accepted yet; Update offers the whole list on each call until
    /// it is accepted.
    /// </summary>
    List<DLCManager.DLCPackageInfo> m_pendingPackages = new List<DLCManager.DLCPackageInfo>();
	protected Dictionary<string, DLCManager.DLCPackageInfo> m_installedPackages = new Dictionary<string, DLCManager.DLCPackageInfo>();
    protected Dictionary<string, DLCManager.DLCPackageInfo> m_registeredNames = new Dictionary<string, DLCManager.DLCPackageInfo>();
    List<DLCManager.DLCPackageInfo> m_newPackages = new List<DLCManager.DLCPackageInfo>();

    protected DLCManager()
    { }

    /// <summary>
    /// Upper-cases with the invariant culture and removes every ".BYTES" occurrence, so
    /// "intro.bytes" and "INTRO" both become "INTRO". Null or empty input is returned unchanged.
    /// </summary>
    protected string NormalizeName(string name)
    {
        if (string.IsNullOrEmpty(name))
        {
            return name;
        }
        string normalized = name.ToUpperInvariant();
        normalized = normalized.Replace(".BYTES", string.Empty);
        return normalized;
    }

    public string MountPackageFromName(string name)
    {
        // The name is normalized in place through ref, so the indexer below uses the normalized
        // key; an unknown name logs a warning and returns null.
        if (!TryNormalizeRegisteredName(ref name)) { return null; }
        return m_registeredNames[name].MountPackage();
    }

    public void UnmountPackageForName(string name)
    {
        if (!TryNormalizeRegisteredName(ref name)) { return; }
        m_registeredNames[name].UnmountPackage();
    }

    public virtual bool ValidateRegisteredName(string name)
    {
        name = NormalizeName(name);
        if (string.IsNullOrEmpty(name))
        {
            T_EF48DC26.WarningMsg("ValidateRegisteredName() : could not find package info, name is null or empty.");
            return false;
        }
        if (m_registeredNames.ContainsKey(name) == false)
        {
            T_EF48DC26.WarningMsg("ValidateRegisteredName() : could not find package info for name " + name);
            return false;
        }

        return true;
    }

    /// <summary>
    /// Runs the same checks as ValidateRegisteredName but writes the normalized name back to the
    /// caller, and a subclass override of that virtual method does not change it.
    /// </summary>
    protected bool TryNormalizeRegisteredName(ref string name)
    {
        name = NormalizeName(name);
        if (string.IsNullOrEmpty(name))
        {
            T_EF48DC26.WarningMsg("ValidateRegisteredName() : could not find package info, name is null or empty.");
            return false;
        }
        if (m_registeredNames.ContainsKey(name) == false)
        {
            T_EF48DC26.WarningMsg("ValidateRegisteredName() : could not find package info for name " + name);
            return false;
        }

        return true;
    }

    /// <summary>
    /// The first registration of a name wins: a name that is already present is skipped, and
    /// packageInfo does not get the key. The filename must not be null, because ContainsKey rejects
    /// a null key.
    /// </summary>
    public void AddRegisteredFilename(string filename, DLCManager.DLCPackageInfo packageInfo)
    {
        filename = NormalizeName(filename);
        if (m_registeredNames.ContainsKey(filename) == false)
        {
            packageInfo.AddRegisteredKeyRef(filename);
            m_registeredNames.Add(filename, packageInfo);
        }
    }

    protected void UnregisterPackage(DLCManager.DLCPackageInfo packageInfo)
    {
        if (packageInfo.Keys != null)
        {
            // UnmountPackage runs once for each key that is still registered, so a package with
            // three registered names is unmounted three times.
            for (int i = 0; i < packageInfo.Keys.Count; ++i)
            {
                if (m_registeredNames.ContainsKey(packageInfo.Keys[i]))
                {
                    packageInfo.UnmountPackage();
                    m_registeredNames.Remove(packageInfo.Keys[i]);
                }
            }
            packageInfo.Keys.Clear();
        }
    }

    /// <summary>
    /// NUM_DLC_TYPES is the default and matches every type. A package registered under several
    /// names is unmounted once for each name.
    /// </summary>
    public void UnmountAllPackages(DLCManifest.DLCEntry.DLCEntryType dlcType = DLCManifest.DLCEntry.DLCEntryType.NUM_DLC_TYPES)
    {
        foreach (KeyValuePair<string, DLCManager.DLCPackageInfo> entry in m_registeredNames)
        {
            if (dlcType == DLCManifest.DLCEntry.DLCEntryType.NUM_DLC_TYPES ||
                entry.Value.Manifest.m_DLCPackageInfo.DlcType == dlcType)
            {
                entry.Value.UnmountPackage();
            }
        }
    }

    /// <summary>
    /// Appends only packages that are not already pending, compared by reference. A batch offered
    /// twice is not queued twice, but a package repeated within one batch is added once for each
    /// repeat.
    /// </summary>
    private void QueuePendingPackages(List<DLCManager.DLCPackageInfo> packages)
    {
        m_newPackages.Clear();
        bool alreadyPending;
        for (int packageIndex = 0; packageIndex < packages.Count; ++packageIndex)
        {
            alreadyPending = false;
            for (int pendingIndex = 0; pendingIndex < m_pendingPackages.Count; ++pendingIndex)
            {
                if (packages[packageIndex] == m_pendingPackages[pendingIndex])
                {
                    alreadyPending = true;
                    break;
                }
            }
            if (!alreadyPending)
            {
                m_newPackages.Add(packages[packageIndex]);
            }
        }
        m_pendingPackages.AddRange(m_newPackages);
    }

    protected void InstallBundles(List<DLCManager.DLCPackageInfo> packages)
    {
        if (m_onNewDLCInstalled != null)
        {
            // If the callback refuses, the batch joins the pending queue. If it accepts, any older
            // pending packages are cleared as well, and they are not offered again.
            if (!m_onNewDLCInstalled(packages))
            {
                QueuePendingPackages(packages);
            }
            else if (m_pendingPackages.Count > 0)
            {
                m_pendingPackages.Clear();
            }
        }
        else
        {
            T_EF48DC26.ErrorMsg("InstallBundles() - OnNewDLCInstalled callback is null, make sure callback passed to Init is valid.");
        }
    }

    public virtual void Init(OnNewDLCInstalled callback)
    {
        m_onNewDLCInstalled = callback;
        // Subscribes on every call, so calling Init twice makes HandleUserChanged run twice for
        // each user change.
        T_745393DF.onUserChanged += HandleUserChanged;
    }

    /// <summary>
    /// Called repeatedly; each call offers all pending packages at once and clears them only when
    /// the callback accepts.
    /// </summary>
    public void Update()
    {
        if (m_pendingPackages != null && m_pendingPackages.Count > 0 && m_onNewDLCInstalled != null)
        {
            if (m_onNewDLCInstalled(m_pendingPackages))
            {
                m_pendingPackages.Clear();
            }
        }
    }

    public abstract void Shutdown();
    public abstract void CheckForDLCChanges();
    public abstract void HandleUserChanged();
    public abstract void ShowStorePageForContent(string contentId);

    public enum ContentState
    {
        Installed,
        Purchased,
        Unpurchased,
        Unknown
    }
    public abstract ContentState CheckStateOfContent(string contentId);

    /// <summary>
    /// For each installed episode package, finds the episode whose nodeName equals the manifest's
    /// TargetObjName and changes its state from kUnavailable to kNotPlayed. Episodes in any other
    /// state, and packages of other types, are left as they are.
    /// </summary>
    public void UpdateGamestateAgainstCurrentDLC()
    {
        foreach(DLCManager.DLCPackageInfo DLC in m_installedPackages.Values)
        {
            _1C948E24B.T_3502BF5D episode = null;
            if(DLC.Manifest.m_DLCPackageInfo.DlcType == DLCManifest.DLCEntry.DLCEntryType.Episode)
            {
                int i;
                for (i = 0; i < T_A6E913D1.Instance.m_gameDataManager.episodes.Count; i++)
                {
                    if (T_A6E913D1.Instance.m_gameDataManager.episodes[i].nodeName == DLC.Manifest.m_DLCPackageInfo.TargetObjName)
                    {
                        episode = T_A6E913D1.Instance.m_gameDataManager.episodes[i];
                        break;
                    }
                }
                if (episode != null && T_A6E913D1.Instance.m_gameStateManager.GetCurrentModel().GetEpisodeStateByName(episode.nodeName) == EpisodePlaythroughModel.eEpisodePlayState.kUnavailable)
                {
                    T_A6E913D1.Instance.m_gameStateManager.GetCurrentModel().SetEpisodeStateByName(episode.nodeName, EpisodePlaythroughModel.eEpisodePlayState.kNotPlayed);
                }
            }
        }
    }
}
