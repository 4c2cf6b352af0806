using UnityEngine;

/// <summary>
/// The base of the game's small UI control components.
/// </summary>
public class UIControl : MonoBehaviour
{
}
