using UnityEngine;

/// <summary>
/// Shows the messages that Output takes off its queue, on the main thread, in the player's log.
/// </summary>
public static class LoggerDisplayController
{
    public static void Log(string message)
    {
        Debug.Log(message);
    }

    public static void LogWarning(string message)
    {
        Debug.LogWarning(message);
    }

    public static void LogError(string message)
    {
        Debug.LogError(message);
    }
}
