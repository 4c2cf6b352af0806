/*
 * Draws debug shapes in the Unity scene through Debug.DrawRay and Debug.DrawLine: axis markers for
 * a transform or a point, arrows with a small head, and wireframe boxes whose edges are such
 * arrows. DrawBBox and the direction overload both end in the start/end arrow method.
 */
using System;
using UnityEngine;

public class DebugDraw
{
	public static void DrawTransform(Transform transform)
	{
		// Unit-length rays along the transform's own axes, green for up, red for right and blue
		// for forward; with no duration they last one frame.
		Debug.DrawRay(transform.position, transform.up, Color.green);
		Debug.DrawRay(transform.position, transform.right, Color.red);
		Debug.DrawRay(transform.position, transform.forward, Color.blue);
	}
	public static void DrawPosition(Vector3 position)
	{
		// Uses the same colours as DrawTransform but along world axes, so no rotation is applied.
		Debug.DrawRay(position, Vector3.up, Color.green);
		Debug.DrawRay(position, Vector3.right, Color.red);
		Debug.DrawRay(position, Vector3.forward, Color.blue);
	}
	public static void DrawDebugVector(Vector3 start, Vector3 end, Color color, float duration)
	{
		Vector3 direction = end - start;
		float magnitude = direction.magnitude;
		// Equal start and end give a zero direction, so the shaft and head collapse to a point.
		direction.Normalize();
		Vector3 headLeft;
		Vector3 headRight;
		// The head's side vector comes from a cross product, which would be short or zero for a
		// shaft near vertical, so within 60 degrees of up or down forward is used instead.
		if (Mathf.Abs(Vector3.Dot(direction, Vector3.up)) > 0.5f)
		{
			headLeft = Vector3.Cross(direction, Vector3.forward) * 0.1f;
			headRight = -headLeft;
		}
		else
		{
			headLeft = Vector3.Cross(direction, Vector3.up) * 0.1f;
			headRight = -headLeft;
		}
		// Head lines are a fixed 0.1 units back and sideways, whatever the length. Start (0,0,0)
		// and end (2,0,0) give side (0,0,0.1), so the head tips are at (1.9,0,0.1) and
		// (1.9,0,-0.1).
		headLeft -= direction * 0.1f;
		headRight -= direction * 0.1f;
		Debug.DrawRay(start, direction * magnitude, color, duration);
		Debug.DrawLine(end, end + headLeft, color, duration);
		Debug.DrawLine(end, end + headRight, color, duration);
	}
	public static void DrawDebugVector(Vector3 start, Vector3 direction, float length, Color color, float duration)
	{
		// direction need not be unit length because it is scaled by length, so (0,2,0) with length
		// 3 ends 6 units up.
		Vector3 effectiveEnd = start + direction * length;
		DebugDraw.DrawDebugVector(start, effectiveEnd, color, duration);
	}
	public static void DrawBBox(Bounds bounds, Color color, float duration)
	{
		// Each corner is the centre plus or minus half the size on each axis; back is the low-z
		// face and front the high-z face.
		Vector3 backBottomLeft = bounds.center;
		backBottomLeft.x -= bounds.size.x / 2f;
		backBottomLeft.y -= bounds.size.y / 2f;
		backBottomLeft.z -= bounds.size.z / 2f;
		Vector3 backBottomRight = bounds.center;
		backBottomRight.x += bounds.size.x / 2f;
		backBottomRight.y -= bounds.size.y / 2f;
		backBottomRight.z -= bounds.size.z / 2f;
		Vector3 backTopRight = bounds.center;
		backTopRight.x += bounds.size.x / 2f;
		backTopRight.y += bounds.size.y / 2f;
		backTopRight.z -= bounds.size.z / 2f;
		Vector3 backTopLeft = bounds.center;
		backTopLeft.x -= bounds.size.x / 2f;
		backTopLeft.y += bounds.size.y / 2f;
		backTopLeft.z -= bounds.size.z / 2f;
		Vector3 frontBottomLeft = bounds.center;
		frontBottomLeft.x -= bounds.size.x / 2f;
		frontBottomLeft.y -= bounds.size.y / 2f;
		frontBottomLeft.z += bounds.size.z / 2f;
		Vector3 frontBottomRight = bounds.center;
		frontBottomRight.x += bounds.size.x / 2f;
		frontBottomRight.y -= bounds.size.y / 2f;
		frontBottomRight.z += bounds.size.z / 2f;
		Vector3 frontTopRight = bounds.center;
		frontTopRight.x += bounds.size.x / 2f;
		frontTopRight.y += bounds.size.y / 2f;
		frontTopRight.z += bounds.size.z / 2f;
		Vector3 frontTopLeft = bounds.center;
		frontTopLeft.x -= bounds.size.x / 2f;
		frontTopLeft.y += bounds.size.y / 2f;
		frontTopLeft.z += bounds.size.z / 2f;
		// Twelve edges: the back face loop, the front face loop, then four back-to-front edges,
		// each with an arrowhead at its second corner.
		DebugDraw.DrawDebugVector(backBottomLeft, backBottomRight, color, duration);
		DebugDraw.DrawDebugVector(backBottomRight, backTopRight, color, duration);
		DebugDraw.DrawDebugVector(backTopRight, backTopLeft, color, duration);
		DebugDraw.DrawDebugVector(backTopLeft, backBottomLeft, color, duration);
		DebugDraw.DrawDebugVector(frontBottomLeft, frontBottomRight, color, duration);
		DebugDraw.DrawDebugVector(frontBottomRight, frontTopRight, color, duration);
		DebugDraw.DrawDebugVector(frontTopRight, frontTopLeft, color, duration);
		DebugDraw.DrawDebugVector(frontTopLeft, frontBottomLeft, color, duration);
		DebugDraw.DrawDebugVector(backBottomLeft, frontBottomLeft, color, duration);
		DebugDraw.DrawDebugVector(backTopLeft, frontTopLeft, color, duration);
		DebugDraw.DrawDebugVector(backBottomRight, frontBottomRight, color, duration);
		DebugDraw.DrawDebugVector(backTopRight, frontTopRight, color, duration);
	}
}
