/*
 * Drives a camera for 3D UI that follows the character selector. When the selector sits in the
 * level manager's menu scene, the camera moves itself to the game's entry scene; otherwise it
 * reparents under the selector and copies its field of view. AddBlocker marks every active
 * renderer under a blocker with _HighlightMask and rebuilds a depth-only blit issued before
 * forward opaque geometry.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Rendering;

public class UI3DCameraDepth : MonoBehaviour
{
	static public UI3DCameraDepth s_ui3DCamera = null;

	public Camera m_camera;
	
	Material m_material;

	CommandBuffer m_command;

	VectorSV<UiBlocker3D> m_uiBlockers = new VectorSV<UiBlocker3D>();

	public void Awake()
	{
		m_camera = GetComponent<Camera>();
		OnlineMain.SetupUI3DCamera( this );
		s_ui3DCamera = this;
	}

	public void Start()
	{
		m_material = new Material( Shader.Find( "Hidden/DepthOnly" ) );
	}

	// Update is called once per frame
	public void Update ()
	{
		// This acts only while a selector exists and this object is not yet its child, so the
		// reparent happens once per selector.
		if ( CharacterSelector.main != null && transform.parent != CharacterSelector.main.transform )
		{
			if ( GameMain.Instance.m_levelManager.MenuScene == CharacterSelector.main.gameObject.scene.name )
			{
				if ( gameObject.scene != GameMain.Instance.gameObject.scene )
				{
					GameMain.MoveObjectToEntryScene( gameObject, true );
				}
			}
			else
			{
				transform.parent = CharacterSelector.main.transform;
				transform.localPosition = Vector3.zero;
				transform.localRotation = Quaternion.identity;
				transform.localScale = Vector3.one;
				m_camera.fieldOfView = CharacterSelector.main.fieldOfView;
			}
		}
	}

	public void OnDisable()
	{
		if ( GameMain.Instance != null && GameMain.Instance.m_dawnUI != null )
		{
			GameMain.Instance.m_dawnUI.m_reset3DCam = true;
		}
	}

	/// <summary>
	/// Detaches to the scene root with an identity local transform and reactivates, undoing the
	/// reparenting done in Update.
	/// </summary>
	public void Reset()
	{
		transform.parent = null;
		transform.localPosition = Vector3.zero;
		transform.localRotation = Quaternion.identity;
		transform.localScale = Vector3.one;
		gameObject.SetActive( true );
	}

	public void AddBlocker( UiBlocker3D _blocker )
	{
		if ( m_uiBlockers.Contains( _blocker ) )
		{
			return;
		}
		UpdateShader();
	
		SeleteLayer( _blocker.transform );
		UpdateCommand();
	}

	void SeleteLayer( Transform _trans )
	{
		if ( !_trans.gameObject.activeInHierarchy )
		{
			return;
		}

		Renderer renderer = _trans.GetComponent<Renderer>();
		if ( renderer != null )
		{
			for ( int i = 0; i < renderer.materials.Length; ++i )
			{
				renderer.materials[i].SetFloat( "_HighlightMask", 1.0f );
			}
		}	

		for ( int i = 0, length = _trans.childCount; i < length; ++i )
		{
			SeleteLayer( _trans.GetChild( i ) );
		}
	}

	void UpdateShader()
	{
		if ( m_command != null )
		{
			m_command.Clear();
		}
		m_uiBlockers.Clear();
	}

	/// <summary>
	/// Does nothing until Start has created the material. The buffer is attached to the camera once
	/// and cleared on later calls, so blits never pile up.
	/// </summary>
	void UpdateCommand()
	{
		if ( m_material == null )
		{
			return;
		}

		// Just a single depth buffer here, do a straight Blit with a depth only Shader
		if ( m_command != null )
		{
			m_command.Clear();
		}
		else
		{
			m_command = new CommandBuffer();
			m_command.name = "UiBlockers";
			m_camera.AddCommandBuffer( CameraEvent.BeforeForwardOpaque, m_command );
		}

		// No source texture is given, so what reaches the camera target comes from the depth-only
		// material's shader alone.
		m_command.Blit( BuiltinRenderTextureType.None, BuiltinRenderTextureType.CameraTarget, m_material );
	}
}
