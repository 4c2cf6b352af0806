// Stand-in for CRI ADX2 (CRIWARE's Atom audio library for Unity), which no registry serves. Nothing is heard:
// a cue sheet (.acb) is a text file under StreamingAssets listing its cues, one a line:
//     name  length-in-ms (-1: plays until stopped)  category  [blocks=N] [min=D] [max=D] [aisac=A,B]
// and the sound project's settings file (.acf) lists its game variables, one a line: `gamevariable NAME`.
// A playback plays for its cue's length (looping if asked), pauses, resumes, stops and reports its status
// and time; categories keep their volumes; game variables keep their values.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;

/// <summary>CRIWARE's paths.</summary>
public static class CriWare
{
    /// <summary>
    /// Loaded cue sheets, the .acf's game variables and the category volumes live in static
    /// collections, which CriWareInitializer.OnDestroy clears once initialization has run. A
    /// started cue is one Playback.State object, held both by the player that started it and by its
    /// sheet's playing list, so stopping it through the player or through RemoveCueSheet marks the
    /// same object stopped. Playback time is computed from Time.unscaledTime when it is asked for,
    /// and pausing banks the seconds played so far.
    /// </summary>
    public static string streamingAssetsPath => Application.streamingAssetsPath;

    /// <summary>A relative path names a file under the streaming assets.</summary>
    public static bool IsStreamingAssetsPath(string path)
    {
        return !Path.IsPathRooted(path) && path.IndexOf(':') < 0;
    }

    internal static string FullPath(string path)
    {
        return IsStreamingAssetsPath(path) ? Path.Combine(streamingAssetsPath, path) : path;
    }
}

/// <summary>A file-system binder; the stand-in reads files directly, so none is ever needed.</summary>
public class CriFsBinder
{
}

/// <summary>Starts and ends the library: ending it drops every cue sheet, category setting and game variable.</summary>
public class CriWareInitializer : MonoBehaviour
{
    public bool dontDestroyOnLoad;
    private static bool s_initialized;

    public static bool IsInitialized()
    {
        return s_initialized;
    }

    public void Initialize()
    {
        if (s_initialized)
        {
            return;
        }
        s_initialized = true;
        if (dontDestroyOnLoad)
        {
            DontDestroyOnLoad(transform.root.gameObject);
        }
        CriAtomListener.CreateSharedNativeListener();
    }

    private void OnDestroy()
    {
        if (!s_initialized)
        {
            return;
        }
        s_initialized = false;
        CriAtom.RemoveAllCueSheets();
        CriAtomEx.UnregisterAcf();
        CriAtomExCategory.Reset();
        CriAtomListener.sharedNativeListener = null;
    }
}

/// <summary>The Atom component and the registry of loaded cue sheets.</summary>
public class CriAtom : MonoBehaviour
{
    public string acfFile = string.Empty;
    public bool dontDestroyOnLoad;

    private static readonly List<CriAtomCueSheet> s_cueSheets = new List<CriAtomCueSheet>();

    /// <summary>Loads the sheet's cue list from its .acb file; null (and an error) when the file cannot be read.
    /// A sheet already loaded under the name is given back as it is.</summary>
    public static CriAtomCueSheet AddCueSheet(string name, string acbFile, string awbFile, CriFsBinder binder = null)
    {
        CriAtomCueSheet existing = GetCueSheet(name);
        if (existing != null)
        {
            return existing;
        }
        string path = CriWare.FullPath(acbFile);
        if (!File.Exists(path))
        {
            Debug.LogError("[CRIWARE] Failed to load the ACB file: " + acbFile);
            return null;
        }
        var sheet = new CriAtomCueSheet { name = name, acbFile = acbFile, awbFile = awbFile, acb = CriAtomExAcb.LoadAcbFile(path) };
        s_cueSheets.Add(sheet);
        return sheet;
    }

    /// <summary>Releasing a sheet stops the playbacks of its cues, as releasing an ACB does.</summary>
    public static void RemoveCueSheet(string name)
    {
        foreach (CriAtomCueSheet sheet in s_cueSheets.FindAll(s => s.name == name && s.acb != null))
        {
            sheet.acb.m_playing.ForEach(p => p.stopped = true);
        }
        s_cueSheets.RemoveAll(s => s.name == name);
    }

    public static CriAtomCueSheet GetCueSheet(string name)
    {
        return s_cueSheets.Find(s => s.name == name);
    }

    public static CriAtomExAcb GetAcb(string cueSheetName)
    {
        CriAtomCueSheet sheet = GetCueSheet(cueSheetName);
        return sheet == null ? null : sheet.acb;
    }

    internal static void RemoveAllCueSheets()
    {
        s_cueSheets.Clear();
    }
}

public class CriAtomCueSheet
{
    public string name = string.Empty;
    public string acbFile = string.Empty;
    public string awbFile = string.Empty;
    public CriAtomExAcb acb;
}

/// <summary>A loaded cue sheet: its cues, their lengths, categories, blocks, 3D ranges and AISAC controls.</summary>
public class CriAtomExAcb
{
    internal class Cue
    {
        public CriAtomEx.CueInfo info;
        public string category = string.Empty;
        public string[] aisacs = new string[0];
    }

    private readonly List<Cue> m_cues = new List<Cue>();
    internal readonly List<CriAtomExPlayback.State> m_playing = new List<CriAtomExPlayback.State>();

    internal static CriAtomExAcb LoadAcbFile(string path)
    {
        var acb = new CriAtomExAcb();
        foreach (string raw in File.ReadAllLines(path))
        {
            string line = raw.Trim();
            if (line.Length == 0 || line.StartsWith("#"))
            {
                continue;
            }
            string[] words = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
            var cue = new Cue();
            cue.info.id = acb.m_cues.Count;
            cue.info.name = words[0];
            cue.info.length = words.Length > 1 ? long.Parse(words[1], CultureInfo.InvariantCulture) : 0;
            cue.info.numBlocks = 0;
            cue.category = words.Length > 2 ? words[2] : string.Empty;
            for (int i = 3; i < words.Length; i++)
            {
                int eq = words[i].IndexOf('=');
                string key = eq < 0 ? words[i] : words[i].Substring(0, eq);
                string value = eq < 0 ? string.Empty : words[i].Substring(eq + 1);
                switch (key)
                {
                    case "blocks": cue.info.numBlocks = ushort.Parse(value, CultureInfo.InvariantCulture); break;
                    case "min": cue.info.pos3dInfo.minDistance = float.Parse(value, CultureInfo.InvariantCulture); break;
                    case "max": cue.info.pos3dInfo.maxDistance = float.Parse(value, CultureInfo.InvariantCulture); break;
                    case "aisac": cue.aisacs = value.Split(','); break;
                }
            }
            acb.m_cues.Add(cue);
        }
        return acb;
    }

    internal Cue Find(string cueName)
    {
        return m_cues.Find(c => c.info.name == cueName);
    }

    public bool Exists(string cueName)
    {
        return Find(cueName) != null;
    }

    public bool GetCueInfo(string cueName, out CriAtomEx.CueInfo info)
    {
        Cue cue = Find(cueName);
        info = cue == null ? new CriAtomEx.CueInfo() : cue.info;
        return cue != null;
    }

    public CriAtomEx.AisacControlInfo[] GetUsableAisacControlList(string cueName)
    {
        Cue cue = Find(cueName);
        if (cue == null)
        {
            return new CriAtomEx.AisacControlInfo[0];
        }
        var list = new CriAtomEx.AisacControlInfo[cue.aisacs.Length];
        for (int i = 0; i < list.Length; i++)
        {
            list[i].name = cue.aisacs[i];
            list[i].id = (uint)i;
        }
        return list;
    }
}

/// <summary>The library's types and its global settings: the registered .acf and its game variables.</summary>
public static class CriAtomEx
{
    public struct CuePos3dInfo
    {
        public float minDistance;
        public float maxDistance;
    }

    public struct CueInfo
    {
        public int id;
        public string name;
        public long length;
        public ushort numBlocks;
        public CuePos3dInfo pos3dInfo;
    }

    public struct AisacControlInfo
    {
        public string name;
        public uint id;
    }

    public struct GameVariableInfo
    {
        public string name;
        public uint id;
        public float gameValue;
    }

    private static readonly List<GameVariableInfo> s_gameVariables = new List<GameVariableInfo>();

    /// <summary>Reads the sound project's game variables from the .acf file; their ids follow their order.</summary>
    public static void RegisterAcf(CriFsBinder binder, string acfPath)
    {
        string path = CriWare.FullPath(acfPath);
        if (!File.Exists(path))
        {
            Debug.LogError("[CRIWARE] Failed to register the ACF file: " + acfPath);
            return;
        }
        s_gameVariables.Clear();
        foreach (string raw in File.ReadAllLines(path))
        {
            string[] words = raw.Trim().Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 2 && words[0] == "gamevariable")
            {
                s_gameVariables.Add(new GameVariableInfo { name = words[1], id = (uint)s_gameVariables.Count, gameValue = 0f });
            }
        }
    }

    internal static void UnregisterAcf()
    {
        s_gameVariables.Clear();
    }

    public static int GetNumGameVariables()
    {
        return s_gameVariables.Count;
    }

    public static bool GetGameVariableInfo(ushort index, out GameVariableInfo info)
    {
        if (index < s_gameVariables.Count)
        {
            info = s_gameVariables[index];
            return true;
        }
        info = new GameVariableInfo();
        return false;
    }

    public static void SetGameVariable(uint id, float value)
    {
        for (int i = 0; i < s_gameVariables.Count; i++)
        {
            if (s_gameVariables[i].id == id)
            {
                GameVariableInfo info = s_gameVariables[i];
                info.gameValue = value;
                s_gameVariables[i] = info;
            }
        }
    }
}

/// <summary>Category volumes and AISAC values; a category never set plays at full volume.</summary>
public static class CriAtomExCategory
{
    private static readonly Dictionary<string, float> s_volumes = new Dictionary<string, float>();
    private static readonly Dictionary<string, float> s_aisacs = new Dictionary<string, float>();

    public static void SetVolume(string name, float volume)
    {
        s_volumes[name] = volume;
    }

    public static float GetVolume(string name)
    {
        float volume;
        return s_volumes.TryGetValue(name, out volume) ? volume : 1f;
    }

    public static void SetAisac(string name, string controlName, float value)
    {
        s_aisacs[name + "/" + controlName] = value;
    }

    internal static void Reset()
    {
        s_volumes.Clear();
        s_aisacs.Clear();
    }
}

/// <summary>One started cue: its time runs on the engine's clock while it is neither paused nor stopped.</summary>
public struct CriAtomExPlayback
{
    internal class State
    {
        public CriAtomEx.CueInfo cue;
        public string category;
        public CriAtomExPlayer player;
        public bool loop;
        public long startMs;
        public float playedSeconds;
        public float resumedAt;
        public bool stopped;
        public int block;
        public float volume;

        public long TimeMs()
        {
            float seconds = playedSeconds + (player.IsPaused() || stopped ? 0f : Time.unscaledTime - resumedAt);
            long ms = startMs + (long)(seconds * 1000f);
            if (loop && cue.length > 0)
            {
                ms %= cue.length;
            }
            return ms;
        }

        public bool Ended()
        {
            return stopped || (!loop && cue.length >= 0 && TimeMs() >= cue.length);
        }
    }

    internal State state;

    /// <summary>Milliseconds played so far.</summary>
    public long time => state != null ? state.TimeMs() : 0;

    public int GetCurrentBlockIndex()
    {
        return state == null || state.Ended() ? -1 : state.block;
    }

    /// <summary>Nothing is heard, so the block has no audible end: the next block starts at once.</summary>
    public void SetNextBlockIndex(int index)
    {
        if (state != null && !state.Ended() && index >= 0 && index < Math.Max(1, (int)state.cue.numBlocks))
        {
            state.block = index;
        }
    }
}

/// <summary>A player: its parameters, which reach its playbacks on Update/UpdateAll, and its pause.</summary>
public class CriAtomExPlayer
{
    private readonly List<CriAtomExPlayback.State> m_playbacks = new List<CriAtomExPlayback.State>();
    private readonly Dictionary<string, float> m_aisacs = new Dictionary<string, float>();
    private readonly Dictionary<string, string> m_selectors = new Dictionary<string, string>();
    private float m_volume = 1f;
    private int m_firstBlock;
    private bool m_paused;
    private float m_pausedAt;

    public float volume => m_volume;
    public int cuePriority { get; private set; }
    public float pitch { get; private set; } = 1f;
    public CriAtomEx3dSource source3d { get; private set; }

    public void SetVolume(float volume) { m_volume = volume; }
    public void SetPitch(float value) { pitch = value; }
    public void SetCuePriority(int priority) { cuePriority = priority; }
    public void SetFirstBlockIndex(int index) { m_firstBlock = index; }
    public void SetAisac(string controlName, float value) { m_aisacs[controlName] = value; }
    public void SetSelectorLabel(string selector, string label) { m_selectors[selector] = label; }
    public void Set3dSource(CriAtomEx3dSource source) { source3d = source; }

    public string GetSelectorLabel(string selector)
    {
        string label;
        return m_selectors.TryGetValue(selector, out label) ? label : string.Empty;
    }

    public void ResetParameters()
    {
        m_volume = 1f;
        pitch = 1f;
        cuePriority = 0;
        m_firstBlock = 0;
        m_aisacs.Clear();
        m_selectors.Clear();
        source3d = null;
    }

    internal CriAtomExPlayback Start(CriAtomExAcb acb, string cueName, bool loop, long startMs)
    {
        CriAtomExAcb.Cue cue = acb == null ? null : acb.Find(cueName);
        if (cue == null)
        {
            Debug.LogError("[CRIWARE] Cue not found: " + cueName);
            return new CriAtomExPlayback();
        }
        var state = new CriAtomExPlayback.State
        {
            cue = cue.info,
            category = cue.category,
            player = this,
            loop = loop,
            startMs = startMs,
            resumedAt = Time.unscaledTime,
            block = m_firstBlock,
            volume = m_volume,
        };
        m_playbacks.RemoveAll(p => p.Ended());
        m_playbacks.Add(state);
        acb.m_playing.RemoveAll(p => p.Ended());
        acb.m_playing.Add(state);
        return new CriAtomExPlayback { state = state };
    }

    public void Stop()
    {
        foreach (CriAtomExPlayback.State p in m_playbacks)
        {
            p.stopped = true;
        }
        m_playbacks.Clear();
    }

    public void Pause(bool pause)
    {
        if (pause == m_paused)
        {
            return;
        }
        if (pause)
        {
            m_pausedAt = Time.unscaledTime;
            foreach (CriAtomExPlayback.State p in m_playbacks)
            {
                p.playedSeconds += m_pausedAt - p.resumedAt;
            }
        }
        else
        {
            foreach (CriAtomExPlayback.State p in m_playbacks)
            {
                p.resumedAt = Time.unscaledTime;
            }
        }
        m_paused = pause;
    }

    public bool IsPaused()
    {
        return m_paused;
    }

    /// <summary>
    /// This stub's Update copies only the player's volume to the playback. The CRIWARE player's
    /// Update applies every parameter set on the player, including pitch and AISAC values.
    /// </summary>
    public void Update(CriAtomExPlayback playback)
    {
        if (playback.state != null && playback.state.player == this)
        {
            playback.state.volume = m_volume;
        }
    }

    public void UpdateAll()
    {
        foreach (CriAtomExPlayback.State p in m_playbacks)
        {
            p.volume = m_volume;
        }
    }

    /// <summary>The last playback started, or an empty one.</summary>
    internal CriAtomExPlayback Last()
    {
        return m_playbacks.Count == 0 ? new CriAtomExPlayback() : new CriAtomExPlayback { state = m_playbacks[m_playbacks.Count - 1] };
    }
}

/// <summary>A sound source component: plays its cue from its cue sheet through its own player.</summary>
public class CriAtomSource : MonoBehaviour
{
    public enum Status { Stop, Prep, Playing, PlayEnd, Error }

    private CriAtomExPlayer m_player;
    private float m_volume = 1f;
    private float m_pitch = 1f;
    private bool m_hasPlayed;
    private bool m_error;

    public string cueName = string.Empty;
    public string cueSheet = string.Empty;
    public bool loop;
    public int startTime;
    public bool use3dPositioning = true;
    public float pan3dAngle;

    public CriAtomExPlayer player
    {
        get
        {
            if (m_player == null)
            {
                m_player = new CriAtomExPlayer();
            }
            return m_player;
        }
    }

    public float volume
    {
        get { return m_volume; }
        set { m_volume = value; player.SetVolume(value); player.UpdateAll(); }
    }

    public float pitch
    {
        get { return m_pitch; }
        set { m_pitch = value; player.SetPitch(value); player.UpdateAll(); }
    }

    public Status status
    {
        get
        {
            if (m_error)
            {
                return Status.Error;
            }
            CriAtomExPlayback last = player.Last();
            if (!m_hasPlayed || last.state == null || last.state.stopped)
            {
                return Status.Stop;
            }
            return last.state.Ended() ? Status.PlayEnd : Status.Playing;
        }
    }

    /// <summary>The time of the last playback in milliseconds.</summary>
    public long time
    {
        get
        {
            CriAtomExPlayback last = player.Last();
            return last.state == null ? 0 : last.state.TimeMs();
        }
    }

    public CriAtomExPlayback Play()
    {
        return Play(cueName);
    }

    public CriAtomExPlayback Play(string cueName)
    {
        this.cueName = cueName;
        CriAtomExPlayback playback = player.Start(CriAtom.GetAcb(cueSheet), cueName, loop, startTime);
        m_error = playback.state == null;
        m_hasPlayed = true;
        return playback;
    }

    public void Stop()
    {
        player.Stop();
    }

    public void Pause(bool sw)
    {
        player.Pause(sw);
    }

    public bool IsPaused()
    {
        return player.IsPaused();
    }
}

/// <summary>A 3D sound source: nothing is placed in space, so it holds no parameters.</summary>
public class CriAtomEx3dSource : IDisposable
{
    public void ResetParameters()
    {
    }

    public void Update()
    {
    }

    public void Dispose()
    {
    }
}

/// <summary>The 3D listener: keeps its position and orientation.</summary>
public class CriAtomEx3dListener
{
    public Vector3 position { get; private set; }
    public Vector3 forward { get; private set; } = Vector3.forward;
    public Vector3 up { get; private set; } = Vector3.up;

    public void SetPosition(float x, float y, float z) { position = new Vector3(x, y, z); }

    public void SetOrientation(float fx, float fy, float fz, float ux, float uy, float uz)
    {
        forward = new Vector3(fx, fy, fz);
        up = new Vector3(ux, uy, uz);
    }

    public void Update()
    {
    }
}

/// <summary>The listener component, and the listener that the library shares among all sources.</summary>
public class CriAtomListener : MonoBehaviour
{
    public static CriAtomEx3dListener sharedNativeListener { get; internal set; }
    public bool activated { get; private set; }

    public static void CreateSharedNativeListener()
    {
        if (sharedNativeListener == null)
        {
            sharedNativeListener = new CriAtomEx3dListener();
        }
    }

    public void ActivateListener()
    {
        activated = true;
    }
}
