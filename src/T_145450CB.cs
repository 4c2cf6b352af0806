/*
 * Drags a translation gizmo with the mouse and writes its position back to a bound attribute.
 * MouseDown records the handle's screen depth and cursor offset. MouseDrag moves the transform at
 * that depth, optionally along one world axis. UpdateValue then converts the new position into
 * parent-local or timeline-relative space and assigns Value, whose setter pushes it to the bound
 * editor. MouseUp restores the handle material, optionally copies Value to the scene object's
 * localPosition and commits the change.
 */
using UnityEngine;

public class T_145450CB : T_5574121B
{

    public Material m_selectedMaterial;
    public MeshFilter[] m_axisParts;
    /// <summary>
    /// Original material of each of the four axis parts, captured in Start so MouseUp can undo the
    /// selection highlight.
    /// </summary>
    private Material[] defaultMaterials;
    /// <summary>
    /// Last position written to or received through Value; UpdateValue compares against it to skip
    /// writes that would not change anything.
    /// </summary>
    private Vector3 lastValue;

    private T_145450CB.DragAxis dragAxis;
    [HideInInspector]
    public BRAROTOR.T_4B84CB26 m_boundObject;

    public T_145450CB.DragMode m_dragMode;
    public static bool ApplyToSceneObject;
    public T_830B9350.TransformSpace space = T_830B9350.TransformSpace.Local;

    const float kHandleSize = 0.08f;
    const float kConeHeight = 0.5f;
    const float kConeRadius = 0.2f;

    private Vector3 dragOffset;

    private enum DragAxis
    {
        kFree,
        kX,
        kY,
        kZ,
    }

    Vector3 screenPoint;

    const float kPickThreshold = 0.15f;

    public enum DragMode
    {
        kIdle,
        kMouseDown,
        kDragging,
    }

    /// <summary>
    /// Binds to the scene object's whole localPosition: a null component name and index -1 make
    /// RefreshValue read the property directly, and suppressSetAttribute stops that initial read
    /// from being written back.
    /// </summary>
    public void BindToTranslate(BRAROTOR.T_4B84CB26 sceneObject)
    { 

        m_boundObject = sceneObject;
        attributeName = "localPosition";
        componentName = null;
        attributeIndex = -1;
        m_boundParentObject = null;
        boundEditor = m_boundObject.m_boundEditor as ALRALIA10_Gizmos.GizmoEditorBase;
        boundSceneEditor = m_boundObject.m_boundEditor as ALRALIA10_Gizmos.SceneObjectBaseEditor;
        suppressSetAttribute = true;
        RefreshValue();
        suppressSetAttribute = false;
        return;

    }

    public void BindToComponent(ALRALIA10_Gizmos.SceneObjectBaseEditor editor, string attribute, string component, int index)
    {

        attributeName = attribute;
        componentName = component;
        attributeIndex = index;
        m_boundParentObject = editor.boundSceneObject.Instance;
        boundEditor = (editor);
        boundSceneEditor = (editor);
        suppressSetAttribute = true;
        RefreshValue();
        suppressSetAttribute = false;
        return;

    }

    public override void ValueSet()
    {
        lastValue = (UnityEngine.Vector3) Value;
        if (m_boundParentObject != null)
        {
            // For example, a value of (0,1,0) under an unrotated, unscaled parent at (5,0,0)
            // places the handle at (5,1,0).
            transform.position = m_boundParentObject.transform.TransformPoint(lastValue);
            return;
        }
        // Value is in the parent's local space; with no parent it is used as a world
        // position.
        transform.position = lastValue;
    }


    void Start()
    {
        defaultMaterials = new Material[4];
        for (int index = 0; index < 4; ++index)
            defaultMaterials[index] = m_axisParts[index].GetComponent<Renderer>().material;
    }

    void Update()
    {

    }

    public override void MouseDown(int index)
    {
        m_dragMode = (DragMode.kMouseDown);

        base.MouseDown(index);

        dragAxis = (T_145450CB.DragAxis) index;
        // The handle's screen depth is kept for the whole drag, so the cursor is unprojected onto
        // a plane at that distance from the camera.
        screenPoint = Camera.main.WorldToScreenPoint(transform.position);
        // Storing the gap between handle and cursor point keeps the handle from jumping under the
        // cursor when the drag starts.
        dragOffset = transform.position - Camera.main.ScreenToWorldPoint(new Vector3(T_C6701716.Position.x, T_C6701716.Position.y, (float) screenPoint.z));
        m_axisParts[index].GetComponent<Renderer>().material = m_selectedMaterial;
        UpdateValue();
        BeginChange();
    }

    public override void MouseUp()
    {

        m_dragMode = (DragMode.kIdle);

        m_axisParts[(int) dragAxis].GetComponent<Renderer>().material =((defaultMaterials[(int)dragAxis]));


        if (ApplyToSceneObject && m_boundObject != null)
        {
            m_boundObject.localPosition = (UnityEngine.Vector3) Value;
        }

        CommitChange();
        base.MouseUp();
    }

     private bool UpdateValue()
    {

        // In timeline mode the value is the world-space offset from timelineParent rather than a
        // parent-local position.
        if (m_manipulatingTimelineValue && timelineParent != null)
        {
            Vector3 diff = transform.position - timelineParent.position;

            // Returning false lets MouseDrag skip ValueChanged when the position did not actually
            // move.
            if(lastValue == diff)
            {
                return false;
            }


            Value = diff;

            lastValue = (UnityEngine.Vector3)Value;
            return true;

        } else
        {
            Vector3 pos = transform.position;
            if (m_boundParentObject != null)
            {
                pos = m_boundParentObject.transform.InverseTransformPoint(pos);
            }

            if (lastValue == pos)
            {
                return false;
            }

            Value = pos;


            lastValue = (UnityEngine.Vector3)Value;
            return true;

        }
    }


    public override void MouseDrag(int index)
    {

        if (T_7642E9D5.s_instance.AltPressed())
        {
            return;
        }

        m_dragMode = (DragMode.kDragging);

        UnityEngine.Vector3 position1 = new UnityEngine.Vector3(T_C6701716.Position.x, T_C6701716.Position.y, (float) screenPoint.z);
        UnityEngine.Vector3 vector3 = UnityEngine.Camera.main.ScreenToWorldPoint(position1) + dragOffset;

        // The constraint works in world axes by zeroing the other components of the move; on kX
        // with the handle at (1,2,3) and the target at (1.5,2.4,3.1), the move (0.5,0.4,0.1)
        // becomes (0.5,0,0) and the handle ends at (1.5,2,3).
        if (dragAxis != T_145450CB.DragAxis.kFree)
        {
            UnityEngine.Vector3 vector = vector3 - transform.position;
            switch (dragAxis)
            {
                case T_145450CB.DragAxis.kX:
                    vector.y = vector.z = 0.0f;
                    break;
                case T_145450CB.DragAxis.kY:
                    vector.x = vector.z = 0.0f;
                    break;
                case T_145450CB.DragAxis.kZ:
                    vector.x = vector.y = 0.0f;
                    break;
            }
            vector3 = transform.position + vector;
        }
        transform.position = vector3;
        if (UpdateValue())
            ValueChanged();
    }



    private void LateUpdate()
    {
    }

    public override Vector3 GetActiveCursorPosition()
    {
        return   UnityEngine.Camera.main.WorldToScreenPoint(m_axisParts[(int) dragAxis].transform.position);
    }

    /// <summary>
    /// Uses the same timelineParent-relative offset as UpdateValue; the Value assignment still
    /// reaches SetAttribute unless suppressed.
    /// </summary>
    public void UpdatePositionFromTimelineEvent(Vector3 localPos)
    {
        if(timelineParent != null)
        {
            transform.position = timelineParent.position + localPos;
        }


        m_dragMode = DragMode.kDragging;
        this.Value = localPos;
        m_dragMode = DragMode.kIdle;
    }
}
