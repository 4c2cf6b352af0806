using UnityEngine;

/// <summary>
/// The component the behaviour selector (T_C96F59DF) requires on its object; its callers use no member of it.
/// </summary>
public class T_37C26D59 : MonoBehaviour
{
}
