/*
 * An empty MonoBehaviour; attaching it adds no fields or behavior.
 */
using UnityEngine;

public class ToggleSpecializedFirstPersonColliders : MonoBehaviour
{
}
