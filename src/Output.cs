/*
 * Thread-safe IOutput that buffers messages and shows them from Unity's update loop. Any thread
 * may enqueue under _handle. Update moves the whole queue into a second queue while holding the
 * lock, then dispatches to LoggerDisplayController outside it, so producers do not wait on display
 * calls. Awake makes this component the Logger's output.
 */
using System.Collections.Generic;
using UnityEngine;

public class Output : MonoBehaviour, CoreUtils.IOutput
{
    private class LogItem
    {
        public MsgType m_msgType;
        public string m_msg;

        public LogItem(MsgType msgType, string msg)
        {
            m_msgType = msgType;
            m_msg = msg;
        }
    }

    private enum MsgType
    {
        kMsg,
        kWarning,
        kError,
        kStatus,
        kGreenMsg
    }

    private Queue<LogItem> _logMessages = new Queue<LogItem>();
    /// <summary>
    /// Only Update touches this buffer, so it needs no lock.
    /// </summary>
    private Queue<LogItem> _secondLogMessages = new Queue<LogItem>();

    private readonly object _handle = new object();
    
    void Awake()
    {
        CoreUtils.Logger.Instance = this;
    }

    void Update()
    {
        lock (_handle)
        {
            while (_logMessages.Count > 0)
            {
                _secondLogMessages.Enqueue(_logMessages.Dequeue());
            }
        }

        // Messages are dispatched in arrival order; kStatus and kGreenMsg end up as plain Log
        // calls, like kMsg.
        while (_secondLogMessages.Count > 0)
        {
            var item = _secondLogMessages.Dequeue();
            switch (item.m_msgType)
            {
                case MsgType.kMsg:
                    LoggerDisplayController.Log(item.m_msg);
                    break;
                case MsgType.kWarning:
                    LoggerDisplayController.LogWarning(item.m_msg);
                    break;
                case MsgType.kError:
                    LoggerDisplayController.LogError(item.m_msg);
                    break;
                case MsgType.kStatus:
                    LoggerDisplayController.Log(item.m_msg);
                    break;
                case MsgType.kGreenMsg:
                    LoggerDisplayController.Log(item.m_msg);
                    break;
            }
        }
    }

    public void ErrorMsg(string msg, bool clear)
    {
        lock (_handle)
        {
            _logMessages.Enqueue(new LogItem(MsgType.kError, msg));
        }
    }

    public void WarningMsg(string msg, bool clear)
    {
        lock (_handle)
        {
            _logMessages.Enqueue(new LogItem(MsgType.kWarning, msg));
        }
    }

    /// <summary>
    /// Both lines are enqueued under one lock, so no other message lands between the title and the
    /// text.
    /// </summary>
    public void ErrorDialog(string title, string msg)
    {
        lock (_handle)
        {
            _logMessages.Enqueue(new LogItem(MsgType.kError, "Title: " + title));
            _logMessages.Enqueue(new LogItem(MsgType.kError, "Msg: " + msg));
        }
    }

    public void GreenMsg(string msg, bool clear)
    {
        lock (_handle)
        {
            _logMessages.Enqueue(new LogItem(MsgType.kGreenMsg, msg));
        }
    }

    public void StatusMsg(string msg, bool clear)
    {
        lock (_handle)
        {
            _logMessages.Enqueue(new LogItem(MsgType.kStatus, msg));
        }
    }

    public void Msg(string msg, bool clear)
    {
        lock (_handle)
        {
            _logMessages.Enqueue(new LogItem(MsgType.kMsg, msg));
        }
    }

    public void InfoLabel(string msg)
    {
        lock (_handle)
        {
            _logMessages.Enqueue(new LogItem(MsgType.kMsg, msg));
        }
    }

    public void FlushOutput()
    {
    }

    public void ClearText()
    {
    }

    /// <summary>
    /// This one-argument form, which Logger.StatusMsg calls, is logged as a plain message with a
    /// "Status: " prefix rather than as kStatus.
    /// </summary>
    public void StatusMsg(string msg)
    {
        lock (_handle)
        {
            _logMessages.Enqueue(new LogItem(MsgType.kMsg, "Status: " + msg));
        }
    }
}
