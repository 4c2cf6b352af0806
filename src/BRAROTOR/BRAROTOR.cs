/*
 * Interfaces for timed animation events and for targets that play named animations on numbered
 * layers with blend times, plus enums for property value types and set phases.
 */
using System;

namespace BRAROTOR
{
	public interface IAnimationEvent
	{
		string GetName();

		float GetTime();

		int GetLayer();

		bool IsLooping();

		float GetDuration();

		bool Update(float time);

		bool IsFinished();
	}

	public interface IAnimationTarget
	{
		void PlayAnimation(string name, float startTime, float blendTime, int layer, bool loop = false);

		void UpdateAnimation(float time);

		string GetTargetName();
	}

	public enum PropertyType
	{
		Single,
		Vector2,
		Vector3,
		Vector4,
		Color,
		Int,
		Bool
	}

	public enum SetPhase
	{
		kSet,
		kStart,
		kContinue,
		kCommit
	}
}
