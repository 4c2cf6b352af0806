/*
 * Lazily builds shared rendering resources: a line material from the "LineMaterial" shader
 * resource and a small cone mesh. Each is cached in a static field and created once on first
 * request.
 */
using UnityEngine;

public class LineUtils
{
	#region - STATIC METHODS -
	private static Material s_lineMaterial;
	private static Mesh s_coneMesh;
	
	private const float coneHeight = 0.01f;
	private const float coneSideLength = 0.004f;
	
	public static Material GetLineMaterial()
	{
		// HideAndDontSave keeps the material out of the hierarchy and out of saved scenes, so the
		// cached instance is reused instead of being rebuilt.
		if(s_lineMaterial == null) 
		{
			Shader shader = Resources.Load("LineMaterial") as Shader;

			s_lineMaterial = new Material(shader);
			
		    s_lineMaterial.hideFlags = HideFlags.HideAndDontSave;
		    s_lineMaterial.shader.hideFlags = HideFlags.HideAndDontSave;
		}
		return s_lineMaterial;
	}
	
	public static Mesh GetConeMesh()
	{
		if(s_coneMesh == null)
		{
			s_coneMesh = new Mesh ();
			
			// Vertices 0–9 form the base circle, 10 is the apex at coneHeight on y, and 11 is the
			// base centre at the origin.
			Vector3[] vectors = new Vector3[12];
			
			vectors [10] = new Vector3(0.0f, LineUtils.coneHeight, 0.0f);
			vectors [11] = Vector3.zero;
			
			float inc = 0.0f; // Start theta at 0
			// Ten steps of 2π/10 (36°) around the XZ plane; i=0 gives (0,0,0.004), and i=1 gives
			// (0.004·sin36°, 0, 0.004·cos36°).
			for( int i=0; i<10; ++i )
			{
				Vector3 pos;
				pos.y = 0.0f; // Base is at y=0
				pos.x = LineUtils.coneSideLength * Mathf.Sin( inc ); // Use radian arc
				pos.z = LineUtils.coneSideLength * Mathf.Cos( inc ); // Ditto
				inc += ( 2.0f * Mathf.PI ) / 10.0f;
				vectors[ i ] = pos;
			}
			
			// Sixty indices make twenty triangles: ten side faces fanned from the apex and ten
			// base faces fanned from the centre.
			int[] indices2 = new int[ 60 ];
			int idx = 0;
			
			for( int i=0; i<9; ++i )
			{  
				indices2[ idx++ ] = 10;
				indices2[ idx++ ] = i;
				indices2[ idx++ ] = i + 1;
			}
			
			// Closes the side fan by joining vertex 9 back to vertex 0.
			indices2[ idx++ ] = 10;
			indices2[ idx++ ] = 9;
			indices2[ idx++ ] = 0;
			
			// The base triangles use the reverse winding of the sides, so they face the opposite
			// way.
			for( int i=0; i<9; ++i )
			{
				indices2[ idx++ ] = 11;
				indices2[ idx++ ] = i + 1;
				indices2[ idx++ ] = i;
			}
			
			indices2[ idx++ ] = 11;
			indices2[ idx++ ] = 0;
			indices2[ idx++ ] = 9;
			
			s_coneMesh.vertices = vectors;
			s_coneMesh.triangles = indices2;
			s_coneMesh.RecalculateNormals();
		}
		return s_coneMesh;
	}
	
	public enum TransformSpace
	{
		Global,
		Local
	}
	#endregion
}
