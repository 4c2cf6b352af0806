using System;

/// <summary>
/// Holds the game's current mode (dialog, free roam, cutscene …) and tells the listeners when it
/// changes, or when the current mode is entered again.
/// </summary>
public class GameModeManager
{
    private Action<eGameMode, eGameMode> m_onModeChanged;
    private Action<eGameMode> m_onModeReEnter;

    public eGameMode CurrentMode { get; private set; } = eGameMode.kNone;
    public eGameMode PreviousMode { get; private set; } = eGameMode.kNone;

    public bool isDebug;
    public bool isDebugFlying;
    public bool blockInput;
    public bool collectableMode;
    public bool zenJukeboxMode;

    /// <summary>
    /// Set when the next mode should open with its header shown.
    /// </summary>
    public bool ExecuteModeHeader { get; private set; }

    public void SetExecuteModeHeader(bool execute)
    {
        ExecuteModeHeader = execute;
    }

    /// <summary>
    /// Listeners get the new mode and the one it replaces; setting the current mode again tells
    /// the re-enter listeners instead.
    /// </summary>
    public void SetMode(eGameMode mode)
    {
        if (mode == CurrentMode)
        {
            if (m_onModeReEnter != null)
            {
                m_onModeReEnter(mode);
            }
            return;
        }

        PreviousMode = CurrentMode;
        CurrentMode = mode;
        if (m_onModeChanged != null)
        {
            m_onModeChanged(CurrentMode, PreviousMode);
        }
    }

    public void SetModeToPrevious()
    {
        SetMode(PreviousMode);
    }

    public void RegisterOnModeChanged(Action<eGameMode, eGameMode> callback)
    {
        m_onModeChanged -= callback;
        m_onModeChanged += callback;
    }

    public void UnregisterOnModeChanged(Action<eGameMode, eGameMode> callback)
    {
        m_onModeChanged -= callback;
    }

    public void RegisterOnModeReEnter(Action<eGameMode> callback)
    {
        m_onModeReEnter -= callback;
        m_onModeReEnter += callback;
    }
}
