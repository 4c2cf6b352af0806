using UnityEngine;

/// <summary>
/// Simple script that assigns a collider for mouse interaction.
/// Can lets the owner set which delegate the function will call when the event is triggered
/// ie: setting onHover which sets if hovered on
/// </summary>
public class UI_Component_Mouse_Interaction : MonoBehaviour
{
    /// <summary>
    /// Set by code, such as the pool in CC_BlendGroupPanel, rather than the inspector.
    /// </summary>
    [HideInInspector]
    public int m_id;
    [HideInInspector]
    public object m_storedData;

    public System.Action<UI_Component_Mouse_Interaction> m_clickedCallback;

    public System.Action<UI_Component_Mouse_Interaction> m_selectCallback;

    public System.Action<UI_Component_Mouse_Interaction> m_doubleClickedCallback;

    public System.Action<bool, UI_Component_Mouse_Interaction> m_hoverCallback;

    public System.Action<bool, UI_Component_Mouse_Interaction> m_pressCallback;

    public System.Action<UI_Component_Mouse_Interaction> m_holdCallback;

    public System.Action<UI_Component_Mouse_Interaction> m_dragBeginCallback;

    public System.Action<Vector2, UI_Component_Mouse_Interaction> m_dragCallback;

    public System.Action<UI_Component_Mouse_Interaction> m_dragOverCallback;

    public System.Action<UI_Component_Mouse_Interaction> m_dragOutCallback;

    public System.Action<UI_Component_Mouse_Interaction> m_dragEndCallback;

    public System.Action<GameObject, UI_Component_Mouse_Interaction> m_dropCallback;

    //Stores and tracks the press and hold actions for the mouse events.
    protected bool m_mousePressed = false;
    protected bool m_draggedState = false;
    protected float m_curtime = 0;

    //Ignore the default hold timeout and instead use the one specified.
    public float m_reqHoldTimeOverride = -1f;
    /// <summary>
    /// Default in seconds used when no override of zero or more is given.
    /// </summary>
    protected float m_reqHoldTime = 0.15f;

    //More external values.
    public bool IsPressed { get { return m_mousePressed; } }
    /// <summary>
    /// Also true once the hold time is reached, even after release, until Update resets the timer.
    /// </summary>
    public bool IsHeld { get { return m_curtime >= m_reqHoldTime; } }

    protected Collider m_thisCollider = null;

    public virtual void Awake()
    {
        // Any value above -1 counts, so an override of 0 makes holds fire on the first frame.
        if (m_reqHoldTimeOverride > -1)
        {
            m_reqHoldTime = m_reqHoldTimeOverride;
        }

        m_thisCollider = GetComponent<Collider>();
    }

    /// <summary>
    /// Used to track the held time once we are already holding the button.
    /// </summary>
    public virtual void Update()
    {
        //Check if the button is still being held and we aren't dragging.
        if (m_mousePressed == true && m_draggedState == false)
        {
            // Hold callback fires every frame once the threshold is passed, not just once.
            m_curtime += Time.deltaTime;
            if (m_curtime >= m_reqHoldTime)
            {
                if (m_holdCallback != null)
                {
                    m_holdCallback(this);
                }
            }
        }
        else
        {
            // Releasing or starting a drag restarts the hold timer.
            m_curtime = 0;
        }
    }

    /// <summary>
    /// Without a collider this does nothing, and the item keeps receiving input.
    /// </summary>
    public virtual void UpdateAcceptingInput(bool newValue)
    {
        if (m_thisCollider != null)
        {
            m_thisCollider.enabled = newValue;
        }
    }

    public virtual void OnClick()
    {
        if (m_clickedCallback != null)
        {
            m_clickedCallback(this);
        }
    }

    public virtual void OnSelect()
    {
        if (m_selectCallback != null)
        {
            m_selectCallback(this);
        }
    }

    public virtual void OnDoubleClick()
    {
        if (m_doubleClickedCallback != null)
        {
            m_doubleClickedCallback(this);
        }
    }

    public virtual void OnHover(bool state)
    {
        if (m_hoverCallback != null)
        {
            m_hoverCallback(state, this);
        }

        //More of a side effect. 

        if (IsHeld == true)
        {
            if (m_holdCallback != null)
            {
                m_holdCallback(this);
            }
        }
    }

    public virtual void OnPress(bool state)
    {
        if (m_pressCallback != null)
        {
            m_pressCallback(state, this);
        }

        // Callback runs before the flag changes, so listeners still see the previous pressed
        // state.
        m_mousePressed = state;

        if (state == false)
        {
            // Release also ends drag state so the next press can count as a hold.
            m_draggedState = false;
        }
    }

    public virtual void OnDragStart()
    {
        if (m_dragBeginCallback != null)
        {
            m_dragBeginCallback(this);
        }

        //Set the dragged state to true to prevent hold issues.
        m_draggedState = true;
    }

    public virtual void OnDrag(Vector2 val)
    {
        if (m_dragCallback != null)
        {
            m_dragCallback(val, this);
        }
    }

    public virtual void OnDragOver()
    {
        if (m_dragOverCallback != null)
        {
            m_dragOverCallback(this);
        }
    }

    public virtual void OnDragOut()
    {
        if (m_dragOutCallback != null)
        {
            m_dragOutCallback(this);
        }
    }

    public virtual void OnDragEnd()
    {
        if (m_dragEndCallback != null)
        {
            m_dragEndCallback(this);
        }

        //Fix for the press action getting stuck in press state (IE: Setting Tabs)
        m_draggedState = false;
    }

    public virtual void OnDrop(GameObject obj)
    {
        // Drops from objects without UI_DraggableObject are not passed to the callback.
        UI_DraggableObject obj2 = obj.GetComponent<UI_DraggableObject>();
        if(obj2 != null)
        {
            if (obj2.m_dropAllowed == true)
            {
                //Original delegate idea
                if (m_dropCallback != null)
                {
                    m_dropCallback(obj, this);
                }

                // Clears the flag so the same drag cannot be dropped twice.
                obj2.m_dropAllowed = false;
            }
        }
        
        //Fix to last object getting stuck in press state. Should work for cases other then lists/tabs acting on
        if(UI_DraggableObject.ObjectDragging != null)
        {
            // Runs for every drop, accepted or not.
            UI_DraggableObject.ObjectDragging.OnPress(false);
        }
    }
    
    public virtual void OnDisable()
    {
        if (m_mousePressed == true)
        {
            //If this object disables before the press state turns off, fire the release event which will turn off the press state.
            //This is mostly useful for buttons that disable on press.
            OnPress(false);
        }

        // Disabling is reported as a drag out, whether or not a drag was in progress.
        if (m_dragOutCallback != null)
        {
            m_dragOutCallback(this);
        }

        //Also turn off all the curtime/hold events.
        m_mousePressed = false;
        m_draggedState = false;
        m_curtime = 0;
    }
}
