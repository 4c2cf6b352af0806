/*
 * Lets only the first message through until the public static flag is cleared: both Log overloads
 * share that flag, do nothing outside play mode unless forced, and set it after passing the
 * message to a delegate or to a Unity warning.
 */
using UnityEngine;

namespace Utilities
{
    public static class LogOnce
    {
        public static bool logged;

        public static void Log(string message, LogOnce.Logger logger, bool force = false)
        {
            if (!force && !Application.isPlaying)
            {
                return;
            }
            if (logged)
            {
                return;
            }
            // A null logger still sets the flag, so the single allowed message is used up
            // silently.
            if (logger != null)
            {
                logger(message);
            }
            logged = true;
        }

        public static void Log(string message, Transform context, bool force = false)
        {
            if (!force && !Application.isPlaying)
            {
                return;
            }
            if (logged)
            {
                return;
            }
            Debug.LogWarning(message, context);
            logged = true;
        }

        public delegate void Logger(string message);
    }
}
