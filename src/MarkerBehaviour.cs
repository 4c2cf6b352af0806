/*
 * Empty MonoBehaviour with no members, used only as a component attached to objects.
 */
using UnityEngine;

public class MarkerBehaviour : MonoBehaviour
{
}
