/*
 * Drives the debug console through engine frames and reads its text: watch variables listed with
 * their values, the log cut to its last lines, copy mode showing the whole log, and clear and
 * close emptying the text.
 */
using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>The debug console: its watch variables and its log.</summary>
    public class DebugConsoleTests : EngineTest
    {
        /// <summary>
        /// Kept so Dispose can restore the logger, which the log test sets to null.
        /// </summary>
        private readonly CoreUtils.IOutput m_output = CoreUtils.Logger.Instance;

        public override void Dispose()
        {
            CoreUtils.Logger.Instance = m_output;
            base.Dispose();
        }

        [Fact]
        public void TheOpenConsoleShowsEachWatchVariableWithItsValueAsItChanges()
        {
            Program.BuildFirstScene();
            Engine.Frame();
            var lives = new T_C99FBE0D("lives") { Value = 3 };
            T_EE003B9D.IsOpen = true;
            T_EE003B9D.CurrentMode = T_EE003B9D.Mode.WatchVars;
            Engine.Frame();
            // Each watch variable appears as its name, a colon, its value and a newline, read
            // after a frame has run.
            Assert.Equal("lives: 3\n", T_EE003B9D.Instance.text);

            lives.Value = 2;
            Engine.Frame();
            Assert.Equal("lives: 2\n", T_EE003B9D.Instance.text);

            T_EE003B9D.UnRegisterWatchVar("lives");
            Engine.Frame();
            Assert.Equal("", T_EE003B9D.Instance.text);
        }

        [Fact]
        public void TheLogShowsItsLastLinesUpToTheCapCopyModeAllAndClearAndCloseEmptyIt()
        {
            // Before the scene's output wakes, the logger's lines go to the console.
            CoreUtils.Logger.Instance = null;
            for (int i = 0; i < 25; i++) CoreUtils.Logger.Msg("line " + i);
            T_EE003B9D.Log(" (end)", T_EE003B9D.MessageTypes.Normal, Color.white, true);
            T_EE003B9D console = T_EE003B9D.Instance;
            T_EE003B9D.IsOpen = true;
            Engine.Frame();
            string[] shown = console.text.TrimEnd('\n').Split('\n');
            Assert.Equal(console._maxLinesForDisplay, shown.Length);
            Assert.Equal("line 5", shown[0]);
            Assert.Equal("line 24 (end)", shown.Last());

            T_EE003B9D.CurrentMode = T_EE003B9D.Mode.CopyLog;
            Engine.Frame();
            // Copy mode starts from the log's first line, not from the capped tail.
            Assert.StartsWith("line 0\n", console.text);

            console.CMDClear();
            Engine.Frame();
            Assert.Equal("", console.text);

            CoreUtils.Logger.ErrorMsg("broken");
            Engine.Frame();
            // After a clear, the error logged through the logger is the only line shown.
            Assert.Equal("broken\n", console.text);
            console.CMDClose();
            Engine.Frame();
            Assert.False(T_EE003B9D.IsOpen);
            Assert.Equal("", console.text);
        }
    }
}
