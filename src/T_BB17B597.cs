using UnityEngine;

/// <summary>
/// The scene root: the object of a scene that holds its managers. The credits entries
/// (T_6AFCB1DC) look it up once and keep it; nothing else is read from it.
/// </summary>
public class T_BB17B597 : MonoBehaviour
{
}
