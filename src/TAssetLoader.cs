using UnityEngine;

/// <summary>
/// Draws lines with the GL immediate-mode API; calls belong in a rendering callback where GL
/// drawing takes effect.
/// </summary>
public class TAssetLoader
{
	// private members
	private static Material lineMaterial;
	
	// constructor
	public TAssetLoader()
	{
	}
	
	// only need one material, to draw all the lines
	private static void CreateLineMaterial()
	{
		// The material is made once and reused; HideAndDontSave keeps it out of the scene and
		// across scene loads, so it persists until destroyed by hand.
		if (!lineMaterial)
		{

			Shader line_shader = Resources.Load("LineMaterial") as Shader;
			lineMaterial = new Material(line_shader);
			lineMaterial.hideFlags = HideFlags.HideAndDontSave;
			lineMaterial.shader.hideFlags = HideFlags.HideAndDontSave;
		}
	}

	// draws a line connecting points p1 and p2
	public static void DrawLine(Vector3 p1, Vector3 p2,
	                            Color line_color, Transform refFram = null)
	{
		CreateLineMaterial();
		// this is recommended by unity
		// "Set transformation matrix for drawing to
		// match where the Displacement is."
		// this should account for the scaling of the object
		GL.PushMatrix();
		// Overrides the pushed view with the camera's so p1 and p2 are read in world space, or in
		// refFram's local space when it is given.
		GL.modelview = T_34182F31.main.worldToCameraMatrix;
		if (refFram != null)
			GL.MultMatrix(refFram.localToWorldMatrix);
		// enable the lineMat to draw the vertexes of the polygons
		lineMaterial.SetPass(0);
		GL.Begin(GL.LINES);
		GL.Color(line_color);
		GL.Vertex3(p1.x, p1.y, p1.z);
		GL.Vertex3(p2.x, p2.y, p2.z);
		// PopMatrix restores the matrix pushed above; both must stay paired or later GL drawing
		// inherits this transform.
		GL.End();
		GL.PopMatrix();
	}
}
