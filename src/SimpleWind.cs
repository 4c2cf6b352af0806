/*
 * Animates a mesh with a wind sway. Each frame, every vertex is moved from its rest position by
 * three layered sine and cosine waves, scaled per axis and weighted down by the vertex color.
 * Start copies the rest vertices and colors once. Update rewrites the whole vertex array and
 * recomputes bounds, so culling follows the moved mesh.
 */
using UnityEngine;

public class SimpleWind : MonoBehaviour {
    private Vector3[] m_baseVertices;
    private Vector3[] m_vertices;
    private Color[] m_colors;
    private Mesh m_mesh;

    private void Start() {
        // Reading .mesh gives this renderer its own mesh instance, so writing vertices leaves the
        // shared asset unchanged.
        m_mesh = GetComponent<MeshFilter>().mesh;
        m_baseVertices = m_mesh.vertices;
        m_vertices = m_mesh.vertices;
        // Update indexes colors by vertex index, so the mesh needs one color per vertex.
        m_colors = m_mesh.colors;
    }

    /// <summary>
    /// The period is in the same units as value; for example, a period of 2 gives one full cycle as
    /// value goes from 0 to 2.
    /// </summary>
    private float Sine( float value, float period ) {
        float result = Mathf.Sin( value * ( 2 * Mathf.PI / period ) );
        return result;
    }

    private float Cosine( float value, float period ) {
        float result = Mathf.Cos( value * ( 2 * Mathf.PI / period ) );
        return result;
    }

    private Vector3 Divide( Vector3 a, Vector3 b ) {
        Vector3 result = new Vector3( a.x / b.x, a.y / b.y, a.z / b.z );
        return result;
    }

    private Vector3 Multiply( Vector3 a, Vector3 b ) {
        Vector3 result = new Vector3( a.x * b.x, a.y * b.y, a.z * b.z );
        return result;
    }

    private Vector3 Subtract( float value, Color color ) {
        Vector3 result = new Vector3( value - color.r, value - color.g, value - color.b );
        return result;
    }

    public Vector3 _WindDirection = new Vector3( 1, 0, 0 );
    public Vector3 _WindFrequency = new Vector3( 1, 1, 1 );
    public Vector3 _ShakeAmplitude = new Vector3( 1, 1, 1 );
    public float _WindSpeed = 5f;

    private Vector3 ApplyWind( Vector3 vertex, Color color ) {
        // Dividing position by _WindFrequency sets how fast the phase varies across the mesh; a
        // larger component gives a longer wave along that axis.
        Vector3 phase = Divide( vertex, _WindFrequency );
        // Adding time along _WindDirection makes the waves travel, faster for a larger _WindSpeed.
        phase += _WindDirection * Time.time * _WindSpeed;

        // The periods run slow, medium and fast, and each term is in -1..1, so the summed offset
        // stays within -3..3 per axis before scaling.
        Vector3 slowWave = new Vector3( Cosine( phase.x, 17.64f ), Sine( phase.y, 8.76f ), Cosine( phase.z, 16.5f ) );
        Vector3 mediumWave = new Vector3( Cosine( phase.x, 5.88f ), Sine( phase.y, 2.92f ), Cosine( phase.z, 5.52f ) );
        Vector3 fastWave = new Vector3( Sine( phase.x, 1.00f ), Cosine( phase.y, 1f ), Sine( phase.z, 1.0f ) );
        Vector3 offset = slowWave + mediumWave + fastWave;

        offset = Multiply( offset, _ShakeAmplitude );

        // The weight is 1 minus each color channel: a white vertex stays put, and r = 0.25 keeps
        // 75% of the x sway.
        Vector3 weight = Subtract( 1, color );
        offset = Multiply( offset, weight );

        phase = vertex + offset;
        return phase;
    }

    private void Update() {
        for ( int i = 0; i < ( m_vertices.Length ); i++ ) {
            m_vertices[i] = ApplyWind( m_baseVertices[i], m_colors[i] );
        }

        m_mesh.vertices = m_vertices;
        // Bounds are recomputed because the moved vertices can leave the old box.
        m_mesh.RecalculateBounds();
    }
}
