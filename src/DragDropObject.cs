using UnityEngine;

[AddComponentMenu("Idol/UI/DragDropObject")]
public class DragDropObject : MonoBehaviour
{


    // Delegate which allows widgets to react when a user hold long enough to start dragging (drag delegates events are
    // usually reacting either to frame updates or for one frame).
    public System.Action<DragDropObject> m_holdDelegate = null;

    // Delegate which allows widgets to react when a user has completed dragging and everything returns
    // to its original position (e.g. tweens)
    public System.Action<DragDropObject> m_clearDelegate = null;

    public static DragDropObject ObjectDragging { set; get; }

    public GameObject m_dragObject = null;


    // The following delegate is used when the pointer reaches within (val) percent of the edge of the screen and the
    // corresponding direction (eUIDirection)
    public Vector2 m_scrollAtPercent;

    public System.Action<DragDropObject, eUIDirection, float> m_scrollDelegate = null;

    public Vector2 m_dragOffset = Vector2.zero;


    [HideInInspector]
    public UnityEngine.Camera m_camera = null;


    // Variables read by the drop script
    [HideInInspector]
    public bool m_dropAllowed = false;

    [HideInInspector]
    public Vector3 m_startingPos;

    [HideInInspector]
    public Vector3 m_startingScale = Vector3.one;


    // The amount of time a user needs to hold
    public float m_holdTime = 0.0f;

    [HideInInspector]
    public eDragDropState m_state = eDragDropState.kNone;

    float m_heldFor = 0.0f;


    Vector3 m_offset;

    Bounds m_scrollAreas;

    // Cache off the parent so we can swap it back when the user stops.
    Transform m_parent = null;


    // Use this for initialization
    public void Start()
    {

        if (m_dragObject == null)
        {
            m_dragObject = gameObject; 
        }

        // This is a first guess only; OnPress records the position again on every press.
        m_startingPos = m_dragObject.transform.localPosition;

        // The original parent is kept so that Clear can put the object back after it has been
        // moved to the drag panel.
        m_parent = m_dragObject.transform.parent;

        m_state = eDragDropState.kNone;
        m_heldFor = 0.0f;

        m_dropAllowed = false;

        if (m_camera == null)
        {
            m_camera = TUtil.FindCameraForLayer(this.gameObject.layer);
        }

        // Sets up the bounds in which the object will scroll -- this assumes that the object extents are centered (e.g. CenterUnit has been
        // applied to this object) and that the min level is established at layer 0.  If another extent level is necessary
        // another function would need to be written and switched out here.
        m_scrollAreas = new Bounds();
        m_scrollAreas.center = Vector3.zero;
        // With m_scrollAtPercent of (0.1, 0.1) on a 1920x1080 screen, min is (192, 108) and max is
        // (1728, 972), both in screen pixels.
        m_scrollAreas.min = new Vector3(Screen.width * m_scrollAtPercent.x, Screen.height * m_scrollAtPercent.y, 0.0f);
        m_scrollAreas.max = new Vector3(Screen.width - Screen.width * m_scrollAtPercent.x, Screen.height - Screen.height * m_scrollAtPercent.y, 0.0f);

    }

    // Widget is clicked or released
    public void OnPress(bool _pressed)
    {
        
        if (enabled == false)
        {
            return;
        }

        if (_pressed == true)
        {

            m_state = eDragDropState.kPressed;

            m_dropAllowed = false;

            m_startingPos = m_dragObject.transform.localPosition;
            m_startingScale = m_dragObject.transform.localScale;

            // A hold time of zero starts the drag on the press itself, without waiting for Update.
            if (m_holdTime == 0.0f)
            {
                _HandleHoldCompleted();
            }
        }
        else
        {
            Clear();
        }
    }

    public void Update()
    {
        if(m_state == eDragDropState.kPressed)
        {
            m_heldFor += Time.deltaTime;

            // Once the hold completes, the state becomes kHeld, so this branch stops adding time.
            if (m_heldFor >= m_holdTime)
            {
                _HandleHoldCompleted();
            }
        }
        
        if(m_state == eDragDropState.kDragging)
        {
            // The depth is the object's distance from the camera, so the pointer lands on the
            // object's plane.
            Vector3 mousePosition = m_camera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, m_dragObject.transform.position.z - m_camera.transform.position.z));

            m_dragObject.transform.position = new Vector3(mousePosition.x - m_offset.x, mousePosition.y - m_offset.y, 0);

            Vector3 pos = m_dragObject.transform.localPosition;


            // The offset is added in local space, after the reparenting, so that it is relative to
            // the drag panel.
            pos.x += m_dragOffset.x;
            pos.y += m_dragOffset.y;
            pos.z = 0.0f;

            m_dragObject.transform.localPosition = pos;
        }
    }

    void _HandleHoldCompleted()
    {

        m_state = eDragDropState.kHeld;

        ObjectDragging = this;

        // Sets the drop allowed to true (so that the mouse falls off to allow the drop) and pulls the dragged object to the front of the
        // screen (enabling wiring to unplace items)
        m_dropAllowed = true;

        // Sufficient time to hold has passed -- allow for observers to respond
        if (m_holdDelegate != null)
        {
            m_holdDelegate(this);
        }

        // Disabling tween info so that it isn't confused when subject to drop moves, but enabling the ability to swap back to startign position.
        ActivateTweens tween = GetComponent<ActivateTweens>();
        if (tween != null)
        {
            tween.enabled = false;
        }

        // The object is reparented to the screen-wide panel so it draws above the others and is
        // not clipped while dragged.
        m_dragObject.transform.parent = HUDManager.Singleton.m_screenwideDragPanel.transform;
        _FixupScale();

        Vector3 pos = m_dragObject.transform.localPosition;
        pos.z = 0.0f;
        m_dragObject.transform.localPosition = pos;

        // Finally -- calculate the drop direction, which is the direction the mouse needs to travel to be inside the
        // transform, which we will then translate the dragobject by as a constant while we move so that it looks like the
        // position of what we're dragging is consistent and not a teeter-tottering of opposing vectors.
        Vector3 mousePosition = m_camera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, m_dragObject.transform.position.z - m_camera.transform.position.z));
        m_offset = mousePosition - m_dragObject.transform.position;

        // This overrides the offset computed just above, so the object's centre snaps to the
        // pointer.
        m_offset = Vector3.zero;

        UpdateColors update = GetComponent<UpdateColors>();
        if (update != null)
        {
            update.UpdateColor(true);
        }

        // The collider is turned off so raycasts reach the drop target under the object instead;
        // Clear turns it back on. Both calls assume a Collider is present.
        GetComponent<UnityEngine.Collider>().enabled = false;

    }

    void _FixupScale()
    {
        WidgetUtils.UpdateWidgetsPanel(m_dragObject);
    }


    // Widget is dragged while pressed, the delta passed (since we're following drag, we don't use this (we use the mouse position to follow exactly).
    public void OnDrag(Vector2 _delta)
    {

        if (enabled == false)
        {
            return; 
        }

        // Only the first drag after the hold moves the state to kDragging. A drag during kPressed
        // means the pointer moved before the hold time ran out, and that cancels the press.
        if(m_state == eDragDropState.kHeld)
        {
            m_state = eDragDropState.kDragging;
        }
        else if(m_state == eDragDropState.kPressed)
        {
            Debug.Log("Held for... " + m_heldFor + " sec");
            Clear();
        }

        if (m_state == eDragDropState.kDragging)
        {
            // Screen swipe event when crossing over bounds.
            if(Input.mousePosition.x > m_scrollAreas.max.x)
            {
                if(m_scrollDelegate != null)
                    m_scrollDelegate(this, eUIDirection.kRight ,(Input.mousePosition.x - m_scrollAreas.max.x) / m_scrollAreas.min.x);
            }
            else if (Input.mousePosition.x < m_scrollAreas.min.x)
            {
                if(m_scrollDelegate != null)
                    m_scrollDelegate(this, eUIDirection.kLeft ,(1.0f - Input.mousePosition.x / m_scrollAreas.min.x));
            }
            else // Send a delegate saying we're done scrolling.
            {
                if(m_scrollDelegate != null)
                    m_scrollDelegate(this, eUIDirection.kLeft ,0.0f);
            }

            if (Input.mousePosition.y > m_scrollAreas.max.y)
            {
                if(m_scrollDelegate != null)
                    m_scrollDelegate(this, eUIDirection.kUp ,(Input.mousePosition.y - m_scrollAreas.max.y) /  m_scrollAreas.min.y);
            }
            else if (Input.mousePosition.y < m_scrollAreas.min.y)
            {
                if(m_scrollDelegate != null)
                    m_scrollDelegate(this, eUIDirection.kDown ,(1.0f - Input.mousePosition.y / m_scrollAreas.min.y));
            }
            else
            {
                if(m_scrollDelegate != null)
                    m_scrollDelegate(this, eUIDirection.kDown, 0.0f );
            }

        }
    }



    // Mouse passed over the widget
    public void OnHover(bool _mouseOver)
    {
        if (enabled == false)
        {
            return;
        }

        if(m_state == eDragDropState.kPressed && !_mouseOver)
        {
            Clear();
        }
    }

    // Clears the data on this drag session.
    public void Clear()
    {
        if (enabled == false)
        {
            return;
        }

        // Only send the clear delegate if we're aborting prior to placing this widget (held, dragging, possibly dropped).
        // Dropped doesn't imply the drag event may have succeeded -- we don't know yet (success sends this messages as well).
        if(m_state > eDragDropState.kPressed)
        {

            ActivateTweens tween = GetComponent<ActivateTweens>();
            if (tween != null)
            {
                tween.enabled = true;
            }

            ObjectDragging = null;

            // The parent is restored before the local position and scale, because those values
            // were recorded under the original parent.
            m_dragObject.transform.parent = m_parent;
            m_dragObject.transform.localPosition = m_startingPos;
            m_dragObject.transform.localScale = m_startingScale;

            _FixupScale();

        }

        // This runs for every state, including a press that was cancelled early, and so does the
        // clear delegate.
        m_state = eDragDropState.kNone;
        m_heldFor = 0.0f;

        UpdateColors update = GetComponent<UpdateColors>();
        if (update != null)
        {
            update.UpdateColor(true);
        }

        GetComponent<UnityEngine.Collider>().enabled = true;

        if (m_clearDelegate != null)
        {
            m_clearDelegate(this);
        }

    }

}
