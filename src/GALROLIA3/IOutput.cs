/*
 * Interface for an output sink with info, warning, error, debug and tagged log messages, sections,
 * clearing and flushing.
 */
namespace GALROLIA3
{
	public interface IOutput
	{
		void Info(string message, bool newLine);

		void Warning(string message, bool newLine);

		void Error(string message, bool newLine);

		void Log(string tag, string message);

		void Debug(string message, bool newLine);

		void Clear();

		void BeginSection(string message);

		void EndSection(string message);

		void Flush();
	}
}
