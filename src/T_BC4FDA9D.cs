using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// A level of an episode as the game data names it (its bundle, its localization bundle, or a
/// prototype project file), and what LevelManager loads for it: the load state, the loaded bundles,
/// the deserialized manifest entries, scene projects and projects they reference, the language
/// sheets it needs and the transform its objects hang under. A bundle is a bundle folder of the
/// game's data, or a folder of a mounted content package when the content manager has the name
/// registered.
/// </summary>
public class T_BC4FDA9D : T_78CE2E9C
{
    public enum eLoadState
    {
        kNotLoaded,
        kLoading,
        kLoaded
    }

    public string Name { get; set; }
    public string BundleFilename { get; set; }
    public string BundleLocFilename { get; set; }
    public string ProjectFilename { get; set; }

    /// <summary>
    /// The project file name is a full path rather than one under the streaming assets.
    /// </summary>
    public bool fullyPathed { get; set; }

    public List<string> m_localizationSheets { get; set; } = new List<string>();

    public eLoadState m_currentLoadState = eLoadState.kNotLoaded;
    public bool isStandalone;
    public LoadedAsset m_levelAsset;
    public LoadedAsset m_levelLocAsset;
    public Transform m_levelTransform;
    public List<T_C03E2C0> m_maniEdos = new List<T_C03E2C0>();
    public List<ALRALIA.T_8BE82202> m_sceneProjects = new List<ALRALIA.T_8BE82202>();
    public List<BRAROTOR.T_1C4E8E29> m_referencedProjects = new List<BRAROTOR.T_1C4E8E29>();

    public T_BC4FDA9D() { }

    /// <summary>
    /// A level of its own, outside the game data (the jukebox's): its bundle and localization bundle.
    /// </summary>
    public T_BC4FDA9D(string bundleFilename, string bundleLocFilename, bool standalone)
    {
        Name = bundleFilename;
        BundleFilename = bundleFilename;
        BundleLocFilename = bundleLocFilename;
        isStandalone = standalone;
    }

    /// <summary>
    /// The level's bundle (loc: its localization bundle), under the mounted package's folder when
    /// the content manager has it registered.
    /// </summary>
    public string GetBundleFilename(bool loc)
    {
        string name = loc ? BundleLocFilename : BundleFilename;
        DLCManager dlc = GameManager.Instance != null ? GameManager.Instance.m_dlcManager : null;
        if (dlc != null && !string.IsNullOrEmpty(name) && dlc.ValidateRegisteredName(name))
        {
            return dlc.MountPackageFromName(name) + "/" + name;
        }
        return name;
    }

    /// <summary>
    /// Whether the level's bundle can be loaded; isBundle tells whether it is an asset bundle (true)
    /// or a data file of the game's resources (false).
    /// </summary>
    public bool BundleExists(out bool isBundle)
    {
        isBundle = false;
        string name = GetBundleFilename(false);
        if (string.IsNullOrEmpty(name))
        {
            return false;
        }
        if (AssetBundle.LoadFromFile(name) != null)
        {
            isBundle = true;
            return true;
        }
        return Resources.Load(name) != null;
    }

    public bool PrototypeExists()
    {
        if (string.IsNullOrEmpty(ProjectFilename))
        {
            return false;
        }
        return File.Exists(fullyPathed ? ProjectFilename : Path.Combine(Application.streamingAssetsPath, ProjectFilename));
    }

    /// <summary>
    /// A level can be loaded when its bundle or its prototype project is there.
    /// </summary>
    public bool CanLoad()
    {
        bool isBundle;
        return BundleExists(out isBundle) || PrototypeExists();
    }

    /// <summary>
    /// Forgets what was loaded for the level, so it loads anew next time.
    /// </summary>
    public void Clear()
    {
        m_currentLoadState = eLoadState.kNotLoaded;
        m_levelAsset = null;
        m_levelLocAsset = null;
        m_levelTransform = null;
        m_maniEdos.Clear();
        m_sceneProjects.Clear();
        m_referencedProjects.Clear();
    }
}
