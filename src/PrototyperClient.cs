/*
 * Drives selection and input for a prototyping scene. It keeps two selection slots: an object
 * handle (m_selectedObject) that Select(string) resolves from a name through TimelineEventHandler,
 * and an EditorInfo with an index. Selecting an EditorInfo clears the handle slot, and selecting a
 * non-actor handle clears the EditorInfo slot; the new choice is then bound to the manipulators. A
 * name that is not registered yet is stored and retried in every Update. Each frame Update also
 * polls hotkeys, tracks mouse-button focus and whether the pointer is on screen, and passes the
 * active note list to the tool UI.
 */
using System;
using System.Collections.Generic;

using UnityEngine;
using Game;

public class PrototyperClient : MonoBehaviour
{ 
    public Manipulator3dTools m_translateManipulator;
    public RotateTool m_rotateManipulator;
    public ScaleTools m_scaleManipulator;

    public OrbitCameraNavigator m_camNav;  // main camera only
    public Camera m_pipCamera;
    public Camera m_storyTellerBaseCamera;

    public const bool c_allowAutoLoadControls = false;
    public const string c_debugAutoLoadStoryPath = "";

    [HideInInspector]
    public ActorLookAtEventGraphic m_activeNote;

    #region members
    public static PrototyperClient s_instance;

    /// <summary>
    /// The handle slot; its Unselected and Selected callbacks run whenever Select(string) replaces
    /// it.
    /// </summary>
    public BRAROTOR.T_4B84CB26 m_selectedObject;

    /// <summary>
    /// The EditorInfo slot and the index inside it; the index is -1 after clearing but 0 before any
    /// selection.
    /// </summary>
    private EditorInfo m_gameSelectedObject;
    private int m_gameSelectedIndex;
    /// <summary>
    /// A name that had no registered object when Select was called; Update retries it until Select
    /// returns true.
    /// </summary>
    private string m_pendingSelection;

    [HideInInspector]
    public bool m_mouseButtonDownInWindow;
    private bool m_mouseInWindow;

    private Vector3 m_lastMousePosition;

    private List<ActorLookAtEventGraphic> m_activeNotes;

    [HideInInspector]
    public CameraManager camMgr = new CameraManager();
    #endregion

    public EditorInfo GetGameSelectedObject()
    {
        return m_gameSelectedObject;
    }

    public BRAROTOR.T_4B84CB26 GetSelectedObject()
    {
        return m_selectedObject;
    }

    // @Janky -- function to decouple object selection from DawnStates / GameModeManager
    public void Select( EditorInfo obj, int index )
    {
        // Selecting the same object and index again returns at once, so the Select callbacks are
        // not repeated.
        if (obj == m_gameSelectedObject && index == m_gameSelectedIndex)
        {
            // We are already selected
            return;
        }
        
        // The handle slot is emptied first, so only one kind of selection stays bound.
        if (m_selectedObject != null)
        {
            m_selectedObject.Unselected();
            m_selectedObject = null;
        }


        if ( m_gameSelectedObject != null )
        {
            m_gameSelectedObject.Select(m_gameSelectedIndex, false);
            m_gameSelectedObject = null;

            m_gameSelectedIndex = -1;
        }



        m_gameSelectedObject = obj;
        m_gameSelectedIndex = index;

        obj.Select( index, true );

        if (m_gameSelectedObject != null)
        {
            // For this kind of selection only the translate manipulator is bound, and the
            // EditorInfo binds it itself.
            BindManipulators(m_gameSelectedObject, m_gameSelectedIndex);
        }
    }

    #region Prototyper Helpers

    public void ShowLoading()
    {
        TimelineControlSystemManager.Singleton.OpenWindow("LoadingWindow", true);
    }

    public void HideLoading()
    {
        TimelineControlSystemManager.Singleton.CloseWindow("LoadingWindow");
    }

    #endregion

    void Awake ()
    {
        // The constructor result is discarded; any registration with InputControl.s_instance must
        // happen inside it.
        new InputControl();
        s_instance = this;

        // camMgr comes from its field initializer, so it already exists here; Init gets the
        // picture-in-picture camera and the orbit navigator.
        camMgr.Init(m_pipCamera, m_camNav);

        if (m_storyTellerBaseCamera == null)
        {
            GameLog.WarningMsg("The base story teller camera on PrototyperClient was null. When activating location cameras, no base camera settings will be applied.");
        }
    }

    // Use this for initialization
    void Start () 
    {
        // The -bakeAnimations switch is matched case-insensitively anywhere on the command line;
        // it sets the bake build option and clears the rumble manager reference.
        if (HasCmdLineParam("-bakeAnimations"))
        {
            G.Instance.SetBuildOptions(G.eBuildOptions.kBakeAnimations, true);
            G.Instance.m_rumbleManager = null;
        }

        HideManipulators();

        HideLoading();
        HideNote();
    }


    /// <summary>
    /// Returns the argument after the first case-insensitive match of param, or empty when param is
    /// missing or comes last; for the arguments [game.exe, -story, intro], "-STORY" gives "intro".
    /// </summary>
    public static string GetParamValueFromCmdLine(string param)
    {
        string[] arguments = Environment.GetCommandLineArgs();

        string val = string.Empty;

        for (int i = 0; i < arguments.Length && val == string.Empty; i++)
        {
            string value = arguments[i];

            if (value.ToLower() == param.ToLower() && i + 1 < arguments.Length)
            {
                val = arguments[i + 1];
            }
        }

        return val;
    }

    /// <summary>
    /// Any argument that matches case-insensitively returns true, including the executable path at
    /// index 0.
    /// </summary>
    public static bool HasCmdLineParam(string param)
    {
        string[] arguments = Environment.GetCommandLineArgs();

        string val = string.Empty;

        for (int i = 0; i < arguments.Length && val == string.Empty; i++)
        {
            string value = arguments[i];

            if (value.ToLower() == param.ToLower())
            {
                return true;
            }
        }

        return false;
    }


    /// <summary>
    /// Returns false when the name is not registered yet (it is queued in m_pendingSelection) or
    /// when an actor's look-at manipulator has just been bound. It returns true when the object is
    /// selected, is already selected, or is not a scene object (logged, with nothing selected).
    /// </summary>
    public bool Select( string objectName )
    {
        BRAROTOR.EditableDataObject worldAsset = TimelineEventHandler.GetRegisteredObject(objectName);
        if (worldAsset == null)
        {
            m_pendingSelection = objectName;
            return false;
        }
        // The casts to object force a reference comparison, bypassing any overloaded == on these
        // types.
        if ( (object)m_selectedObject == (object)worldAsset )
        {
            return true;
        }

        // The old handle is released before the type checks, so every later early return leaves no
        // handle selected.
        if ( m_selectedObject != null )
        {
            m_selectedObject.Unselected();
        }
        m_selectedObject = null;

        BRAROTOR.T_4B84CB26 osh = worldAsset as BRAROTOR.T_4B84CB26;
        if (osh == null)
        {
            GameLog.ErrorMsg("Error, selected a non scene object " + worldAsset.nodeName);
            return true;
        }

        // Do not select the object if we are drawing a custom reticule.
        if (osh is ActorModelHandle)
        {
            ActorModelHandle selectedActor = osh as ActorModelHandle;
            
            if (selectedActor != null && selectedActor.currentLookAtEvent != null && selectedActor.currentLookAtEvent.actorLookAtEventEditor != null)
            {
                // Resetting the flag swallows this one selection; the next Select of the same
                // actor goes ahead.
                if (selectedActor.currentLookAtEvent.actorLookAtEventEditor.m_manipulatorJustBound)
                {
                    selectedActor.currentLookAtEvent.actorLookAtEventEditor.m_manipulatorJustBound = false;

                    if (m_selectedObject != null)
                    {
                        m_selectedObject.Unselected();
                        m_selectedObject = null;
                    }

                    return false;
                }
            }
        } 
        else if (m_gameSelectedObject != null)
        {
            m_gameSelectedObject.Select(m_gameSelectedIndex, false);
            m_gameSelectedObject = null;

            m_gameSelectedIndex = -1;
        }

        else if (m_selectedObject != null)
        {
            ALRALIA.EditorInfoComponent editor = m_selectedObject.Instance.GetComponent<ALRALIA.EditorInfoComponent>();            
            if (editor != null)
            {
                m_gameSelectedObject = editor.Editor;
            }
        }
        // Selecting a camera handle ends the current camera behavior before the camera becomes the
        // selection.
        if ( osh is CameraHandle )
        {
            TimelineUIManager.EndCameraBehavior();
        }

        m_selectedObject = osh;
        
        if ( m_selectedObject != null )
        {
            m_selectedObject.Selected();
        }
        GameLog.Msg("Selecting object " + worldAsset.nodeName);
        BindManipulators( osh );
        return true;
    }

    /// <summary>
    /// Drops both slots without calling Unselected or Select(index, false), then clears the camera
    /// manager and SelectionCache.
    /// </summary>
    public void ClearSelection()
    {    
        m_selectedObject    = null;
        m_gameSelectedObject    = null;
        m_gameSelectedIndex   = -1;

        camMgr.Clear();
        SelectionCache.Clear();
    }
    #region manipulators

    private void UpdateManipulatorDisplayPositions()
    {
        m_translateManipulator.UpdateDisplayPosition();
        m_rotateManipulator.UpdateDisplayPosition();
        m_scaleManipulator.UpdateDisplayPosition();
    }

    private void BindManipulators(BRAROTOR.T_4B84CB26 obj)
    {
        // Before the translate manipulator is bound to the handle, ManipulateTimelineValue(false,
        // null) is called on it; rotate and scale are bound directly.
        m_translateManipulator.ManipulateTimelineValue(false, null);
        m_translateManipulator.BindToTranslate(obj);

        m_rotateManipulator.BindToRotate(obj);

        m_scaleManipulator.BindToScale(obj);
    }

    private void BindManipulators(EditorInfo obj, int index)
    {
        obj.BindTranslateManipulator(m_translateManipulator, index);
    }

    private void HideManipulators()
    {
        m_translateManipulator.gameObject.SetActive(false);
        m_rotateManipulator.gameObject.SetActive(false);
        m_scaleManipulator.gameObject.SetActive(false);
    }

    #endregion

    void OnApplicationFocus( bool focus )
    {
    }

    public bool IsMouseInWindow()
    {
        return m_mouseInWindow;
    }

    public bool IsButtonDownInWindow()
    {
        return m_mouseButtonDownInWindow;
    }

    /// <summary>
    /// While set, pressing or releasing a button does not change m_camNav.UnityHasFocus; it resets
    /// itself once all buttons are released.
    /// </summary>
    public bool RejectFocus { get; set; }

    // Update is called once per frame
    void Update()
    {
        // A false result keeps the name, so it is tried again next frame.
        if (!String.IsNullOrEmpty(m_pendingSelection))
        {
            if( Select( m_pendingSelection ) )
            {
                GameLog.Msg( "delayed selection succeeded" );
                m_pendingSelection = "";
            }
        }

        // Hotkeys are polled and DawnInput is advanced before the button state below is read.
        UpdateInputManager();

        bool leftMouse = MouseInput.IsMouseButtonDown(eMouseButton.kLeft);
        bool rightMouse = MouseInput.IsMouseButtonDown(eMouseButton.kRight);
        bool middleMouse = MouseInput.IsMouseButtonDown(eMouseButton.kMiddle);

        bool anyMouse = leftMouse || rightMouse || middleMouse;

        // Focus changes only when the any-button state flips: a press gives the camera navigator
        // focus and a release takes it away, unless RejectFocus is set.
        if (anyMouse != m_mouseButtonDownInWindow)
        {
            if (anyMouse && !RejectFocus)
            {
                m_camNav.UnityHasFocus = true;
            }
            // fight over focus
            else if ( !RejectFocus )
            {
				m_camNav.UnityHasFocus = false;
            }

            if (!anyMouse)
            {
                RejectFocus = false;
            }

            m_mouseButtonDownInWindow = anyMouse;
        }

        // The on-screen test runs only while a button is held and the pointer has moved; otherwise
        // m_mouseInWindow keeps its last value, and a drag to x = -10 sets it false.
        if (anyMouse && m_lastMousePosition != DawnInput.Position)
        {
            if (
                   DawnInput.Position.x < 0
                || DawnInput.Position.x > Screen.width
                || DawnInput.Position.y < 0 
                || DawnInput.Position.y > Screen.height
               )
            {
                if (m_mouseInWindow)
                {
                    m_mouseInWindow = false;
                }
            }
            else
            {
                if (!m_mouseInWindow)
                {
                    m_mouseInWindow = true;
                }
            }
        }
        m_lastMousePosition = DawnInput.Position;

        UpdateNotes();
    }

    #region Input Hacks
    void UpdateInputManager()
    {
        if( InputControl.s_instance != null )
        {
            if (InputControl.s_instance.GetKeyDown(KeyCode.F) && !InputControl.s_instance.CtrlPressed() && !InputControl.s_instance.ShiftPressed() && !InputControl.s_instance.AltPressed())
            {
            }
            else if(InputControl.s_instance.AltPressed() && InputControl.s_instance.GetKeyDown(KeyCode.C) && !InputControl.s_instance.ShiftPressed() && !InputControl.s_instance.CtrlPressed())
            //recenter trackedPoseDriver
            {
                // Alt+C, with neither Shift nor Ctrl held, recenters tracking only when the VR
                // build option is set.
                if (G.Instance.HasBuildOptions(G.eBuildOptions.kVR))
                {
                    UnityEngine.VR.InputTracking.Recenter();
                }
            }
        }
        // DawnInput advances every frame, even when InputControl.s_instance is null.
        DawnInput.Update(Time.deltaTime);
    }
    #endregion

    #region Note Handling

    /// <summary>
    /// The note list is created by whichever of Add, Remove or UpdateNotes runs first; Add accepts
    /// duplicates and Remove takes out only the first match.
    /// </summary>
    public void AddActiveNote(ActorLookAtEventGraphic obj)
    {
        if (m_activeNotes == null)
        {
            m_activeNotes = new List<ActorLookAtEventGraphic>();
        }

        m_activeNotes.Add(obj);
    }

    public void RemoveActiveNote(ActorLookAtEventGraphic obj)
    {
        if (m_activeNotes == null)
        {
            m_activeNotes = new List<ActorLookAtEventGraphic>();
        }

        m_activeNotes.Remove(obj);
    }

    /// <summary>
    /// Passes the live list, possibly empty but not null, to the tool UI every frame, whereas
    /// HideNote passes null.
    /// </summary>
    void UpdateNotes()
    {
        if (m_activeNotes == null)
        {
            m_activeNotes = new List<ActorLookAtEventGraphic>();
        }


        if (G.Instance.m_toolUI != null)
        {
            G.Instance.m_toolUI.UpdateNotes(m_activeNotes);
        }
    }

    public void HideNote()
    {
        if (G.Instance.m_toolUI != null)
        {
            G.Instance.m_toolUI.UpdateNotes(null);
        }
    }

    #endregion

	/// <summary>
	/// Puts the selection 2 units in front of the active camera: the local rotation turns
	/// Vector3.forward * 2 into the facing direction, so a camera at (0,1,0) with no rotation gives
	/// (0,1,2). TempOverrideProperty is then called for localPosition.
	/// </summary>
	private void MoveSelectedEDOToCamera()
	{
		if ( m_selectedObject != null )
		{
			if (m_selectedObject.Instance != null)
			{
				Vector3 newPos = camMgr.GetActiveCamera().localPosition + camMgr.GetActiveCamera().localRotation * ( Vector3.forward * 2.0f );
				m_selectedObject.localPosition = newPos;
				m_selectedObject.TempOverrideProperty( "localPosition" );
			}
			else
			{
				GameLog.ErrorMsg("PrototyperClient - MoveSelectedEDOToCamera: The selected object has no instance and cannot be moved to the camera");
			}
		}
		else
		{
			GameLog.ErrorMsg("PrototyperClient - MoveSelectedEDOToCamera: No Object selected for move command");
		}
	}

	/// <summary>
	/// Counts the used timelines whose owning sequence has at least one event for the selection,
	/// skipping timelines with no owning sequence, and logs the count and then each name.
	/// </summary>
	void ShowAffectingTimelines()
	{		
		if ( m_selectedObject != null )
		{
			List<TimelineInstance> timelines = TimelineUIManager.UsedTimelines;
			List<string> timelineNames = new List<string>();

			for ( int i = 0; i < timelines.Count; i++ )
			{
				GameMode gm = timelines[i].OwningSequence;
				if ( gm != null )
				{
					List<BRAROTOR.TimelineEvent> events = m_selectedObject.GetTimelineEventsForMode(gm);
					if( events != null
						&& events.Count > 0 )
					{
						timelineNames.Add(timelines[i].OwningSequence.nodeName);
					}
				}
			}

			GameLog.Msg( string.Format( "The object: {0} is keyed by {1} sequences in addition to Main",
				m_selectedObject.nodeName,
				timelineNames.Count ) );

			for ( int i = 0; i < timelineNames.Count; i++ )
			{
				GameLog.Msg( string.Format( "    Sequence - {0}",
					timelineNames[i] ) );
			}

		}
		else
		{
			GameLog.ErrorMsg("PrototyperClient: No object selected for show affecting timelines command");
		}
	}

	/// <summary>
	/// The derived statics are computed once, when the type is initialized, so a later change to
	/// FrameRate does not update them; 30 gives 1/30 ≈ 0.0333 and half of that ≈ 0.0167.
	/// </summary>
	public static int FrameRate = 30;
	public static float FrameRateInv = 1.0f / (float) FrameRate;
	public static float HalfFrameRateInv = (1.0f / (float) FrameRate) / 2.0f;

}
