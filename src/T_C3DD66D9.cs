using UnityEngine;

/// <summary>
/// The main character, held by the central manager as m_mainCharacter. Only what the cameras, effects
/// and sound zones call is here: its object, which they follow, face, flee from or compare with what
/// enters them.
/// </summary>
public class T_C3DD66D9 : MonoBehaviour
{
    /// <summary>
    /// Set when the chosen camera start marker asks for it: the character is placed at its start
    /// position again the next time it is enabled, even when it already stands somewhere.
    /// </summary>
    public static bool s_forceRelocateNextEnable;
}
