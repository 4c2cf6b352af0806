/*
 * Checks the two logging paths. Logger messages reach the test log only once a frame passes
 * through the first scene's output, in the order they were sent and with Warning, Error and Status
 * prefixes. FileLog writes straight to a client.txt file under the configuration directory.
 */
using System;
using System.IO;
using CoreUtils;
using Xunit;

namespace Game.Tests
{
    public class LoggingTests : EngineTest
    {
        [Fact]
        public void LoggerMessagesReachTheConsoleThroughTheFirstScenesOutput()
        {
            Program.BuildFirstScene();
            Logger.Msg("hello");
            Logger.WarningMsg("careful");
            Logger.ErrorMsg("broken");
            Frames(1);
            // Carriage returns are stripped so the expected newlines match whatever line endings
            // the output uses.
            Assert.Contains("hello\nWarning: careful\nError: broken\n", Log.ToString().Replace("\r", ""));
        }

        [Fact]
        public void FileLogWritesItsLogFile()
        {
            // Pointing XDG_CONFIG_HOME at the persistent folder puts the log file under it, at the
            // path built below.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Persistent);
            GALROLIA3.FileLog.Log("first line", 1);
            string file = Path.Combine(Persistent, "ExampleStudio", "Storyteller", "logs", "client.txt");
            // FileShare.ReadWrite lets the file be read even while the logger still holds it open
            // for writing.
            using var reader = new StreamReader(File.Open(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite));
            Assert.EndsWith("\tfirst line\n", reader.ReadToEnd());
        }

        [Fact]
        public void OutputHoldsMessagesUntilItsUpdateAndFormatsBailStatusAndDialogs()
        {
            Program.BuildFirstScene();
            // BailMsg throws as well as logging, and its message still waits with the others until
            // the next update.
            Assert.Throws<Logger.BailException>(() => Logger.BailMsg("gave up"));
            Logger.StatusMsg("loading");
            Logger.ErrorDialog("Oops", "disk full");
            // Nothing has been written before the frame runs.
            Assert.Equal("", Log.ToString());
            Frames(1);
            string log = Log.ToString();
            Assert.Contains("Error: gave up", log);
            Assert.Contains("Status: loading", log);
            Assert.Contains("Error: Title: Oops", log);
            Assert.Contains("Error: Msg: disk full", log);
        }
    }
}
