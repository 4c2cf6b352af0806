/*
 * Empty MonoBehaviour marked ExecuteInEditMode; it declares no members of its own.
 */
using UnityEngine;

[ExecuteInEditMode]
public class EditModeBehaviour : MonoBehaviour
{
}
