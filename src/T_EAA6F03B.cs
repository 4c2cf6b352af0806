/*
 * A scale gizmo handle that turns mouse drags into edits of a Vector3 localScale value on a bound
 * editor. MouseDown records the grabbed axis, the pick depth and the starting value, and
 * highlights that part. MouseDrag computes a delta, stretches the axis parts as a preview and
 * writes start value plus delta through ChangeValue. MouseUp restores the material and part
 * scales, then commits. Start must run before the first drag, because MouseUp reads the materials
 * it saves.
 */
using UnityEngine;

public class T_EAA6F03B : T_5574121B 
{
	public Material m_selectedMaterial;  
	/// <summary>
	/// Indexed by the DragAxis value: 0 is the free handle, 1 to 3 are X, Y and Z. Start and
	/// MouseUp loop over four entries, so it needs at least four.
	/// </summary>
	public MeshFilter[] m_axisParts;		

    Vector3 m_cachedValue;				//prev cached new value 

	DragAxis m_dragAxis;  
	private Material[] m_originalMaterials;
	
	const float	kScaleFactorA = 0.080f;
	const float kScaleFactorB = 0.5f;
	const float kScaleFactorC = 0.2f;

	public T_830B9350.TransformSpace space = T_830B9350.TransformSpace.Local;

	Vector3 m_dragStartPosition;		// Position at start of drag
	Vector3 m_startValue;	//value when started drag 
	Vector3 m_previewScale, m_delta;
	private float m_startMouseX, m_screenDepth;
	
	private enum DragAxis
	{
		kFree,
		kX,
		kY,
		kZ,
	}
	
	private enum DragMode
	{
		kIdle,
		kDragging,
	}

	const	float kScaleFactorD = 0.15f;

	public void BindToScale( BRAROTOR.T_4B84CB26 binding )
	{
		boundEditor = binding.m_boundEditor as ALRALIA10_Gizmos.GizmoEditorBase;
		boundSceneEditor = binding.m_boundEditor as ALRALIA10_Gizmos.SceneObjectBaseEditor;
		
		attributeName = "localScale";
		componentName = null;
		attributeIndex = -1;
		// The flag is set only while RefreshValue reads the current scale, and cleared again
		// before any drag writes to it.
		suppressSetAttribute = true;
		
		RefreshValue();
		
		suppressSetAttribute = false;
		
		m_startValue = (Vector3)Value;
		m_cachedValue = (Vector3)Value;
	}
	
	public override void ValueSet()
	{
		m_cachedValue = (Vector3)Value;
	}
	
	// Use this for initialization
	void Start () 
	{
		m_originalMaterials = new Material[4];
		for( int i = 0; i < 4; ++i ) 
		{ 
			m_originalMaterials[ i ] = m_axisParts[ i ].GetComponent<Renderer>().material; 
		}  
	}

	// Update is called once per frame
	void Update () 
	{

	}

	public override void MouseDown(int axis  )
	{
		base.MouseDown( axis );
		m_dragAxis = (DragAxis)axis;
		
		// Set the picking position and distance
		Vector3	screenPosition = Camera.main.WorldToScreenPoint( transform.position );
		
		m_screenDepth = screenPosition.z;
		m_startMouseX = T_C6701716.Position.x;
		// The mouse is unprojected at the gizmo's own screen depth, so drag deltas come out in
		// world units at that distance.
		m_dragStartPosition = Camera.main.ScreenToWorldPoint( new Vector3( T_C6701716.Position.x, T_C6701716.Position.y, m_screenDepth ) );
		
		m_axisParts[ axis ].GetComponent<Renderer>().material = m_selectedMaterial;
		
		m_previewScale = Vector3.one;
		
		RefreshValue();
		
		m_startValue = (Vector3)Value;
		m_delta = Vector3.zero;
		// With a zero delta this rewrites the start value only if the cached value differs from
		// it.
		ChangeValue( m_delta );

		BeginChange();
	}
	
	public override void MouseUp()
	{
		// The enum value indexes both arrays, so the part order must match kFree, kX, kY, kZ.
		m_axisParts[ (int)m_dragAxis ].GetComponent<Renderer>().material = m_originalMaterials[ (int)m_dragAxis ];

		// reset scale
		for( int i = 0; i < 4; ++i ) 
		{ 
			m_axisParts[ i ].transform.localScale = Vector3.one; 
		}  
		ChangeValue( m_delta );

		CommitChange();

		// The committed value becomes the base for the next drag.
		m_startValue = (Vector3)Value;

		base.MouseUp();
	}
	
	public override void MouseDrag(int axis )
	{
		// Don't mess with vector if alt-key scaling is happening
		if( T_7642E9D5.s_instance.AltPressed () )
		{
			return;
		}
		
		if( m_dragAxis != DragAxis.kFree ) 
		{
			Vector3	worldPosition = Camera.main.ScreenToWorldPoint
				( new Vector3( T_C6701716.Position.x, T_C6701716.Position.y, m_screenDepth ) );
			
			// For example, dragging 0.3 world units along x on the X handle gives a delta of (0.3,
			// 0, 0).
			m_delta = worldPosition - m_dragStartPosition;
			
			switch( m_dragAxis )
			{
			case DragAxis.kX:  m_delta.y = m_delta.z = 0;  break;
			case DragAxis.kY:  m_delta.x = m_delta.z = 0;  break;
			case DragAxis.kZ:  m_delta.x = m_delta.y = 0;  break;
			}
		}
		else  // free scale 
		{
			// Free scale uses horizontal pixels only. For example, 40 px to the right gives 10 on
			// every component and a preview scale of 11.
			float offset = ( T_C6701716.Position.x - m_startMouseX ) * 0.25f;
			m_delta.x = m_delta.y = m_delta.z = offset;
		}
	
		m_previewScale = Vector3.one + m_delta;
		
		// adjust "preview" widget 
		if( m_dragAxis == DragAxis.kFree ) 
		{
			m_axisParts[ 0 ].transform.localScale = m_previewScale;  
		}
		// Axis drags zero the other components, so the parts for those axes stay at 1.
		m_axisParts[ 1 ].transform.localScale = new Vector3( m_previewScale.x, 1, 1 );
		m_axisParts[ 2 ].transform.localScale = new Vector3( 1, m_previewScale.y, 1 );
		m_axisParts[ 3 ].transform.localScale = new Vector3( 1, 1, m_previewScale.z );
		
		if( ChangeValue( m_delta ) ) 
		{
			ValueChanged ();
		}
	}


	bool ChangeValue( Vector3 delta )
	{
		Vector3	newValue = m_startValue + delta;

		// Returning false here lets MouseDrag skip ValueChanged when the value did not move.
		if( m_cachedValue == newValue ) return false;

		Value = newValue;
		m_cachedValue = (Vector3)Value;
		
		return true;
	}
	

	// Make sure to run AFTER the transform has been updated for this frame

	void LateUpdate () 
	{

	}

}
