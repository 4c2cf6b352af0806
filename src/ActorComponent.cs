using UnityEngine;

/// <summary>
/// The base of the components an actor's object carries (its animation component); its callers use no member of it.
/// </summary>
public class ActorComponent : MonoBehaviour
{
}
