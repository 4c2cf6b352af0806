/*
 * Holds one GameObject reference, assigned in the inspector, for other components to read.
 */
using UnityEngine;

public class CharacterTransformController : MonoBehaviour
{
    public GameObject m_charTransformObj;
}
