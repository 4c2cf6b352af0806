using UnityEngine;

/// <summary>
/// Marks the root object of a menu scene: the menu level takes the object carrying it as the menu it
/// shows and hides, and its first camera as the menu camera.
/// </summary>
public class T_E29491C9 : MonoBehaviour
{
}
