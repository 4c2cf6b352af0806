/*
 * Tweens a static pointer position linearly. Assigning Position restarts the tween from the
 * current position toward the new target. Update advances progress ten units per second, clamped
 * at 1, and marks the first-press reset flag that MouseInput consumes.
 */
using UnityEngine;

public class MousePointer
{
	private static Vector3 s_startPosition;

	private static Vector3 s_targetPosition;

	private static Vector3 s_offset;

	private static float s_progress = 0f;

	private static Vector3 s_currentPosition;

	public static bool s_firstPress;

	public static bool s_firstPressReset;

	public static Vector3 Position
	{
		get
		{
			return s_currentPosition;
		}
		set
		{
			s_startPosition = Position;
			if (s_firstPress)
			{
				s_firstPressReset = true;
				s_startPosition = Position;
			}
			s_targetPosition = value;
			s_offset = s_targetPosition - s_startPosition;
			s_progress = 0f;
		}
	}

	public static void Update(float deltaTime)
	{
		// At a deltaTime of 0.016, progress grows 0.16 per frame, so the target is reached and
		// clamped on the seventh frame.
		s_progress += deltaTime * 10f;
		if (s_progress > 1f)
		{
			s_progress = 1f;
		}
		s_currentPosition = s_startPosition + s_offset * s_progress;
	}
}
