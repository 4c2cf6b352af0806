using System.Collections.Generic;
using UnityEngine;

namespace ALRALIA
{
	/// <summary>
	/// A free-roam hot spot on a scene object (called Interactable by the UI): the point its name tag
	/// and verb menu point at, how they are drawn, from how near and from which side it can be used,
	/// and the verbs active on it. The free-roam window picks one hot spot at a time, selects it and
	/// runs the chosen verb through Interact.
	/// </summary>
	public class T_6FD30C1C : MonoBehaviour
	{
		/// <summary>The arrow drawn from the hot spot to its name tag or verb menu.</summary>
		public enum T_7714DD66
		{
			kQuarterCircle,
			kFleche,
			kEighthCircle,
			kSquiggle,
		}

		/// <summary>The scene object this hot spot stands for while it is active in free roam; null otherwise.</summary>
		public BRAROTOR.T_4B84CB26 m_hotspotObj;

		/// <summary>The verbs active on the hot spot; each sits in the verb menu at its verbPosition.</summary>
		public List<T_6160F3EF> m_activeVerbs = new List<T_6160F3EF>();

		/// <summary>A trigger only: it gets no name tag and no verb menu.</summary>
		public bool isOnlyTrigger;

		public GameObject m_pointAt;
		public T_8F74F848 m_nameUI;
		public string m_friendlyName;
		public string m_nameKey;
		public string m_localizationSheet = "global";

		public T_7714DD66 m_arrow;
		public eUIPivot m_pivot = eUIPivot.kTopRight;
		public float m_arrowScale = 1f;
		public float m_choiceScale = 1f;
		public float m_UIOffsetHorizontal;

		/// <summary>How near the camera or the player must be to use the hot spot.</summary>
		public float m_interactDistanceOverride = 2f;

		/// <summary>
		/// With usesAngleInteract, the hot spot can only be used from the directions between the
		/// two angles (degrees around world forward, -180 to 180, as the free-roam window measures them).
		/// </summary>
		public bool usesAngleInteract;
		public float m_minInteractAngle = -180f;
		public float m_maxInteractAngle = 180f;

		/// <summary>Whether the hot spot is the one picked by the free-roam window.</summary>
		public bool Selected { get; private set; }

		public bool GetAngleInteractValid(float angle)
		{
			return angle >= m_minInteractAngle && angle <= m_maxInteractAngle;
		}

		/// <summary>
		/// Marks the hot spot picked or not. immediate: the change is not animated (nothing here
		/// animates, so it is the same either way).
		/// </summary>
		public void Select(bool selected, bool immediate = false)
		{
			Selected = selected;
		}

		/// <summary>
		/// The main character came into the hot spot's trigger, or into one of its sub colliders (named by
		/// its tag): while the hot spot stands for an enabled scene object in free roam, the free-roam
		/// window takes it as in range (its name label shows, and it can be picked). False when the hot
		/// spot is not active, so the collider that called can switch itself off.
		/// </summary>
		public bool Interact(string tagName)
		{
			if (m_hotspotObj == null || !m_hotspotObj.Enabled)
			{
				return false;
			}
			if (!T_F8FE3E1C.HasTrigger(this))
			{
				T_F8FE3E1C.AddTrigger(this);
			}
			return true;
		}

		public void OnTriggerEnter(Collider other)
		{
			if (other.GetComponent<T_C3DD66D9>() != null)
			{
				Interact(m_friendlyName);
			}
		}

		/// <summary>A hot spot made active while the main character already stands in its trigger comes into range.</summary>
		public void OnTriggerStay(Collider other)
		{
			if (other.GetComponent<T_C3DD66D9>() != null && m_hotspotObj != null && !T_F8FE3E1C.HasTrigger(this))
			{
				Interact(m_friendlyName);
			}
		}

		/// <summary>The main character left the trigger: the hot spot is out of range.</summary>
		public void OnTriggerExit(Collider other)
		{
			if (other.GetComponent<T_C3DD66D9>() != null && T_F8FE3E1C.HasTrigger(this))
			{
				T_F8FE3E1C.RemoveTrigger(this);
			}
		}

		/// <summary>
		/// Runs the active verb in the chosen menu position. Story verbs carry no action of their own
		/// here; a verb with an exit target ends the current free-roam node there, as the free-roam
		/// window's exit key does.
		/// </summary>
		public void Interact(eInteractMenu verb)
		{
			for (int i = 0; i < m_activeVerbs.Count; i++)
			{
				if (m_activeVerbs[i].verbPosition != (int)verb || m_activeVerbs[i].exitTarget == null)
				{
					continue;
				}
				_14FDF87F1.T_BBB6DDD9 freeroamNode = GameManager.Instance.m_graphManager.CurrentGraphNode as _14FDF87F1.T_BBB6DDD9;
				if (freeroamNode != null)
				{
					freeroamNode.m_exitGraphObject = m_activeVerbs[i].exitTarget;
				}
				return;
			}
		}
	}
}
