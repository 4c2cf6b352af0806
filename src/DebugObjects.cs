using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The registry of debug objects (gizmos that draw in GL after the scene): each registers itself on
/// waking, and RenderAll asks every registered one to draw.
/// </summary>
public class DebugObjects
{
	public static readonly DebugObjects Singleton = new DebugObjects();

	private readonly List<DebugObject> m_debugObjects = new List<DebugObject>();

	public void RegisterDebugObject(DebugObject debugObject)
	{
		if (!m_debugObjects.Contains(debugObject))
			m_debugObjects.Add(debugObject);
	}

	public void RenderAll()
	{
		DebugRender.Clear();
		m_debugObjects.RemoveAll(debugObject => debugObject == null);
		foreach (DebugObject debugObject in m_debugObjects)
			debugObject.GlRender();
	}
}

/// <summary>
/// The debug lines drawn this frame (start, end, colour), kept until the next render clears them.
/// </summary>
public static class DebugRender
{
	public struct Line
	{
		public Vector3 start;
		public Vector3 end;
		public Color color;
	}

	public static readonly List<Line> Lines = new List<Line>();

	public static void DrawLine(Vector3 start, Vector3 end, Color color)
	{
		Lines.Add(new Line { start = start, end = end, color = color });
	}

	public static void Clear()
	{
		Lines.Clear();
	}
}
