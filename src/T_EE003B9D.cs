using System.Collections;
using System.Collections.Generic;

using UnityEngine;

/// <summary>
/// Debug console singleton; the static logging, command and watch-variable entry points are
/// callable from anywhere.
/// </summary>
public class T_EE003B9D : MonoBehaviour
{
    private const float                         toggleLineAfter = 2f;                        // draw toggle line after...

    private const float                         windowContentWidth = 500f;  //window content width
    private const float                         windowContentHeight = 500f;  //window content height

    /// <summary>
    /// One log line; UseCustomColor decides whether DisplayColor overrides the colour for its
    /// message type.
    /// </summary>
    private struct Message
    {
        private string                          m_messageText;
        private T_EE003B9D.MessageTypes         m_messageType;

        // (optional) this is for the logging of messages with a custom colour
        private Color                           m_displayColor;
        private bool                            m_useCustomColor;

        /// <summary>
        /// With no type or colour given, the message is Normal and uses no custom colour.
        /// </summary>
        public Message( string message )
        {
            m_messageText = message;
            m_messageType = T_EE003B9D.MessageTypes.Normal;
            m_displayColor = new Color();
            m_useCustomColor = false;
        }

        public Message( string message, T_EE003B9D.MessageTypes messageType )
        {
            m_messageText = message;
            m_messageType = messageType;
            m_displayColor = new Color();
            m_useCustomColor = false;
        }

        /// <summary>
        /// Passing a colour always turns on the custom colour flag.
        /// </summary>
        public Message( string message, T_EE003B9D.MessageTypes messageType, Color color )
        {
            m_messageText = message;
            m_messageType = messageType;
            m_displayColor = color;
            m_useCustomColor = true;
        }

        public Message( string message, Color color )
        {
            m_messageText = message;
            m_messageType = T_EE003B9D.MessageTypes.Normal;
            m_displayColor = color;
            m_useCustomColor = true;
        }

        public string MessageText
        {
            get
            {
                return m_messageText;
            }

            set
            {
                m_messageText = value;
            }
        }

        public T_EE003B9D.MessageTypes MessageType
        {
            get
            {
                return m_messageType;
            }

            set
            {
                m_messageType = value;
            }
        }

        public Color DisplayColor
        {
            get
            {
                return m_displayColor;
            }

            set
            {
                m_displayColor = value;
            }
        }

        public bool UseCustomColor
        {
            get
            {
                return m_useCustomColor;
            }

            set
            {
                m_useCustomColor = value;
            }
        }
    }

    public enum                      MessageTypes { Normal, Error, Warning, Command, System }
    public enum                      Mode { Log, CopyLog, WatchVars }
    public delegate void             DebugCommand(params string[] args);
    /// <summary>
    /// Upper bound on how many log lines are shown at once.
    /// </summary>
    public int                      _maxLinesForDisplay = 20;
    public Color                    _defaultTextColor = Color.white;

    private string                  m_inputString = string.Empty;                 // utility.. store input to debug console

    private Mode                    m_mode;
    private Vector2                 m_logScrollPosition = Vector2.zero;                 // scrollpos for outputscrollview
    private Vector2                 m_watchVarScrollPosition = Vector2.zero;                 // scrollpos for watchvar scrollview
    /// <summary>
    /// Maps command names to DebugCommand callbacks.
    /// </summary>
    private Hashtable               m_commandTable;
    /// <summary>
    /// Maps watch-variable names to T_BA5233E1 instances.
    /// </summary>
    private Hashtable               m_watchVarTable; // watchVars hashtable..
    private System.Text.StringBuilder m_displayString;
    private Rect                    m_helpWindowRect; //help window rect
    private bool                    m_showHelp = false;
    private bool                    m_isOpen;
    /// <summary>
    /// Every message logged since the last clear, oldest first.
    /// </summary>
    private List<Message>           m_messages;

    // static instance of the singleton
    private static T_EE003B9D      s_instance = null;

    /// <summary>
    /// Whether the console is open; while it is, its display is built each frame.
    /// </summary>
    public static bool IsOpen
    {
        get
        {
            return Instance.m_isOpen;
        }
        set
        {
            Instance.m_isOpen = value;
        }

    }

    /// <summary>
    /// What the open console displays: the log or the watch variables.
    /// </summary>
    public static Mode CurrentMode
    {
        get
        {
            return Instance.m_mode;
        }
        set
        {
            Instance.m_mode = value;
        }
    }

    /// <summary>
    /// The console's display, one line a log message or watch variable, as a label shows it; empty
    /// while the console is closed.
    /// </summary>
    public string text
    {
        get
        {
            return m_displayString.ToString();
        }
    }

    /// <summary>
    /// Lazily resolves the singleton: first from the scene, otherwise by creating a new GameObject
    /// that is moved to the entry scene.
    /// </summary>
    public static T_EE003B9D Instance
    {
        get
        {
            // Unity overloads ==, so a destroyed instance also compares equal to null here and
            // gets replaced.
            if (s_instance == null)
            {
                //check to see if we have one in the scene first
                s_instance = (T_EE003B9D)FindObjectOfType(typeof(T_EE003B9D));

                if (s_instance == null)
                {
                    //nope create one
                    GameObject debugGO = new GameObject();
                    // The object is moved before the component is added, so the console ends up in
                    // the entry scene.
                    T_A6E913D1.MoveObjectToEntryScene(debugGO, true);

                    debugGO.AddComponent<T_EE003B9D>();

                    debugGO.name = "Debug Console";
                    // The component is looked up again after AddComponent rather than taken from
                    // its return value.
                    s_instance = (T_EE003B9D)FindObjectOfType(typeof(T_EE003B9D));
                }
            }
            return s_instance;
        }
    }

    private void Awake()
    {
        s_instance = this;
        m_commandTable = new Hashtable();
        m_watchVarTable = new Hashtable();
        m_displayString = new System.Text.StringBuilder();
        m_messages = new List<Message>();
    }

    /// <summary>
    /// While open, rebuilds the display for the mode: the last _maxLinesForDisplay messages (Log), every
    /// message (CopyLog), or each watch variable with its value as it is now (WatchVars).
    /// </summary>
    private void Update()
    {
        m_displayString.Length = 0;
        if (!m_isOpen)
        {
            return;
        }
        if (m_mode == Mode.WatchVars)
        {
            foreach (DictionaryEntry entry in m_watchVarTable)
            {
                m_displayString.Append(entry.Key).Append(": ").Append(((T_BA5233E1)entry.Value).GetValue()).Append('\n');
            }
            return;
        }
        int first = m_mode == Mode.Log ? Mathf.Max(0, m_messages.Count - _maxLinesForDisplay) : 0;
        for (int i = first; i < m_messages.Count; i++)
        {
            m_displayString.Append(m_messages[i].MessageText).Append('\n');
        }
    }

    /// <summary>
    /// Each message is kept by the console, with its type and (where given) its own colour.
    /// </summary>
    public static void Log( string message )
    {
        Instance.m_messages.Add( new Message( message ) );
    }

    public static void Log( string message, MessageTypes messageType )
    {
        Instance.m_messages.Add( new Message( message, messageType ) );
    }

    public static void Log( string message, Color color )
    {
        Instance.m_messages.Add( new Message( message, color ) );
    }

    /// <summary>
    /// With noNewLine the text is added to the end of the last message.
    /// </summary>
    public static void Log( string message, MessageTypes messageType, Color color, bool noNewLine )
    {
        List<Message> messages = Instance.m_messages;
        if ( noNewLine && messages.Count > 0 )
        {
            Message last = messages[messages.Count - 1];
            last.MessageText += message;
            messages[messages.Count - 1] = last;
            return;
        }
        messages.Add( new Message( message, messageType, color ) );
    }

    public static void LogWarning( string message )
    {
        Log( message, MessageTypes.Warning );
    }

    public static void LogError( string message )
    {
        Log( message, MessageTypes.Error );
    }

    public static void Clear()
    {
        Instance.m_messages.Clear();
    }

    public static void RegisterCommand( string command, DebugCommand callback )
    {
        Instance.m_commandTable[command] = callback;
    }

    public static void UnRegisterCommand( string command )
    {
        Instance.m_commandTable.Remove( command );
    }

    public static void RegisterWatchVar( string name, T_BA5233E1 watchVar )
    {
        Instance.m_watchVarTable[name] = watchVar;
    }

    public static void UnRegisterWatchVar( string name )
    {
        Instance.m_watchVarTable.Remove( name );
    }

    public void CMDClose( params string[] args )
    {
        m_isOpen = false;
    }

    public void CMDClear( params string[] args )
    {
        Clear();
    }

}
