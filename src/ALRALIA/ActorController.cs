using UnityEngine;

namespace ALRALIA
{
	/// <summary>
	/// The controller on an actor's instance: the animation set the actor moves with, and the object
	/// that set has it hold at a socket.
	/// </summary>
	public class ActorController : MonoBehaviour
	{
		private T_59B7B63D m_animSet;
		private GameObject m_attached;

		/// <summary>
		/// Switches to the animation set; the object held with the previous set goes, and the prefab of
		/// attachObject (when loaded) is placed at the socket, or on the actor without one.
		/// </summary>
		public void ChangeAnimSet(T_59B7B63D animSet, ALDELIX.T_E1C2C083 attachObject, Transform socket)
		{
			m_animSet = animSet;
			if (m_attached != null)
			{
				Destroy(m_attached);
				m_attached = null;
			}
			GameObject prefab = attachObject != null && attachObject.m_prefabAsset != null ? attachObject.m_prefabAsset.m_asset as GameObject : null;
			if (prefab == null)
				return;
			m_attached = Instantiate(prefab);
			m_attached.transform.SetParent(socket != null ? socket : transform, false);
			m_attached.transform.localPosition = Vector3.zero;
			m_attached.transform.localRotation = Quaternion.identity;
		}
	}
}
