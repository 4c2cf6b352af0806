using UnityEngine;

/// <summary>
/// The main character, which the game manager holds as m_mainCharacter: zones and triggers compare
/// what enters them with its object.
/// </summary>
public class T_C3DD66D9 : MonoBehaviour
{
}
