using UnityEngine;

/// <summary>
/// The level tool's part of the central manager: the story-teller client with its camera manager,
/// orbit camera and manipulators, and (in the tool build) the tool's note display.
/// </summary>
public partial class GameManager
{
    /// <summary>
    /// The tool's note display; only the prototyping tool has one.
    /// </summary>
    public T_D9AB79CD m_toolUI;

    partial void CreateToolManagers()
    {
        if (IsTool())
        {
            m_toolUI = new T_D9AB79CD();
            m_toolUI.Start();
        }
    }
}
