/*
 * A gizmo component that holds line renderers for the left-eye, right-eye and head look-at lines,
 * target marker objects and an upward head offset; its OnEnable does nothing.
 */
using ALRALIA10_Gizmos;
using UnityEngine;

public class GazeGizmo : GizmoClassBase
{
	public LineRenderer m_lookAtLeftEyeLineRenderer;
	
	public LineRenderer m_lookAtRightEyeLineRenderer;

	public LineRenderer m_lookAtHeadLineRenderer;

	public GameObject m_targetObjectPoint;
	
	public GameObject m_targetObjectOffsetPoint;

	public GameObject m_targetEyeObjectPoint;

	private Actor					m_boundActor;
	private WorldPropertySubsystem	m_worldPropertySubsystem;

    public float m_headOffsetUp;

	private void OnEnable()
	{
    }
}
