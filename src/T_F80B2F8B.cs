/*
 * A trigger volume that swaps a player's walk animations while the player is inside it. A collider
 * is handled only if it carries the player component and its default animations are initialized.
 * Enter and Stay apply the zone's three walk animations to such a collider and record it in the
 * set. Stay retries on every step for colliders not yet recorded. This covers a player whose
 * animations were not ready on entry. Exit resets the animations only for recorded colliders and
 * removes them from the set.
 */
using UnityEngine;
using System.Collections.Generic;

public class T_F80B2F8B : MonoBehaviour
{
	public T_7C97EEE2.eCharMoveAnim m_fullStickWalk = T_7C97EEE2.eCharMoveAnim.kWalk;
	public T_7C97EEE2.eCharMoveAnim m_partialStickWalk = T_7C97EEE2.eCharMoveAnim.kWalkSlow;
	public T_7C97EEE2.eCharMoveAnim m_shiftWalk = T_7C97EEE2.eCharMoveAnim.kWalkFast;
	/// <summary>
	/// The set records the colliders this zone changed. It keeps Stay from reapplying the
	/// animations and keeps Exit from resetting animations on a player that was never changed.
	/// </summary>
	HashSet<Collider> m_playerInside = new HashSet<Collider>();

    public void OnTriggerEnter(Collider other)
    {
		T_C3DD66D9 player = other.GetComponent<T_C3DD66D9>();
		if(null != player && player.DefaultAnimsInitialized())
		{
			player.SetWalkAnims(m_partialStickWalk, m_fullStickWalk, m_shiftWalk);
			m_playerInside.Add(other);
		}
    }
    public void OnTriggerStay(Collider other)
    {
		if(!m_playerInside.Contains(other))
		{
			T_C3DD66D9 player = other.GetComponent<T_C3DD66D9>();
			if(null != player && player.DefaultAnimsInitialized())
			{
				player.SetWalkAnims(m_partialStickWalk, m_fullStickWalk, m_shiftWalk);
				m_playerInside.Add(other);
			}
		}
    }

    public void OnTriggerExit(Collider other)
    {
		T_C3DD66D9 player = other.GetComponent<T_C3DD66D9>();
		if(null != player && m_playerInside.Contains(other))
		{
			player.ResetWalkAnims();
			m_playerInside.Remove(other);
		}
    }
}
