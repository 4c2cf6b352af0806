/*
 * Writes timestamped, indented text lines to a log file under the user's application-data folder,
 * and can also echo each line to the console, the Unity log and T_EF48DC26.Msg. The static
 * properties hold the configuration, and the static constructor gives them their defaults. The
 * file is opened only when the first Log call creates the singleton, so BaseFileName and
 * LogFileTime must be set before then to affect the file name.
 */
namespace GALROLIA3
{
	using System;
	using System.IO;
	using System.Text;

	public class FileLog
	{
		private static FileLog s_instance;
		private static StreamWriter s_writer = null;

		static FileLog()
		{
			BaseFileName = "client";
			EchoToUnity = false;
			EchoToConsole = false;
			EchoToCommonTools = false;
			LogMessageTime = true;
			LogFileTime = false;
			HideBeyondIndentationLevel = 15;
			AutoFlush = true;
		}

		private FileLog()
		{

			// FileMode.Create replaces any existing file with the same name, so without
			// LogFileTime each run overwrites the previous log; FileShare.ReadWrite lets other
			// processes read the file while it is open.
			s_writer = new StreamWriter(File.Open(GetLogDirectory() + GetLogFileName(".txt"), FileMode.Create, FileAccess.Write, FileShare.ReadWrite));
		}

		public static bool EchoToConsole { get; set; }
		public static bool EchoToUnity { get; set; }
		public static bool EchoToCommonTools { get; set; }
		public static bool LogMessageTime { get; set; }
		public static bool LogFileTime { get; set; }
		public static int HideBeyondIndentationLevel { get; set; }
		public static bool AutoFlush { get; set; }
		public static string BaseFileName { get; set; }

		public static FileLog Singleton
		{
			get
			{
				if (s_instance == null)
					s_instance = new FileLog();

				return s_instance;
			}
		}

		public static void Log(object message, int indentation = 0, char indentChar = '\t')
		{
			Singleton.WriteLine(message, indentation, indentChar);
		}

		private void WriteLine(object message, int indentation, char indentChar)
		{
			StringBuilder line = new StringBuilder();

			if (LogMessageTime)
			{
				DateTime now = DateTime.Now;
				// Fields are not zero-padded: 9 h 5 min 3 s 7 ms gives 9:5:3:7 followed by a tab.
				line.Append(now.Hour + ":" + now.Minute + ":" + now.Second + ":" + now.Millisecond + "\t");
			}

			for (int idx = 0; idx < indentation; ++idx)
				line.Append(indentChar);

			line.Append(message);

			s_writer.Write(line.ToString() + "\n");

			if (AutoFlush)
				s_writer.Flush();

			if (EchoToConsole)
				Console.Write(line.ToString() + "\n");

			if (EchoToUnity)
				UnityEngine.Debug.Log(line.ToString());

			if (EchoToCommonTools)
				T_EF48DC26.Msg(line.ToString());
		}

		private static string GetLogRoot()
		{
			string path = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
			path = Path.Combine(path, "ExampleStudio", "Storyteller", "logs") + Path.DirectorySeparatorChar;
			return path;
		}

		private static string GetLogDirectory()
		{
			string path = GetLogRoot();

			if (!Directory.Exists(path))
				Directory.CreateDirectory(path);

			return path;
		}

		private static string GetLogFileName(string extension = ".txt")
		{
			string fileName;

			if (!string.IsNullOrEmpty(BaseFileName))
				fileName = BaseFileName;
			else
				fileName = "log";

			if (LogFileTime)
			{
				DateTime now = DateTime.Now;
				// With the default base name this turns client into client followed by year,
				// month, day, minute and second, each after a dot, before the extension is added.
				fileName = fileName + "." + now.Year + "." + now.Month + "." + now.Day + "." + now.Minute + "." + now.Second;
			}

			fileName += extension;
			return fileName;
		}
	}
}
