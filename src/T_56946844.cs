/*
 * Rotates a bound object's localRotation by dragging the mouse over one of four handles.
 * BindToRotate loads the current rotation as startRotation. Each MouseDrag turns mouse movement
 * since the previous drag into an angle accumulated in dragAngle. ApplyRotation then builds a
 * rotation about the chosen axis, combines it with startRotation and writes it to Value, m_value
 * and the transform. MouseUp commits, makes the result the new startRotation and clears the saved
 * mouse position so the next drag starts from zero movement.
 */
using System;
using UnityEngine;

public class T_56946844 : T_5574121B
{

    public Material m_selectedMaterial;
    public MeshFilter[] m_axisBoxes;
    public MeshFilter m_freeAxis;

    private BRAROTOR.T_4B84CB26 boundObject;


    private Material[] defaultMaterials;

    private const float kPickThreshold = 0.15f;

    [HideInInspector]
    public Quaternion m_value;
    private Quaternion startRotation;
    private Vector3 rotationAxis;
    private float dragAngle;
    [HideInInspector]
    public bool m_dragging;
    /// <summary>
    /// Degrees added per pixel of combined horizontal and vertical mouse movement.
    /// </summary>
    public static float s_dragScalar = 0.2f;

    private DragAxis dragAxis;
    /// <summary>
    /// Cursor position at the previous drag event; null until the first drag after a release.
    /// </summary>
    private Vector2? lastMousePosition;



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

    public T_830B9350.TransformSpace space = T_830B9350.TransformSpace.Local;

    public void BindToRotate(BRAROTOR.T_4B84CB26 sceneObject)
    {
        boundObject = sceneObject;

        boundEditor = sceneObject.m_boundEditor as ALRALIA10_Gizmos.GizmoEditorBase;
        boundSceneEditor = sceneObject.m_boundEditor as ALRALIA10_Gizmos.SceneObjectBaseEditor;


        if (boundObject == null)
        {
            return;
        }
        attributeName = "localRotation";
        componentName = null;
        attributeIndex = -1;
        suppressSetAttribute = true;
        RefreshValue();
        suppressSetAttribute = false;
        startRotation = (Quaternion)Value;




        // A NaN in x, y or z is replaced by the identity rotation before it reaches the transform.
        if (Single.IsNaN(startRotation.x) || Single.IsNaN(startRotation.y) || Single.IsNaN(startRotation.z))
        {
            startRotation = Quaternion.identity;
            T_EF48DC26.WarningMsg("RotateManipulator.BindToRotate - 'Value' contained NaN; have set to Vector3.zero");
        }

        transform.localRotation = startRotation;
        suppressSetAttribute = true;
        RefreshValue();
        suppressSetAttribute = false;
        m_value = (Quaternion)Value;
    }

    public override void ValueSet()
    {
        m_value = (Quaternion)Value;
    }

    void Start()
    {
        defaultMaterials = new Material[4];
        for (int index = 0; index < 4; ++index)
        {
            defaultMaterials[index] = m_axisBoxes[index].GetComponent<Renderer>().material;
        }
        // Makes UpdateDisplayPosition copy the bound instance's rotation onto this gizmo.
        followRotation = true;
    }

    void Update()
    {
        // Keeps the free-rotation handle facing the same way as the camera.
        m_freeAxis.transform.forward = Camera.main.transform.forward;
    }

    public override void MouseDown(int index)
    {
        base.MouseDown(index);
        dragAxis = (T_56946844.DragAxis) index;
        RefreshValue();
        startRotation = (Quaternion)Value;

        if (Single.IsNaN(startRotation.x) || Single.IsNaN(startRotation.y) || Single.IsNaN(startRotation.z) || Single.IsNaN(startRotation.w))
        {
            startRotation = Quaternion.identity;
            T_EF48DC26.WarningMsg("RotateManipulator.BindToRotate - 'Value' contained NaN; have set to Quaternion.identity");
        }

        m_axisBoxes[index].GetComponent<Renderer>().material = m_selectedMaterial;
        if (!T_7642E9D5.s_instance.AltPressed())
        {
            m_dragging = true;
        }
        dragAngle = 0f;
        ApplyRotation(true);
        BeginChange();
    }

    private bool ApplyRotation(bool localSpace)
    {

        if (dragAngle == 0)
        {
            return false;
        }

        // In local space the drag rotation is applied after startRotation, about the object's own
        // axis; otherwise it is applied in front, about a world axis such as the camera's forward.
        Quaternion a = Quaternion.AngleAxis(dragAngle, rotationAxis);
        if (localSpace)
        {
            a = startRotation * a;
        }
        else
        {
            a *= startRotation;
        }

        Value = a;
        m_value = (Quaternion)Value;
        transform.localRotation = a;
        
        return true;
    }

    public override void MouseUp()
    {
        m_dragging = false;
        m_axisBoxes[(int) dragAxis].GetComponent<Renderer>().material = (defaultMaterials[(int) dragAxis]);
        CommitChange();
        startRotation = (Quaternion)Value;
        lastMousePosition = null;

        base.MouseUp();
    }

    public override void MouseDrag(int index)
    {
        if (T_7642E9D5.s_instance.AltPressed())
        {
            return;
        }

        m_dragging = true;
        UnityEngine.Vector2 vector2_1 = new UnityEngine.Vector2(T_C6701716.Position.x, T_C6701716.Position.y);
        // The first drag after a press only records the cursor, so it contributes zero movement.
        if (!lastMousePosition.HasValue)
        {
            lastMousePosition = (vector2_1);
        }
        float num1 = vector2_1.x - lastMousePosition.Value.x;
        float num2 = vector2_1.y - lastMousePosition.Value.y;
        // Horizontal movement is negated for Y; moving from (100,100) to (110,105) with
        // s_dragScalar 0.2 adds (10+5)*0.2 = 3 degrees on X or Z, but (-10+5)*0.2 = -1 degree on
        // Y.
        if (dragAxis == DragAxis.kY)
        {
            num1 = -num1;
        }
        dragAngle += (float)((num1 + num2) * s_dragScalar);
        lastMousePosition = (vector2_1);
        rotationAxis = UnityEngine.Vector3.up;
        bool flag = true;
        switch (dragAxis)
        {
            // The free handle turns about the camera's view direction in world space, so flag is
            // false.
            case DragAxis.kFree:
                rotationAxis = UnityEngine.Camera.main.transform.forward;
                flag = false;
                break;
            case DragAxis.kX:
                rotationAxis = ((UnityEngine.Vector3.left));
                break;
            case DragAxis.kY:
                rotationAxis = ((UnityEngine.Vector3.up));
                break;
            case DragAxis.kZ:
                rotationAxis = ((UnityEngine.Vector3.forward));
                break;
        }
        if (ApplyRotation(flag))
            ValueChanged();


    }

    private void LateUpdate()
    {
    }
}
