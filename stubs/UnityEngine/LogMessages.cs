// Stands in for UnityEngine's log message event (Application.logMessageReceived, LogType): Debug.Log,
// LogWarning and LogError hand each message to the subscribers.
namespace UnityEngine
{
    public enum LogType { Error, Assert, Warning, Log, Exception }

    public static partial class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);
        public static event LogCallback logMessageReceived;

        internal static void RaiseLog(object message, LogType type)
        {
            logMessageReceived?.Invoke(message?.ToString(), "", type);
        }
    }
}
