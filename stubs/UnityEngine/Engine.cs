// Stand-in for Unity's player loop: Engine.Frame() runs one frame (pending Starts, FixedUpdate, Update,
// coroutines and invokes, the animations, LateUpdate, end-of-frame waits, destroys) and advances Time by a fixed step.
// Also Time, the coroutine and yield-instruction classes, Application and Screen.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>The fixed length of one frame, in seconds.</summary>
        public const float Step = 1f / 60f;

        private static readonly List<Coroutine> s_coroutines = new List<Coroutine>();
        private static readonly List<Object> s_destroyQueue = new List<Object>();
        private static readonly List<(MonoBehaviour owner, string method, float due, float repeat)> s_invokes = new List<(MonoBehaviour, string, float, float)>();
        private static readonly List<(float due, Action action)> s_timers = new List<(float, Action)>();
        private static bool s_endOfFrame;

        /// <summary>Set by Application.Quit; the host stops running frames.</summary>
        public static bool QuitRequested { get; internal set; }

        /// <summary>Runs one frame of the game.</summary>
        public static void Frame()
        {
            Time.Advance(Step);
            Input.BeginFrame();
            RunStarts();
            // FixedUpdate runs exactly once per frame here, just before Update. Unity instead runs
            // it zero or more times per frame to keep pace with fixedDeltaTime.
            ForEachBehaviour("FixedUpdate");
            Triggers.Step();
            ForEachBehaviour("Update");
            RunStarts();
            RunTimers();
            RunCoroutines(false);
            Animation.UpdateAll(Time.deltaTime);
            ForEachBehaviour("LateUpdate");
            RunCoroutines(true);
            FlushDestroys();
        }

        /// <summary>Sends OnApplicationQuit, destroys every object and sets the clock, input and data back to the start.</summary>
        public static void Reset()
        {
            SendToAll("OnApplicationQuit");
            Scene.Clear(false);
            SceneManagement.SceneManager.ForgetScenes();
            s_coroutines.Clear();
            s_destroyQueue.Clear();
            s_invokes.Clear();
            s_timers.Clear();
            QuitRequested = false;
            Time.ResetClock();
            Input.Clear();
            Triggers.Forget();
            PlayerPrefs.Forget();
            Resources.Forget();
        }

        internal static void SendToAll(string message)
        {
            foreach (Behaviour b in Behaviours(false)) Messages.Send(b, message);
        }

        private static IEnumerable<Behaviour> Behaviours(bool enabledOnly)
        {
            var list = new List<Behaviour>();
            foreach (GameObject go in Scene.All())
            {
                if (!go.activeInHierarchy) continue;
                foreach (Component c in go.m_components)
                    if (c is MonoBehaviour b && Object.Alive(b) && b.m_awoken && (!enabledOnly || b.m_enabled)) list.Add(b);
            }
            return list;
        }

        private static void RunStarts()
        {
            for (int pass = 0; pass < 100; pass++)
            {
                var pending = Behaviours(true).Where(b => !b.m_started).ToList();
                if (pending.Count == 0) return;
                foreach (Behaviour b in pending)
                {
                    if (b.m_started || !b.isActiveAndEnabled || !Object.Alive(b)) continue;
                    b.m_started = true;
                    Messages.Send(b, "Start");
                }
            }
        }

        private static void ForEachBehaviour(string message)
        {
            foreach (Behaviour b in Behaviours(true))
                if (b.m_started && b.isActiveAndEnabled && Object.Alive(b)) Messages.Send(b, message);
        }

        internal static void QueueDestroy(Object obj)
        {
            if (obj.m_destroyPending) return;
            obj.m_destroyPending = true;
            s_destroyQueue.Add(obj);
        }

        private static void FlushDestroys()
        {
            while (s_destroyQueue.Count > 0)
            {
                Object[] batch = s_destroyQueue.ToArray();
                s_destroyQueue.Clear();
                foreach (Object o in batch) Scene.DestroyNow(o);
            }
        }

        internal static void After(float seconds, Action action) { s_timers.Add((Time.time + seconds, action)); }

        internal static void AddInvoke(MonoBehaviour owner, string method, float time, float repeat)
        {
            s_invokes.Add((owner, method, Time.time + time, repeat));
        }
        internal static void CancelInvoke(MonoBehaviour owner, string method)
        {
            s_invokes.RemoveAll(i => i.owner == (object)owner && (method == null || i.method == method));
        }
        internal static bool IsInvoking(MonoBehaviour owner, string method)
            => s_invokes.Any(i => i.owner == (object)owner && (method == null || i.method == method));

        private static void RunTimers()
        {
            foreach (var timer in s_timers.Where(t => t.due <= Time.time).ToArray())
            {
                s_timers.Remove(timer);
                timer.action();
            }
            foreach (var invoke in s_invokes.Where(i => i.due <= Time.time).ToArray())
            {
                int index = s_invokes.IndexOf(invoke);
                if (index < 0) continue;
                if (invoke.repeat > 0f) s_invokes[index] = (invoke.owner, invoke.method, invoke.due + invoke.repeat, invoke.repeat);
                else s_invokes.RemoveAt(index);
                if (Object.Alive(invoke.owner)) Messages.Send(invoke.owner, invoke.method);
            }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            if (routine == null) return null;
            var co = new Coroutine(owner, routine, methodName);
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError($"Coroutine couldn't be started because the game object '{owner.name}' is inactive!");
                co.m_done = true;
                return co;
            }
            s_coroutines.Add(co);
            co.m_lastFrame = Time.frameCount;
            co.Step(s_endOfFrame);
            return co;
        }

        internal static void StopCoroutines(MonoBehaviour owner, Func<Coroutine, bool> which)
        {
            foreach (Coroutine co in s_coroutines.Where(c => c.m_owner == (object)owner && which(c)).ToArray())
            {
                co.m_done = true;
                s_coroutines.Remove(co);
            }
        }

        private static void RunCoroutines(bool endOfFrame)
        {
            s_endOfFrame = endOfFrame;
            try
            {
                foreach (Coroutine co in s_coroutines.ToArray())
                {
                    if (co.m_done || (co.m_lastFrame == Time.frameCount && !(endOfFrame && co.m_wait is WaitForEndOfFrame))) continue;
                    if (!Object.Alive(co.m_owner) || !co.m_owner.gameObject.activeInHierarchy) { co.m_done = true; continue; }
                    if (!co.Ready(endOfFrame)) continue;
                    co.m_lastFrame = Time.frameCount;
                    co.Step(endOfFrame);
                }
            }
            finally
            {
                s_endOfFrame = false;
            }
            s_coroutines.RemoveAll(c => c.m_done);
        }
    }

    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour m_owner;
        internal readonly IEnumerator m_root;
        internal readonly string m_methodName;
        private readonly Stack<IEnumerator> m_stack = new Stack<IEnumerator>();
        internal object m_wait;
        private float m_resumeAt;
        internal bool m_done;
        internal int m_lastFrame = -1;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            m_owner = owner;
            m_root = routine;
            m_methodName = methodName;
            m_stack.Push(routine);
        }

        internal bool Ready(bool endOfFrame)
        {
            switch (m_wait)
            {
                case WaitForEndOfFrame _: return endOfFrame;
                case WaitForSeconds _: return !endOfFrame && Time.time >= m_resumeAt;
                case Coroutine c: return c.m_done;
                case CustomYieldInstruction custom: return !custom.keepWaiting;
                case AsyncOperation op: return op.isDone;
                // WaitForFixedUpdate falls to this case, so it resumes in the pass after Update,
                // like a null yield. Unity resumes it after FixedUpdate.
                default: return !endOfFrame;
            }
        }

        internal void Step(bool endOfFrame)
        {
            while (m_stack.Count > 0)
            {
                IEnumerator top = m_stack.Peek();
                bool more;
                try
                {
                    more = top.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    m_done = true;
                    return;
                }
                if (m_done) return;
                if (!more) { m_stack.Pop(); continue; }
                object current = top.Current;
                if (current is IEnumerator nested && !(current is CustomYieldInstruction))
                {
                    m_stack.Push(nested);
                    continue;
                }
                m_wait = current;
                if (current is WaitForSeconds s) m_resumeAt = Time.time + s.m_seconds;
                if (current is CustomYieldInstruction custom && !custom.keepWaiting) continue;
                return;
            }
            m_done = true;
        }
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float m_seconds;
        public WaitForSeconds(float seconds) { m_seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }
    public sealed class WaitForFixedUpdate : YieldInstruction { }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current => null;
        public bool MoveNext() => keepWaiting;
        public void Reset() { }
    }

    public sealed class WaitUntil : CustomYieldInstruction
    {
        private readonly Func<bool> m_predicate;
        public WaitUntil(Func<bool> predicate) { m_predicate = predicate; }
        public override bool keepWaiting => !m_predicate();
    }

    public sealed class WaitWhile : CustomYieldInstruction
    {
        private readonly Func<bool> m_predicate;
        public WaitWhile(Func<bool> predicate) { m_predicate = predicate; }
        public override bool keepWaiting => m_predicate();
    }

    public class WaitForSecondsRealtime : CustomYieldInstruction
    {
        private readonly float m_until;
        public WaitForSecondsRealtime(float time) { m_until = Time.realtimeSinceStartup + time; }
        public override bool keepWaiting => Time.realtimeSinceStartup < m_until;
    }

    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; internal set; }
        /// <summary>
        /// Progress is only ever 0 or 1, and allowSceneActivation is never read. Unity reports
        /// partial progress and holds a scene load at 0.9 while activation is off.
        /// </summary>
        public float progress => isDone ? 1f : 0f;
        public bool allowSceneActivation { get; set; } = true;
        public int priority { get; set; }
        public event Action<AsyncOperation> completed;
        internal void Complete()
        {
            isDone = true;
            completed?.Invoke(this);
        }
    }

    public static class Time
    {
        private static float s_timeScale = 1f;
        public static float time { get; private set; }
        public static float unscaledTime { get; private set; }
        /// <summary>
        /// This follows the simulated clock, which moves by Engine.Step each frame. In Unity it
        /// follows the wall clock.
        /// </summary>
        public static float realtimeSinceStartup => unscaledTime;
        public static float timeSinceLevelLoad => time - s_levelLoadTime;
        public static float deltaTime => Engine.Step * s_timeScale;
        public static float unscaledDeltaTime => Engine.Step;
        public static float smoothDeltaTime => deltaTime;
        /// <summary>
        /// Setting fixedDeltaTime or maximumDeltaTime changes nothing here, because FixedUpdate
        /// runs once per frame and the step is fixed. In Unity they set the physics step and the
        /// cap on a frame's delta.
        /// </summary>
        public static float fixedDeltaTime { get; set; } = Engine.Step;
        public static float fixedTime => time;
        public static float maximumDeltaTime { get; set; } = 0.3333333f;
        public static int frameCount { get; private set; }
        public static float timeScale { get => s_timeScale; set => s_timeScale = Math.Max(0f, value); }
        private static float s_levelLoadTime;

        internal static void Advance(float step)
        {
            frameCount++;
            unscaledTime += step;
            time += step * s_timeScale;
        }
        internal static void LevelLoaded() { s_levelLoadTime = time; }
        internal static void ResetClock()
        {
            time = unscaledTime = s_levelLoadTime = 0f;
            frameCount = 0;
            s_timeScale = 1f;
        }
    }

    public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13, LinuxEditor = 16, PS4 = 25, XboxOne = 27, Switch = 32 }
    public enum SystemLanguage { English = 10, French = 14, German = 15, Italian = 21, Japanese = 22, Spanish = 34, Unknown = 42 }

    public static partial class Application
    {
        private static string s_dataPath = Path.GetFullPath("data");
        private static string s_persistentDataPath = Path.GetFullPath("persistent");

        /// <summary>The host points the engine at the game's content (data/) and a writable folder.</summary>
        public static void SetPaths(string dataPath, string persistentDataPath)
        {
            s_dataPath = Path.GetFullPath(dataPath);
            s_persistentDataPath = Path.GetFullPath(persistentDataPath);
            Directory.CreateDirectory(s_persistentDataPath);
            PlayerPrefs.Forget();
            Screen.Load();
        }

        public static string dataPath => s_dataPath;
        public static string streamingAssetsPath => Path.Combine(s_dataPath, "StreamingAssets");
        public static string persistentDataPath => s_persistentDataPath;
        public static string temporaryCachePath => Path.Combine(s_persistentDataPath, "cache");
        public static bool isPlaying => true;
        public static bool isEditor => false;
        public static bool isFocused => true;
        public static bool isMobilePlatform => false;
        public static bool runInBackground { get; set; }
        public static int targetFrameRate { get; set; } = -1;
        /// <summary>
        /// This is always WindowsPlayer, whatever machine it runs on, and most of the values around
        /// it are constants too. Unity reports the platform and build settings it actually runs
        /// with.
        /// </summary>
        public static RuntimePlatform platform => RuntimePlatform.WindowsPlayer;
        public static SystemLanguage systemLanguage => SystemLanguage.English;
        public static string version => "1.0";
        public static string productName => "Game";
        public static string companyName => "";
        public static string unityVersion => "5.6.0";
        public static string absoluteURL => "";
        public static void Quit()
        {
            Engine.SendToAll("OnApplicationQuit");
            Engine.QuitRequested = true;
        }
        /// <summary>
        /// This only logs the address, while Unity opens it in the browser.
        /// </summary>
        public static void OpenURL(string url) { Debug.Log("OpenURL: " + url); }
    }

    public enum FullScreenMode { ExclusiveFullScreen, FullScreenWindow, MaximizedWindow, Windowed }

    public struct Resolution
    {
        public int width, height, refreshRate;
        public override string ToString() => $"{width} x {height} @ {refreshRate}Hz";
    }

    /// <summary>The screen's resolution and full-screen mode, which the player keeps between runs: in
    /// persistentDataPath/Screen.txt ("width height fullScreen"), read when the host sets the paths.</summary>
    public static class Screen
    {
        private static bool s_fullScreen = true;
        private static string FilePath => Path.Combine(Application.persistentDataPath, "Screen.txt");
        public static int width { get; private set; } = 1920;
        public static int height { get; private set; } = 1080;
        public static bool fullScreen { get => s_fullScreen; set { s_fullScreen = value; Keep(); } }
        /// <summary>
        /// The dpi is fixed at 96 here, while Unity returns the display's real dpi, or 0 when it is
        /// unknown.
        /// </summary>
        public static float dpi => 96f;
        public static Resolution currentResolution => new Resolution { width = width, height = height, refreshRate = 60 };
        public static Resolution[] resolutions => new[] { new Resolution { width = 1280, height = 720, refreshRate = 60 }, new Resolution { width = 1920, height = 1080, refreshRate = 60 } };
        public static void SetResolution(int w, int h, bool full) { width = w; height = h; fullScreen = full; }

        private static void Keep()
        {
            if (Directory.Exists(Application.persistentDataPath)) File.WriteAllText(FilePath, $"{width} {height} {s_fullScreen}");
        }

        internal static void Load()
        {
            string[] kept = File.Exists(FilePath) ? File.ReadAllText(FilePath).Split(' ') : new[] { "1920", "1080", "True" };
            (width, height, s_fullScreen) = (int.Parse(kept[0]), int.Parse(kept[1]), bool.Parse(kept[2]));
        }
        /// <summary>
        /// The refresh rate is dropped here, while Unity applies it to the display mode.
        /// </summary>
        public static void SetResolution(int w, int h, bool full, int refreshRate) { SetResolution(w, h, full); }
    }
}
