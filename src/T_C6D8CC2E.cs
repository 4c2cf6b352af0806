/*
 * Holds the camera data objects a session looks through: workspace, top-down block, scene, and a
 * specific camera found by registry id. It also holds a separate picture-in-picture Unity camera.
 * camMode picks which slot GetActiveCamera returns. ToggleCameraMode gives the chosen camera main
 * control, drops the others, and switches the main camera's culling mask between a scene mask and
 * one that adds the gizmo layer. Init must run first to capture those masks, and
 * CreateWorkspaceCameras must run before workspace or block mode has a camera. The static helpers
 * reach the active camera through T_EBF865AC.s_instance.camMgr.
 */
using UnityEngine;
using ALRALIA._1BC36F1AC;

public class T_C6D8CC2E
{
	// Different camera modes.
	public enum eCameraMode
	{
		kWorkspace = 0,
		kScene = 1,
		kBlock = 2,
		kSpecific = 3,
	}
	
	/// <summary>
	/// Set in Init. Scene and specific modes use the scene mask; workspace and block modes use the
	/// mask that also has the EditorGizmo bit.
	/// </summary>
	private int m_sceneCullingMask;
	private int m_workspaceCullingMask;
	
	public T_C6D8CC2E()
	{
		// The PIP starts by following the scene camera, so ActivateCamera hands each new camera to
		// the PIP until a PIP toggle changes this.
		pipCamMode = eCameraMode.kScene;
	}
	
	public Camera pipCamera
	{
		get;
		set;
	}
	
	public ALRALIA.T_35BF8C49 pipCameraInstance { get; set; }
	
	// Workspace/project (constant) camera
	public ALRALIA._1BC36F1AC.T_E3D19C71 workspaceCamera { get; set; }
	
	// Top-down block camera
	public ALRALIA._1BC36F1AC.T_524DBAE5 blockCamera { get; set; }
	
	// F-key scene camera
	public ALRALIA.T_35BF8C49 activeCamera { get; set; }
	
	public ALRALIA.T_35BF8C49 specCamera { get; set; }
	
	/// <summary>
	/// Stays null until the first non-PIP ToggleCameraMode; while it is null, GetActiveCamera
	/// returns null and InCamMode is false for every mode.
	/// </summary>
	public eCameraMode? camMode { get; set; }
	
	public eCameraMode pipCamMode { get; set; }

	public bool isPIPActive { get; set; }
	
	public void Init(Camera pipCam, T_9D30EC99 context)
	{
		m_sceneCullingMask = T_34182F31.main.cullingMask;
		m_workspaceCullingMask = m_sceneCullingMask;
		// Shifting 1 by the layer index gives that layer's bit, e.g. layer 8 gives 256, which is
		// OR-ed into the workspace mask.
		int gizmoLayer = LayerMask.NameToLayer("EditorGizmo");
		
		// Account for EditorGizmo mask.
		m_workspaceCullingMask |= (1 << gizmoLayer);
		
		pipCamera = pipCam;
		// since PIP camera is being added in p2.prefab at the moment; just disable it on BB so that it does not render second visible camera in editor
		// instead of reusing the prefab for p1.prefab, create it's own copy and keep it in visible.
		if(pipCamera != null)
		{
			pipCamera.gameObject.SetActive(false);
		}
	}
	
	public void Clear()
	{
		// The workspace and block cameras, their registrations and camMode are kept, so
		// GetActiveCamera can still return one of them.
		pipCameraInstance = null;
		activeCamera = null;
		specCamera = null;
	}
	
	// I just created this method because I was experiencing some camera bugs
	// with modifying project settings, such that when you went into
	// wireframe mode, your camera would be de-registered with subsequent registrations
	// of the camera causing the project to crash.
	public void CreateWorkspaceCameras(string workspaceCameraId, string blockCameraId)
	{
		// Both helpers end with InitValues, so calling this again also resets both cameras to
		// their defaults.
		CreateWorkspaceCamera(workspaceCameraId);
		CreateBlockCamera(blockCameraId);
	}
	
	private void CreateWorkspaceCamera(string uniqueId)
	{
		// Workspace camera
		if(workspaceCamera != null)
		{
			// With the same id, the camera keeps its registration. With a new id, it is
			// unregistered while it still carries the old id, then registered again with the new
			// one.
			if ( !workspaceCamera.uniqueId.Equals(uniqueId) )
			{
				BRAROTOR.DataObjectRegistry.UnregisterObject((BRAROTOR.EditableDataObject)workspaceCamera);
				workspaceCamera.uniqueId = uniqueId;
				workspaceCamera.active = true;
				BRAROTOR.DataObjectRegistry.RegisterObject((BRAROTOR.EditableDataObject)workspaceCamera);
			}
		}
		else
		{
			workspaceCamera = new ALRALIA._1BC36F1AC.T_E3D19C71();
			workspaceCamera.uniqueId = uniqueId;
			workspaceCamera.active = true;
			workspaceCamera.nodeName = "WorkspaceCamera";
			BRAROTOR.DataObjectRegistry.RegisterObject((BRAROTOR.EditableDataObject)workspaceCamera);
		}
		// Runs on both paths, so a reused camera is reset too, e.g. its focal length goes back to
		// 24.
		workspaceCamera.InitValues();
	}
	
	private void CreateBlockCamera(string uniqueId)
	{
		// Block camera
		if(blockCamera != null)
		{
			if( !blockCamera.uniqueId.Equals(uniqueId) )
			{
				BRAROTOR.DataObjectRegistry.UnregisterObject((BRAROTOR.EditableDataObject)blockCamera);
				blockCamera.uniqueId = uniqueId;
				blockCamera.active = true;
				BRAROTOR.DataObjectRegistry.RegisterObject((BRAROTOR.EditableDataObject)blockCamera);
			}
		}
		else
		{
			blockCamera = new ALRALIA._1BC36F1AC.T_524DBAE5();
			blockCamera.uniqueId = uniqueId;
			blockCamera.active = true;
			blockCamera.nodeName = "BlockCamera";
			BRAROTOR.DataObjectRegistry.RegisterObject((BRAROTOR.EditableDataObject)blockCamera);
		}
		blockCamera.InitValues();
	}
	
	// Used to toggle between scene and project-space cameras
	public void ActivateCamera(ALRALIA.T_35BF8C49 camera)
	{
		// The previous camera loses control even when the same camera is passed in again; it may
		// get control back just below.
		if (activeCamera != null)
		{
			activeCamera.SetControlMode( ALRALIA.T_35BF8C49.eCameraControl.kNone );
		}
		activeCamera = camera;
		
		if (activeCamera != null)
		{	
			// Only scene mode gives main control. In workspace or block mode, or when the camera
			// isn't specCamera, it gets none; e.g. with camMode null and no specific camera, the
			// last test is true. In specific mode with camera == specCamera, its mode is left as
			// it was.
			if( camMode == eCameraMode.kScene )
			{
				activeCamera.SetControlMode( ALRALIA.T_35BF8C49.eCameraControl.kMain );
			}
			else if( camMode == eCameraMode.kWorkspace ||
			         camMode == eCameraMode.kBlock ||
			         activeCamera != specCamera )
			{
				activeCamera.SetControlMode( ALRALIA.T_35BF8C49.eCameraControl.kNone );
			}
		}
		
		// This hand-off to the PIP depends only on pipCamMode, not on camMode.
		if (pipCamMode == eCameraMode.kScene )
		{
			pipCameraInstance = camera;
			// Note -- set as PIPCamera must be after the SetControlMode
			camera.SetAsPIPCamera();
			// set PIP camera active
			SetPIPCameraActive(true);
		}
	}
	
	// When we toggle between camera modes, we need to
	// make sure to snap our cameras to their correct positions.
	public void ToggleCameraMode(eCameraMode mode, string cameraId, bool isPIP = false)
	{
		// In workspace, scene and block modes, the non-PIP branch sets the culling mask, drops the
		// other cameras to kNone, clears specCamera and gives the chosen camera main control. PIP
		// branches only make the chosen camera the PIP instance.
		if (mode == eCameraMode.kWorkspace)
		{
			if(!isPIP)
			{
				T_421B9CDF.SetMainCameraCullingMask( m_workspaceCullingMask );
				SetCameraToNoneMode( activeCamera );
				SetCameraToNoneMode( specCamera );
				SetCameraToNoneMode( blockCamera );
				specCamera = null;
				SetCameraToMainCamMode( workspaceCamera );
			}
			else if( workspaceCamera != null )
			{
				pipCameraInstance = workspaceCamera;
				// Note -- set as PIPCamera must be after the SetControlMode
				workspaceCamera.SetAsPIPCamera();
				// set PIP camera active
				SetPIPCameraActive(true);
			}
				
		}
		else if (mode == eCameraMode.kScene)
		{
			if(!isPIP)
			{
				T_421B9CDF.SetMainCameraCullingMask( m_sceneCullingMask );
				SetCameraToNoneMode( workspaceCamera );
				SetCameraToNoneMode( specCamera );
				SetCameraToNoneMode( blockCamera );
				specCamera = null;
				SetCameraToMainCamMode( activeCamera );
			}
			else if( activeCamera != null )
			{
				pipCameraInstance = activeCamera;
				// Note -- set as PIPCamera must be after the SetControlMode
				activeCamera.SetAsPIPCamera();
				// set PIP camera active
				SetPIPCameraActive(true);
			}
		}
		else if (mode == eCameraMode.kBlock)
		{
			if(!isPIP)
			{
				T_421B9CDF.SetMainCameraCullingMask( m_workspaceCullingMask );
				SetCameraToNoneMode( workspaceCamera );
				SetCameraToNoneMode( specCamera );
				SetCameraToNoneMode( activeCamera );
				specCamera = null;
				SetCameraToMainCamMode( blockCamera );
			}
			else if( blockCamera != null )
			{
				pipCameraInstance = blockCamera;
				// Note -- set as PIPCamera must be after the SetControlMode
				blockCamera.SetAsPIPCamera();
				// set PIP camera active
				SetPIPCameraActive(true);
			}
		}
		else if (mode == eCameraMode.kSpecific)
		{
			if(!isPIP)
			{
				T_421B9CDF.SetMainCameraCullingMask( m_sceneCullingMask );
				SetCameraToNoneMode( workspaceCamera );
				SetCameraToNoneMode( activeCamera );
				SetCameraToNoneMode( blockCamera );
				
				SetCameraToNoneMode( specCamera );
				
				// A registered object of another type gives null through as. If the lookup yields
				// null, no camera gets main control and specCamera keeps its old, now
				// uncontrolled, value.
				ALRALIA.T_35BF8C49 controlledCamera = BRAROTOR.DataObjectRegistry.GetRegisteredObject( cameraId ) as ALRALIA.T_35BF8C49;
				if(controlledCamera != null)
				{
					specCamera = controlledCamera;
					specCamera.SetControlMode( ALRALIA.T_35BF8C49.eCameraControl.kMain );
				}
			}
			else
			{
				// Unlike the other PIP branches, a failed lookup here hides the PIP camera and
				// clears the PIP instance.
				ALRALIA.T_35BF8C49 controlledCamera = BRAROTOR.DataObjectRegistry.GetRegisteredObject( cameraId ) as ALRALIA.T_35BF8C49;
				if(controlledCamera != null)
				{
					pipCameraInstance = controlledCamera;
					// Note -- set as PIPCamera must be after the SetControlMode
					controlledCamera.SetAsPIPCamera();
					// set PIP camera active
					SetPIPCameraActive(true);
				}
				else
				{
					SetPIPCameraActive(false);
					pipCameraInstance = null;
				}
			}
		}
		
		// A main switch records camMode and a PIP switch records pipCamMode, so ActivateCamera
		// keeps feeding the PIP only while pipCamMode is kScene.
		if( !isPIP )
		{
			camMode = mode;
			
			ALRALIA.T_35BF8C49 camera = GetActiveCamera();
	
			// Values are pushed to the main camera only when the new active camera reads kMain.
			if(camera != null && camera.GetControlMode == ALRALIA.T_35BF8C49.eCameraControl.kMain)
				camera.ApplyValues( T_34182F31.main );
		}
		else
		{
			pipCamMode = mode;
		}
	}
	
	private void SetPIPCameraActive(bool active)
	{
		// The PIP object is shown or hidden only when IsTool() returns true; otherwise this call
		// does nothing.
		if((pipCamera != null) && (T_A6E913D1.Instance.IsTool()))
		{
			pipCamera.gameObject.SetActive(active);
		}
	}
	
	public void SendCameraDataToTool()
	{
		ALRALIA.T_35BF8C49 camera = GetActiveCamera();
		if(camera != null)
		{
			// Copies values only when a main mode is set and the active camera is the PIP
			// instance, e.g. a scene camera that ActivateCamera handed to the PIP.
			if(camMode != null && camera == pipCameraInstance)
			{
				Camera pipCam = T_EBF865AC.s_instance.m_pipCamera;
				if(pipCam != null)
				{
					camera.ApplyValues(pipCam);
				}
			}
		}
	}
	
	
	private static void SetCameraToNoneMode(ALRALIA.T_35BF8C49 camera)
	{
		if (camera != null)
		{
			camera.SetControlMode( ALRALIA.T_35BF8C49.eCameraControl.kNone );
		}	
	}
	
	private static void SetCameraToMainCamMode(ALRALIA.T_35BF8C49 camera)
	{
		if (camera != null)
		{
			camera.SetControlMode( ALRALIA.T_35BF8C49.eCameraControl.kMain );
		}	
	}
	
	// Resets the camera to the default settings
	public void ResetCameraPosition()
	{
		// A camera must be active: with camMode unset or its slot empty, this is null and the next
		// call throws.
		ALRALIA.T_35BF8C49 camera = GetActiveCamera();
				
		// reset the active camera
		camera.InitValues();
		camera.ApplyValues( T_34182F31.main );
		
		// Block mode resets to (0, 30, 0); every other mode uses the base default position.
		if(InCamMode(eCameraMode.kBlock))
		{
			T_BE09BA06.s_instance.CameraReset( ALRALIA._1BC36F1AC.T_524DBAE5.s_blockPosition );
		}
		else
		{
			T_BE09BA06.s_instance.CameraReset( ALRALIA.T_35BF8C49.s_defaultPosition );
		}
	}
	
	public ALRALIA.T_35BF8C49 GetActiveCamera()
	{
		ALRALIA.T_35BF8C49 camera = null;
		
		// A slot is returned only when it is filled and camMode names it; otherwise the result is
		// null.
		if( workspaceCamera != null && camMode == eCameraMode.kWorkspace )
		{
			camera = workspaceCamera;
		}
		else if (activeCamera != null && camMode == eCameraMode.kScene)
		{
			camera = activeCamera;
		}
		else if ( blockCamera != null && camMode == eCameraMode.kBlock )
		{
			camera = blockCamera;
		}
		else if ( specCamera != null && camMode == eCameraMode.kSpecific )
		{
			camera = specCamera;
		}
		
		return camera;
	}
	
	public bool InCamMode( eCameraMode mode )
	{
		return camMode == mode;
	}
	
	public static ALRALIA.T_35BF8C49 GetActiveCameraInstance()
	{
		// Every static helper below goes through here; with no instance or manager, it returns a
		// default or does nothing.
		if (T_EBF865AC.s_instance == null || T_EBF865AC.s_instance.camMgr == null)
			return null;
		
		return T_EBF865AC.s_instance.camMgr.GetActiveCamera ();
	}
	
	// Get camera local position
	public static Vector3 GetActiveCameraLocalPosition()
	{
		ALRALIA.T_35BF8C49 camera = GetActiveCameraInstance();
		if (camera == null)
			return Vector3.zero;
		
		return camera.localPosition;
	}
	
	// Set camera local position
	public static void SetActiveCameraLocalPosition(Vector3 position)
	{
		ALRALIA.T_35BF8C49 camera = GetActiveCameraInstance();
		if (camera == null)
			return;
		
		camera.localPosition = position;
		// Position, rotation and orbit setters then call TempOverrideProperty with the changed
		// property's name; the scale, focal length and orthographic size setters don't.
		camera.TempOverrideProperty( "localPosition" );
	}
	
	public static void TranslateActiveCamera( Vector3 translation )
	{
		ALRALIA.T_35BF8C49 camera = GetActiveCameraInstance();
		if (camera == null)
			return;
		
		// The move is in the camera's own axes: after a 90 degree turn about Y, (0, 0, 1) moves it
		// along +X.
		camera.localPosition += camera.localRotation * translation;
		camera.TempOverrideProperty( "localPosition" );
	}
	
	// Get camera local rotation
	public static Quaternion GetActiveCameraLocalRotation()
	{
		ALRALIA.T_35BF8C49 camera = GetActiveCameraInstance();
		if (camera == null)
			return Quaternion.identity;
		
		return camera.localRotation;
	}

	public static void SetActiveCameraLocalRotation(Quaternion localRotation)
	{
		ALRALIA.T_35BF8C49 camera = GetActiveCameraInstance();
		if (camera == null)
			return;
		
		camera.localRotation = localRotation;
		camera.TempOverrideProperty( "localRotation" );
	}
	
	public static void RotateActiveCamera(Vector3 rotation, Space relativeTo = Space.Self)
	{
		ALRALIA.T_35BF8C49 camera = GetActiveCameraInstance();
		if(camera == null)
			return;
		
		switch(relativeTo)
		{
			case Space.World:
				// World pre-multiplies and turns about fixed axes; Self post-multiplies and turns
				// about the camera's current axes.
				camera.localRotation = Quaternion.Euler( rotation ) * camera.localRotation;
				break;
			
			case Space.Self:
				camera.localRotation *= Quaternion.Euler( rotation );
				break;
		}
		camera.TempOverrideProperty( "localRotation" );
	}
	
	public static Vector3 GetActiveCameraForward()
	{
		return GetActiveCameraLocalRotation() * Vector3.forward;
	}
	
	// Get camera local scale
	public static Vector3 GetActiveCameraLocalScale()
	{
		ALRALIA.T_35BF8C49 camera = GetActiveCameraInstance();
		if (camera == null)
			return Vector3.zero;
		
		return camera.localScale;
	}
	
	// Set camera local scale
	public static void SetActiveCameraLocalScale(Vector3 localScale)
	{
		ALRALIA.T_35BF8C49 camera = GetActiveCameraInstance();		
		if (camera == null)
			return;
			
		camera.localScale = localScale;
	}
	
	public static Vector3 GetActiveCameraOrbitPosition()
	{
		ALRALIA.T_35BF8C49 camera = GetActiveCameraInstance();
		if (camera == null)
			return Vector3.zero;
		
		return camera.orbitPosition;
	}

	public static void SetActiveCameraOrbitPosition(Vector3 position)
	{
		ALRALIA.T_35BF8C49 camera = GetActiveCameraInstance();
		if (camera == null)
			return;
			
		camera.orbitPosition = position;
		camera.TempOverrideProperty( "orbitPosition" );
	}
	
	public static void TranslateActiveCameraOrbitPosition(Vector3 translation)
	{
		// Without a rotation, the orbit point moves in the camera's own axes.
		TranslateActiveCameraOrbitPosition( translation, GetActiveCameraLocalRotation() );
	}
	
	public static void TranslateActiveCameraOrbitPosition( Vector3 translation, Quaternion rotation )
	{
		ALRALIA.T_35BF8C49 camera = GetActiveCameraInstance();
		if (camera == null)
			return;
		
		camera.orbitPosition += rotation * translation;
		camera.TempOverrideProperty( "orbitPosition" );
	}

	public static float GetActiveCameraFocalLength()
	{
		ALRALIA.T_35BF8C49 camera = GetActiveCameraInstance();
		if (camera == null)
			return 0.0f;
		
		return camera.focalLength;
	}
	
	public static void SetActiveCameraFocalLength(float focalLength)
	{
		ALRALIA.T_35BF8C49 camera = GetActiveCameraInstance();
		if (camera == null)
			return;
			
		camera.focalLength = focalLength;
	}
	
	public static void SetActiveCameraOrthographicSize(float size)
	{
		// Sizes of 0.1 or less become 0.1; with no active camera, the value is dropped.
		size = Mathf.Max(size, 0.1f);
		ALRALIA.T_35BF8C49 camera = GetActiveCameraInstance();
		
		if (camera != null)
			camera.orthographicSize = size;
	}
}
