/*
 * Registers itself once with the shared 3D UI camera, retrying each frame until that camera
 * exists.
 */
using UnityEngine;

public class UiBlocker3D : MonoBehaviour
{
	bool m_isEnable = false;

	void Start()
	{
	}
	
	void Update()
	{
		if ( !m_isEnable && OnlineMain.s_ui3DCamera != null )
		{
			OnlineMain.s_ui3DCamera.AddBlocker( this );
			m_isEnable = true;
		}
	}
}
