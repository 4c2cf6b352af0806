/*
 * Debug-time checks. Each overload acts only while a managed debugger is attached. It then acts
 * when the condition is false or the object is null: it logs through Logger.ErrorMsg and calls
 * UnityEngine.Debug.DebugBreak. Without a debugger attached the calls do nothing.
 */
using System.Diagnostics;

namespace CoreUtils
{
    public class AssertUtil
    {
		public static void Assert(bool trueForSuccess, string reason)
        {
            if (System.Diagnostics.Debugger.IsAttached && !trueForSuccess)
            {
                Logger.ErrorMsg("Assert: " + reason);
                UnityEngine.Debug.DebugBreak();
            }
        }

		public static void Assert(bool trueForSuccess)
        {
            if (System.Diagnostics.Debugger.IsAttached && !trueForSuccess)
            {
                Logger.ErrorMsg("Assert failed");
                UnityEngine.Debug.DebugBreak();
            }
        }

		/// <summary>
		/// These two overloads test the object for null instead of testing a boolean.
		/// </summary>
		public static void Assert(object obj, string reason)
        {
            if (System.Diagnostics.Debugger.IsAttached && obj == null)
            {
                Logger.ErrorMsg("Assert: " + reason);
                UnityEngine.Debug.DebugBreak();
            }
        }

		public static void Assert(object obj)
        {
            if (System.Diagnostics.Debugger.IsAttached && obj == null)
            {
                Logger.ErrorMsg("Assert - null object");
                UnityEngine.Debug.DebugBreak();
            }
        }
    }
}
