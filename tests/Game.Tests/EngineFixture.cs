using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
    /// <summary>Each test starts on an empty scene at time 0, with a fresh persistent folder, as the host starts.</summary>
    public abstract class EngineTest : IDisposable
    {
        protected readonly string Persistent = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
        private readonly TextWriter m_console = Console.Out;
        protected readonly StringWriter Log = new StringWriter();

        protected EngineTest()
        {
            Engine.Reset();
            // A fresh program starts with no registered data objects.
            BRAROTOR.DataObjectRegistry.Clear();
            // Nor journal pages, which the journal loads once per program.
            JournalTab.s_journalData.Clear();
            // Nor preferences, language, save-header setup or a splash mid-fade, which a program sets once.
            Localization.s_language = LanguageCode.EN;
            WelteVex.m_currentPrefs = new WelteVex();
            T_BF041472.s_savesSetup = T_BF041472.eSaveSetupState.kUnInitialized;
            typeof(T_EDB11480).GetField("s_currentAlpha", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, 0f);
            // Nor language or control-scheme listeners (the tutorial hint's), which the last test's objects left behind.
            typeof(Localization).GetField("s_languageChanged", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, null);
            UICamera.onSchemeChange = null;
            // Nor the game's pointer where the last test's mouse left it.
            foreach (var f in typeof(MousePointer).GetFields(System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static))
                f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
            // A backup write cut off by the end of the last test is not running in this one.
            typeof(GameDataBackupManager).GetField("s_saveBackupCoroutine", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, null);
            // Nor a recovery prompt the last test left open.
            typeof(GameDataBackupManager).GetField("s_recoveryInProgress", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, false);
            Application.SetPaths(Path.Combine(RepoRoot, "data"), Persistent);
            Console.SetOut(Log);
        }

        public static string RepoRoot
        {
            get
            {
                string dir = AppContext.BaseDirectory;
                while (dir != null && !Directory.Exists(Path.Combine(dir, ".ci"))) dir = Path.GetDirectoryName(dir);
                return dir ?? Directory.GetCurrentDirectory();
            }
        }

        /// <summary>Points the engine at a copy of data/ under the persistent folder, which a test may add to.</summary>
        protected string CopyData()
        {
            string data = Path.Combine(Persistent, "data");
            foreach (string file in Directory.GetFiles(Path.Combine(RepoRoot, "data"), "*", SearchOption.AllDirectories))
            {
                string copy = Path.Combine(data, Path.GetRelativePath(Path.Combine(RepoRoot, "data"), file));
                Directory.CreateDirectory(Path.GetDirectoryName(copy));
                File.Copy(file, copy);
            }
            Application.SetPaths(data, Persistent);
            return data;
        }

        protected static void Frames(int n)
        {
            for (int i = 0; i < n; i++) Engine.Frame();
        }

        public virtual void Dispose()
        {
            Engine.Reset();
            Console.SetOut(m_console);
            if (Directory.Exists(Persistent)) Directory.Delete(Persistent, true);
        }
    }

    /// <summary>A test that loads a level: a fresh program has no project loaded and no hot spot in range, and the
    /// level's data objects and logged events go with it.</summary>
    public abstract class LevelTest : EngineTest
    {
        protected LevelTest()
        {
            BRAROTOR.DataObjectRegistry.Clear();
            ProjectManager.Singleton.m_loadedProjects.Clear();
            T_F8FE3E1C.s_currentTriggers.Clear();
        }

        public override void Dispose()
        {
            BRAROTOR.DataObjectRegistry.Clear();
            CheckpointEventLog.OnLevelUnload();
            base.Dispose();
        }
    }
}
