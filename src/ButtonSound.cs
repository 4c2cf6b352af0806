/*
 * Empty component with no behaviour of its own, listed in a custom component menu path.
 */
using UnityEngine;

[AddComponentMenu("Idol/UI/ButtonSound")]
public class ButtonSound : MonoBehaviour
{
}
