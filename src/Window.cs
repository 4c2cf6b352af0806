/*
 * Base class for a panel-backed window: in Awake it registers with the WindowManager singleton
 * when one exists and makes sure it has a UIPanel. Enabling the object calls Open, and _Close
 * deactivates it again. OpenWindow and CloseWindow hand the work to the manager instead.
 * Subclasses override the virtual properties and hooks to change behaviour; the base versions
 * return defaults or do nothing.
 */
using UnityEngine;

//Window

[RequireComponent( typeof(UIPanel) )]
[AddComponentMenu( "Idol/UI/Window" )]
public class Window : MonoBehaviour {
	
	public UIPanel m_panel;
	
	public bool m_ignoreDepth;
	
	public bool m_usesMouse;
	
	[HideInInspector]
	public bool m_startVisible;
	
	public Color m_mouseColor = Color.white;
	
	public bool m_blockPause;
	
	protected bool m_acceptingInput = true;
	
	virtual public eWindowType WindowType{
		get {return eWindowType.kBase;	}
		set { }
	}
	
	virtual public bool DarkenBackground{
		get {return false;}
	}
	
	virtual public bool ColliderEnabled{
		get{return true;}
	}
	
	virtual public bool PauseAnimations{
		get{return false;}
	}
	
	virtual public string MessageOnClick{
		get{ return string.Empty;}	
	}
	
	[HideInInspector]
	public bool m_onlySelfCanClose;
	
	public bool AcceptingInput{
		get{ return m_acceptingInput;}
		set
		{
			// Stores the flag first, then calls UpdateAcceptingInput so subclasses can react to
			// the new value; the base hook does nothing.
			m_acceptingInput = value;
			UpdateAcceptingInput();
		}
	}
	
	//Monobehavior methods...
	virtual public void Awake(){
		if( WindowManager.Singleton != null )
		{
			// Unity appends "(Clone)" to instantiated objects, so stripping it leaves the name
			// equal to the prefab's before registration.
			gameObject.name = gameObject.name.Replace( "(Clone)", string.Empty );
			WindowManager.Singleton.AddWindow( this );
		}
		
		if( m_panel == null )
		{
			m_panel = GetComponent<UIPanel>();
		}
		
		// If no panel was assigned or found, one is added, so DisplayDepth always has a panel to
		// read and write.
		if( m_panel == null )
		{
			m_panel = gameObject.AddComponent<UIPanel>();
		}
	}
	
	virtual public void Start(){}
	
	virtual public void OnEnable()
	{	
		// The object is already active here, so base Open has no effect; an override runs its
		// opening logic on every enable.
		Open();
	}
	
	virtual public void OnDisable(){}
	
	//Class methods...
	virtual public void OpenWindow( bool immediate = false ){ WindowManager.Singleton.OpenWindow( this, immediate ); }
	virtual public void OnOpen(){}
	
	virtual public void Open() {
		gameObject.SetActive( true );
	}
	
	virtual public void UpdateAcceptingInput(){}
	
	/// <summary>
	/// Deactivating the object also triggers OnDisable.
	/// </summary>
	virtual public void _Close(){ gameObject.SetActive( false ); }
	
	virtual public void Refresh(){}
	virtual public void ResetWindow(){}
	virtual public void CloseWindow(){ WindowManager.Singleton.CloseWindow( this ); }
	
	virtual public void Back(){}
	
	virtual public bool AllowDepthChange(){
		return true;
	}
	
	virtual public int DisplayDepth{
		get{ return m_panel.depth; }
		set{ m_panel.depth = value; }
	}
	
	virtual public void HandleControllerUnpause(){}
}
