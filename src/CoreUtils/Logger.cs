/*
 * Static logging front end. Every call forwards to the IOutput in Instance, which is created as a
 * DefaultOutput on first use unless another implementation was assigned first, as Output does in
 * Awake. Msg, ErrorMsg, WarningMsg and GreenMsg pass true as the second argument.
 */
using System;

namespace CoreUtils
{
    public class Logger
    {
        public class BailException : Exception
        {
            public BailException()
            {
            }

            public BailException(string msg) : base(msg)
            {
            }
        }

        public static void ErrorMsg(string msg)
        {
            Instance.ErrorMsg(msg, true);
        }

        public static void GreenMsg(string msg)
        {
            Instance.GreenMsg(msg, true);
        }

        public static void WarningMsg(string msg)
        {
            Instance.WarningMsg(msg, true);
        }

        public static void Msg(string msg)
        {
            Instance.Msg(msg, true);
        }

        public static void ClearText()
        {
            Instance.ClearText();
        }

        /// <summary>
        /// Logs the message as an error, then aborts the caller by throwing BailException with the
        /// same text.
        /// </summary>
        public static void BailMsg(string msg)
        {
            ErrorMsg(msg);
            throw new BailException(msg);
        }

        public static void StatusMsg(string msg)
        {
            Instance.StatusMsg(msg);
        }

        public static void InfoLabel(string msg)
        {
            Instance.InfoLabel(msg);
        }

        public static void ErrorDialog(string title, string msg)
        {
            Instance.ErrorDialog(title, msg);
        }

        public static void FlushOutput()
        {
            Instance.FlushOutput();
        }

        private static IOutput _instance;
        public static IOutput Instance
        {
            get
            {
                if (_instance == null)
                {
                    // Lazy default, so logging works before any output is set; assigning Instance
                    // later replaces it.
                    _instance = new DefaultOutput();
                }
                return _instance;
            }
            set { _instance = value; }
        }
    }
}
