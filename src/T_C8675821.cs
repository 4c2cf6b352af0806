/*
 * Builds a small cone mesh and a hidden line material on Awake. Each frame it records the cursor
 * position and, when Space is pressed, stores it in normalized screen coordinates.
 */
using UnityEngine;

public class T_C8675821 : MonoBehaviour
{
    public Material redGizmos;
    public Material greenGizmos;
    public Material blueGizmos;
    public T_830B9350.TransformSpace space = T_830B9350.TransformSpace.Local;
    Vector3 markedPosition;
    Vector3 cursorPosition;

    public Transform target;
    const float kGizmoLength = 2f;
    const float kConeHeight = 0.5f;
    const float kConeRadius = 0.2f;
    private Mesh coneMesh;
    Material lineMaterial;

    void Awake()
    {
        Shader shader1 = Resources.Load("LineMaterial") as Shader;
        lineMaterial = new Material(shader1);
        // HideAndDontSave keeps the runtime material out of the hierarchy and out of saved scenes.
        lineMaterial.hideFlags = HideFlags.HideAndDontSave;
        lineMaterial.shader.hideFlags = HideFlags.HideAndDontSave;
        coneMesh = new Mesh();
        // Ten rim vertices go at indices 0 to 9, the apex at 10 and the base centre at 11.
        Vector3[] verts = new Vector3[12];

        verts[10] = new Vector3(0f, kConeHeight, 0f);
        verts[11] = Vector3.zero;

        float phi = 0f;
        for (int i = 0; i < 10; i++)
        {
            Vector3 vert;
            vert.y = 0f;
            vert.x = kConeRadius * Mathf.Sin(phi);
            vert.z = kConeRadius * Mathf.Cos(phi);
            phi += 0.628318548f;
            verts[i] = vert;
        }
        int[] indices = new int[60];
        int ic = 0;
        // Side faces fan from the apex, and base faces fan from the centre with the vertex order
        // reversed so they face the other way; ten triangles of each fill the 60 indices.
        for (int i = 0; i < 9; i++)
        {
            indices[ic++] = 10;
            indices[ic++] = i;
            indices[ic++] = i + 1;
        }
        indices[ic++] = 10;
        indices[ic++] = 9;
        indices[ic++] = 0;
        for (int i = 0; i < 9; i++)
        {
            indices[ic++] = 11;
            indices[ic++] = i + 1;
            indices[ic++] = i;
        }
        indices[ic++] = 11;
        indices[ic++] = 0;
        indices[ic++] = 9;
        coneMesh.vertices = verts;
        coneMesh.triangles = indices;
        coneMesh.RecalculateNormals();
    }

    void Update()
    {
        cursorPosition = T_C6701716.Position;
        if (Input.GetKeyDown(KeyCode.Space))
        {
            // For example, the cursor at (960,540) on a 1920 by 1080 screen is marked as
            // (0.5,0.5,0).
            markedPosition = new Vector3(cursorPosition.x / Screen.width, cursorPosition.y / Screen.height, 0f);
        }
    }

    public void DrawCone()
    {

    }

  
    void OnPostRender()
    {

    }
}
