/*
 * Attaches a single integer id, m_id, to a game object.
 */
using UnityEngine;

public class ButtonSetId : MonoBehaviour 
{
    public int m_id;
}
