/*
 * Shows a bound bezier path in the editor. Each stored point gets a clickable sphere (knots always
 * visible, tangents only as handles of the selected knot), and GL draws the curve and the handle
 * lines. Path3DGizmo calls BindToObject, BuildPoints and SelectPoint. Update keeps the spheres on
 * the current point positions every frame. Selection state lives in m_selectedPointIndex and the
 * two current tangent references, which SelectPoint and SetHandles keep in step.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

using ALRALIA10_Gizmos;



public class PathGizmo : GizmoClassBase
{
	/// <summary>
	/// Template sphere cloned for every point; it is deactivated once the points are built.
	/// </summary>
	public GameObject m_baseSphere;
	
	/// <summary>
	/// Sphere i stands for bezier point i; the list is null before the first build and between
	/// ClearPoints and the rebuild.
	/// </summary>
	private List<PathGizmoPoint> m_gizmoPoints;

	/// <summary>
	/// The tangent spheres currently shown as handles of the selected knot, or null when none are
	/// shown.
	/// </summary>
	private PathGizmoPoint m_currentBackTangentPoint = null;

	private PathGizmoPoint m_currentForwardTangentPoint = null;

	// The Path which this gizmo matches to.
	private Path3DGizmo m_boundPath;

	// The material used by LineRenderer for drawing.
	private Material m_lineMaterial;

	// PathGizmo instance using GL renderer.
	private static PathGizmo	s_instance;

	// The index of the point on the path clicked by the user (point which is yellow).
	private int m_selectedPointIndex = 0;

	private const int pointSmoothness = 20;
	private const float pointIncrement = (1.0f / pointSmoothness);
	
    /// <summary>
    /// Every construction overwrites the static, so Instance returns the most recently constructed
    /// PathGizmo.
    /// </summary>
    public PathGizmo()
    {
		s_instance = this;
    }

	public static PathGizmo Instance
	{
		get { return s_instance; }
	}
	
    /// <summary>
    /// Creates a material of its own from the "LineMaterial" shader for GL drawing, then registers
    /// for GL callbacks; OnDestroy releases that registration.
    /// </summary>
    public override void Awake()
    {
		base.Awake();

        Shader shader = Resources.Load("LineMaterial") as Shader;
        m_lineMaterial = new Material(shader);
        m_lineMaterial.hideFlags = HideFlags.HideAndDontSave;
        m_lineMaterial.shader.hideFlags = HideFlags.HideAndDontSave;

		GameObjectLibrary.Singleton.RegisterGlGizmo(this);
    }

    void OnDestroy()
    {
        GameObjectLibrary.Singleton.ReleaseGlGizmo(this);
    }

	/// <summary>
	/// BuildPoints dereferences m_boundPath, so the editor passed in must be a Path3DGizmo.
	/// </summary>
	public override void BindToObject(ALRALIA10_Gizmos.SceneObjectBaseEditor editor)
	{
		base.BindToObject(editor);
		
		m_boundPath = editor as Path3DGizmo;
		
		BuildPoints();
	}

    /// <summary>
    /// Returns the index of the first bezier point that no existing sphere matched, or -1 when the
    /// count is unchanged or no earlier spheres existed. Example: spheres at A,B,C and new points
    /// A,X,B,C give 1.
    /// </summary>
    public int BuildPoints()
    {
		int changedIndex = -1;
        int numPoints = m_boundPath.boundPath.bezier.points.Count;
		// On a closed path the last point is kept at the first point's position by
		// Path3DGizmo.SetAttribute, so it gets no sphere of its own.
		if ( m_boundPath.boundPath.closed )
			numPoints--;
        
		if (m_gizmoPoints != null)
		{
			// Same count: spheres are only repositioned, keeping their selection colours and
			// active states.
			if (numPoints == m_gizmoPoints.Count)
            {
                for (int i = 0; i < m_gizmoPoints.Count; ++i)
                    m_gizmoPoints[i].transform.localPosition = m_boundPath.boundPath.bezier.points[i];
                
                return changedIndex;
            }
            else
            {
                // The comparison uses exact Vector3 equality on each sphere's localPosition.
                for (int i = 0; i < numPoints; ++i)
                {
					bool found = false;
                    var p = m_boundPath.boundPath.bezier.points[i];
                    foreach (var gp in m_gizmoPoints)
                    {
                        if (gp.transform.localPosition == p)
                        {
							found = true;
                            break;
                        }
					}
                    if (!found)
                    {
                        changedIndex = i;
                        break;
                    }
                }
                // Any count change destroys every sphere and rebuilds from scratch.
                ClearPoints();
            }
        }

		m_gizmoPoints = new List<PathGizmoPoint>(numPoints);
		// Hides the template; clones start inactive and are then switched on only if they are
		// knots.
		m_baseSphere.SetActive(false);
		
		for (int i = 0; i < numPoints; ++i)
		{
			var s = ObjectUtils.InstantiateAsChild(transform, m_baseSphere);
			s.transform.localPosition = m_boundPath.boundPath.bezier.points[i];
			
			// Knots sit at indices 0, 3, 6 and so on; tangent spheres start hidden until
			// SetHandles shows them.
			var knotPoint = i % 3 == 0;			// knot on bezier curve
			s.SetActive(knotPoint);
			
			var gp = s.GetComponent<PathGizmoPoint>();
			if (gp == null)
				gp = s.AddComponent<PathGizmoPoint>();
			
			gp.m_pathGizmo = this;
			gp.m_pointIndex = i;
			// Marks point 0 so UpdateUnselectedColor shows it green instead of white.
			gp.m_firstPoint = (i == 0);
			gp.UpdateUnselectedColor();
			// Knots are drawn at 0.5 and tangents at 0.25.
			gp.Scale(knotPoint ? PathGizmoPoint.c_knotPointScale : PathGizmoPoint.c_tangentPointScale);

			m_gizmoPoints.Add(gp);
			
			if(m_boundPath != null && m_boundPath.boundPath != null)
			{
				// Gives each sphere its path and point index, and a link back to the editor,
				// adding the components when the prefab lacks them.
				var soi = s.GetComponent<SubObjectGizmoIndex>();
				{
					if (soi == null)
						soi = s.AddComponent<SubObjectGizmoIndex>();

					soi.SceneObject = m_boundPath.boundPath;
					soi.SubObjectIndex = i;
				}

				var gizmo_ = s.GetComponent<PathGizmoGizmo>();
				{
					if (gizmo_ == null)
						gizmo_ = s.AddComponent<PathGizmoGizmo>();

					gizmo_.Editor = m_boundPath;
				}
			}
		}
		
		return changedIndex;
	}

    /// <summary>
    /// Walks backwards, removing and destroying each sphere's GameObject, then nulls the list so
    /// BuildPoints allocates a fresh one.
    /// </summary>
    void ClearPoints()
    {
        int count = m_gizmoPoints.Count;
        for (int i = count - 1; i >= 0; --i)
        {
            var gp = m_gizmoPoints[i];
            m_gizmoPoints.Remove(gp);
            GameObject.Destroy(gp.gameObject);
        }
        m_gizmoPoints = null;
    }
	
	public override void Update()
	{
		base.Update();

		UpdateDisplay();
	}
	
	/// <summary>
	/// Runs every frame from Update and skips while any link to the bezier data is null.
	/// </summary>
	public void UpdateDisplay()
	{
		if (m_gizmoPoints == null || m_boundPath == null || m_boundPath.boundPath == null || m_boundPath.boundPath.bezier == null)
			return;
		
		for (int i = 0; i < m_gizmoPoints.Count; ++i)
		{
			m_gizmoPoints[i].transform.localPosition = m_boundPath.boundPath.bezier.points[i];
		}
	}

	/// <summary>
	/// Indices past the sphere list are ignored. Index -1 stands for selecting the whole path and
	/// colours every sphere.
	/// </summary>
	public void SelectPoint(int index, bool value)
	{
		if (index >= m_gizmoPoints.Count)
			return;

		if (index == -1)
		{
			foreach(var gp2 in m_gizmoPoints)
			{
				gp2.SetParentObjectDirectlySelected(value);
			}
		}
		else
		{
			// Every sphere is reset first, so only the chosen sphere keeps its selected colour.
			foreach(var gp in m_gizmoPoints)
			{
				gp.SetParentObjectDirectlySelected(false);
			}

			m_gizmoPoints[index].Select(value);
			
			// Only a knot changes m_selectedPointIndex, and only when selecting; its previous
			// handles are hidden first.
			if (index % 3 == 0)
			{
				if (value)
					m_selectedPointIndex = index;
				
				if (m_currentBackTangentPoint != null)
				{
					m_currentBackTangentPoint.gameObject.SetActive(false);
					m_currentBackTangentPoint = null;
				}
				
				if (m_currentForwardTangentPoint != null)
				{
					m_currentForwardTangentPoint.gameObject.SetActive(false);
					m_currentForwardTangentPoint = null;
				}
			}

			// When a tangent is chosen this re-shows the handles of the last selected knot, so the
			// dragged tangent stays visible. Example: after knot 3, choosing tangent 4 keeps
			// handles 2 and 4 shown.
			SetHandles(value);
		}
	}
	
	/// <summary>
	/// Shows or hides the tangent spheres on either side of m_selectedPointIndex.
	/// </summary>
	void SetHandles(bool value)
	{
		// Knot 0 has no back tangent on an open path; on a closed path the last sphere, the
		// tangent before the seam, serves as its back handle.
		if (m_selectedPointIndex != 0)
		{
			m_currentBackTangentPoint = m_gizmoPoints[m_selectedPointIndex - 1];
			m_currentBackTangentPoint.gameObject.SetActive(value);
		}
		else if (m_boundPath.boundPath.closed)
		{
			m_currentBackTangentPoint = m_gizmoPoints[m_gizmoPoints.Count - 1];
			m_currentBackTangentPoint.gameObject.SetActive(value);
		}
		
		// The final knot of an open path has no forward handle.
		if (m_selectedPointIndex != m_gizmoPoints.Count - 1)
		{
			m_currentForwardTangentPoint = m_gizmoPoints[m_selectedPointIndex+1];
			m_currentForwardTangentPoint.gameObject.SetActive(value);
		}
		else if (m_boundPath.boundPath.closed)
		{
			m_currentForwardTangentPoint = m_gizmoPoints[1];
			m_currentForwardTangentPoint.gameObject.SetActive(value);
		}
		
		// Once the handles are hidden, both references are cleared so GlRender stops drawing
		// handle lines.
		if (!value)
		{
			m_currentBackTangentPoint = m_currentForwardTangentPoint = null;
		}
	}

    /// <summary>
    /// Draws in the gizmo's local space, the same space as the bezier points used for sphere
    /// localPositions.
    /// </summary>
    public override void GlRender()
    {
		// Draws nothing when the gizmo is hidden or when the main camera culls the EditorGizmo
		// layer.
		if (boundSceneObject == null || !boundSceneObject.GizmoVisible || !ObjectUtils.IsLayerSet(Camera.main.cullingMask, "EditorGizmo"))
		{
			return;
		}

		// The modelview is set to the camera view and then multiplied by this transform; PopMatrix
		// at the end restores the earlier GL state.
		GL.PushMatrix();
		GL.modelview = Camera.main.worldToCameraMatrix;
		GL.MultMatrix(transform.localToWorldMatrix);
		
		m_lineMaterial.SetPass(0);
		GL.Begin(GL.LINES);
		
		GL.Color(new Color(0.0f, 1.0f, 0.0f, 0.5f));
		// draw the curve as a series of beziers
		for (int p = 0; p < m_boundPath.boundPath.bezier.NumPoints; ++p)
		{
			float j = 0.0f;
			// Each segment is sampled at 21 parameters, t = 0, 0.05 … 1; the last one is forced to
			// exactly 1.0 so that added-up float steps do not miss the segment's end.
			for (int i = 0; i <= pointSmoothness; )
			{
				if (i == pointSmoothness) j = 1.0f;
				
				// Segment p starts at control point p*3, the p-th knot.
				Vector3 point = m_boundPath.boundPath.bezier.CalculateBezierPoint(j, p*3);
				
				GL.Vertex3(point.x, point.y, point.z);
				
				// GL.LINES takes vertex pairs, so each interior sample is emitted twice to end one
				// line and start the next: 21 + 19 = 40 vertices, giving 20 lines.
				if (i != 0 && i != pointSmoothness)
				{
					GL.Vertex3(point.x, point.y, point.z);
				}
				
				i++;
				j += pointIncrement;
			}
		}

		// Yellow lines join the selected knot to each of its visible tangent handles.
		if (m_currentBackTangentPoint != null || m_currentForwardTangentPoint != null)
		{
			Vector3 selectedKnot = m_gizmoPoints[m_selectedPointIndex].transform.localPosition;
						
			GL.Color(new Color(1.0f, 1.0f, 0.0f, 0.5f));

			if (m_currentBackTangentPoint != null)
			{
				Vector3 currentBackTangent = m_currentBackTangentPoint.transform.localPosition;

				GL.Vertex3(selectedKnot.x, selectedKnot.y, selectedKnot.z);
				GL.Vertex3(currentBackTangent.x, currentBackTangent.y, currentBackTangent.z);
			}
			
			
			if (m_currentForwardTangentPoint != null)
			{
				Vector3 currentForwardTangent = m_currentForwardTangentPoint.transform.localPosition;
				
				GL.Vertex3(selectedKnot.x, selectedKnot.y, selectedKnot.z);
				GL.Vertex3(currentForwardTangent.x, currentForwardTangent.y, currentForwardTangent.z);
			}
		}
		
		GL.End();
		GL.PopMatrix();
	}
}
