/*
 * Holds the shared state of a gizmo bound to one editable attribute and moves values between the
 * gizmo and the bound editor. A binding is an attribute name, an optional component name and a
 * list index. RefreshValue reads the current value through reflection into Value, and Value's
 * setter forwards each assignment to the editor's SetAttribute unless suppressSetAttribute is set.
 * UpdateDisplayPosition places the gizmo relative to the bound scene instance, or relative to
 * timelineParent in timeline mode. CommitChange hands the finished edit back to the editor, and
 * subclasses override the mouse hooks and ValueSet.
 */
using UnityEngine;

public class T_5574121B : MonoBehaviour
{
	protected ALRALIA10_Gizmos.GizmoEditorBase boundEditor;
	protected string attributeName;
	protected string componentName;
	protected int attributeIndex;
	protected ALRALIA10_Gizmos.SceneObjectBaseEditor boundSceneEditor;


	public ALRALIA10_Gizmos.SceneObjectBaseEditor m_boundGameObject;

	public GameObject m_boundParentObject;

	public bool m_manipulatingTimelineValue = false;


    protected Transform timelineParent;
	protected bool followRotation;


	/// <summary>
	/// Set by callers around RefreshValue so that loading a value does not write it straight back
	/// to the editor.
	/// </summary>
	protected bool suppressSetAttribute = false;
	private object value;

    public object Value
    {
        get
        {
            return value;
        }
        set
        {
            this.value = value;

            if (suppressSetAttribute)
            {
                return;
            }

            // The setter does not compare with the previous value, so callers such as UpdateValue
            // filter unchanged values themselves.
            boundEditor.SetAttribute(attributeName, componentName, this.value, attributeIndex);
        }
    }

    public string boundAttribute
    {
        get
        {
            return attributeName;
        }
    }

    public string boundComponent
    {
        get
        {
            return componentName;
        }
    }

    public int boundIndex
    {
        get
        {
            return attributeIndex;
        }
    }

	public void UpdateDisplayPosition()
	{
        if( boundSceneEditor != null && boundSceneEditor.boundSceneObject != null && boundSceneEditor.boundSceneObject.Instance != null )
        {

            if (!m_manipulatingTimelineValue)
            {
                Vector3 localPos = Vector3.zero;

                // Only list elements (index other than -1) are offsets from the instance, rotated
                // by its rotation; an offset of (1,0,0) under a 90 degree Y rotation lands at
                // (0,0,-1) from the instance.
                if (attributeIndex != -1 && value != null)
                {
                    localPos = ((UnityEngine.Vector3)value);
                    localPos = boundSceneEditor.boundSceneObject.Instance.transform.rotation * localPos;
                }

                transform.position = boundSceneEditor.boundSceneObject.Instance.transform.position + localPos;

                if (followRotation)
                {
                    transform.rotation = boundSceneEditor.boundSceneObject.Instance.transform.rotation;
                }

            }
            else if (T_14474339.GetTimeline(null).CurrentTime != T_14474339.GetTimeline(null).PreviousTime)
            {

                // In timeline mode the gizmo moves only when the timeline time has changed, and
                // only for the offset component.
                if (componentName == "offset")
                
                {
                    if (timelineParent != null)
                    {
                        transform.position = timelineParent.position + ((Vector3)Value);
                    }
                }



            }

        }

	}

    
    public void ManipulateTimelineValue(bool value, Transform parent)
    {
        m_manipulatingTimelineValue = value;

        timelineParent = parent;
    }

    void Start()
	{

	}

	void Update()
	{

	}

	public virtual void MouseDown(int index)
	{

	}

	public virtual void MouseUp()
	{

	}


	public virtual void MouseDrag(int index)
	{

	}

    
	public virtual void ValueSet()
	{

	}

    protected void RefreshValue()
    {
        
        BRAROTOR.EditableDataObject boundComp = boundEditor.m_boundObj;

        if(boundComp == null)
        {
            return;
        }

        if (componentName == null)
        {
            // With no component name, the attribute property itself is the value.
            Value = boundComp.GetType().GetProperty(attributeName).GetValue((object) boundComp,null);
        }
        else
        {
            
            object obj2 = boundComp.GetType().GetProperty(attributeName).GetValue((object)boundComp, null);
            // A list index selects one element of the component property, which must implement
            // IList.
            if (attributeIndex != -1)
            {
                object obj3 = obj2.GetType().GetProperty(componentName).GetValue(obj2, null);
                System.Collections.IList list = obj3 as System.Collections.IList;
                object offsetValue = list[attributeIndex];
                Value = offsetValue;
            }
            else if (obj2 != null)
            {

                if (m_manipulatingTimelineValue)
                {
                    // Without a timelineParent the component is reloaded; with one, it is reloaded
                    // only when Value already holds a Vector3, and otherwise Value is left as it
                    // was.
                    if (timelineParent == null)
                    {
                        Value = obj2.GetType().GetProperty(componentName).GetValue(obj2, null);
                    }
                    else if (Value is Vector3)
                    {
                        // The stored value is already the offset from timelineParent, as UpdateValue
                        // writes it.
                        Value = obj2.GetType().GetProperty(componentName).GetValue(obj2, null);
                    }

                } else
                {
                    Value = obj2.GetType().GetProperty(componentName).GetValue(obj2, null);
                }



            }

        }


        if (boundSceneEditor != null && boundSceneEditor.boundSceneObject != null && boundSceneEditor.boundSceneObject.Instance != null)
        {
        UpdateDisplayPosition();
            
        }
    }

	protected void BeginChange()
	{

	}

	protected void ValueChanged()
	{

	}

	protected void CommitChange()
	{
        // Passes the gizmo itself so the editor can read its binding and Value.
        boundEditor.CommitChangeAttribute(this);
	}

	public void AttributeChanged()
	{

	}

	public virtual Vector3 GetActiveCursorPosition()
	{
		return UnityEngine.Camera.main.WorldToScreenPoint(transform.localPosition);
	}
}
