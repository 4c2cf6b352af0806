using UnityEngine;

/// <summary>
/// The main character, held by the central manager as m_mainCharacter. Only what the cameras and
/// effects call is here: its object, which they follow, face or flee from.
/// </summary>
public class T_C3DD66D9 : MonoBehaviour
{
}
