/*
 * A debug overlay that draws a line from each eye of the bound Actor to its look-at target at the
 * timeline's current time. The overlay registers with DebugObjects on Awake.
 */
using ALRALIA10_Gizmos;
using UnityEngine;

public class DebugObjectGazeGizmo : DebugObject
{
	private Color lookAtColor = new Color(1.0f, 1.0f, 0.0f, 0.5f);

	public DebugObjectGazeGizmo()
	{
	}

	public override void Awake()
	{
		base.Awake();
		DebugObjects.Singleton.RegisterDebugObject(this);
    }

    private void OnDestroy()
    {
        DebugObjects.Singleton.RegisterDebugObject(this);
    }

	public override void GlRender()
    {
		// Draws nothing when there is no bound editor, when its gizmo is hidden, or when the main
		// camera culls the EditorGizmo layer.
		if (boundSceneObject == null || !boundSceneObject.GizmoVisible || !ObjectUtils.IsLayerSet(Camera.main.cullingMask, "EditorGizmo"))
		{
			return;
		}

		Actor actor = boundSceneObject.boundSceneObject as Actor;
		// The bound scene object is required to be an Actor.
		AssertUtils.Assert(actor);

	    LookAtTimeLineEvent	LookAtEvent = actor.GetLookAtEventAtTime(TimelineManager.GetTimeline().CurrentTime) as LookAtTimeLineEvent;

		// Lines appear only while an enabled look-at event with an active target covers the
		// current time.
		if (LookAtEvent == null ||
		    LookAtEvent.target == null ||
		    !LookAtEvent.target.active ||
		    !LookAtEvent.enabled)
		{
			return;
		}

		bool targetIsTrackable;

		// Get the point the LookAt based on.
		Vector3 targetPosition = actor.GetLookAtTargetPositionAtTime(TimelineManager.GetTimeline().CurrentTime, out targetIsTrackable, true);

		// Get the positions of the eyes about 'targetPosition'.
		System.Collections.Generic.List<Vector3> eyePositions = actor.GetEyePositions(TimelineManager.GetTimeline().CurrentTime);

		// One half-transparent yellow line is drawn per eye position, each to the same target
		// point.
		foreach (var item in eyePositions)
		{
			DebugRender.DrawLine(item, targetPosition, lookAtColor);
		}
	}
}
