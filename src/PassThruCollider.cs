using UnityEngine;

/// <summary>
/// The window manager's background collider behind the top modal window: m_passThru is set from
/// that window (ModalWindow.PassThru) and tells whether clicks on the background go through to
/// what lies behind the modal rather than being stopped by it.
/// </summary>
public class PassThruCollider : MonoBehaviour
{
	public bool m_passThru;
}
