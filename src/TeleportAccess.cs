/*
 * Declares no members, so attaching it adds only an empty component.
 */
using UnityEngine;

public class TeleportAccess : MonoBehaviour
{
}
