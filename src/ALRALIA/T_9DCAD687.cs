using UnityEngine;

namespace ALRALIA
{
	/// <summary>
	/// One bone's pose in a frame (local position and rotation), and the frame operations the
	/// speech blender uses on arrays of them, one entry a bone.
	/// </summary>
	public class T_9DCAD687
	{
		public string boneName;
		private Vector3 m_position;
		private Quaternion m_rotation = Quaternion.identity;

		public Vector3 GetPosition() { return m_position; }
		public Quaternion GetRotation() { return m_rotation; }
		public void AddPosition(Vector3 delta) { m_position += delta; }
		public void AddRotation(Quaternion delta) { m_rotation = delta * m_rotation; }

		public static void CopyTo(T_9DCAD687[] from, T_9DCAD687[] to)
		{
			for (int i = 0; i < from.Length && i < to.Length; i++)
			{
				to[i].boneName = from[i].boneName;
				to[i].m_position = from[i].m_position;
				to[i].m_rotation = from[i].m_rotation;
			}
		}

		/// <summary>
		/// result = from blended toward to by weight, scaled per bone by the feather set's weight for
		/// that bone's end name.
		/// </summary>
		public static void BlendTo(T_9DCAD687[] from, T_9DCAD687[] to, T_9DCAD687[] result, T_8A94A29A featherSet, float weight)
		{
			for (int i = 0; i < from.Length && i < to.Length && i < result.Length; i++)
			{
				float w = weight * featherSet.GetBoneWeight(ALDELIX.T_2D750D33.GetBoneEndName(from[i].boneName ?? ""));
				result[i].boneName = from[i].boneName;
				result[i].m_position = Vector3.Lerp(from[i].m_position, to[i].m_position, w);
				result[i].m_rotation = Quaternion.Slerp(from[i].m_rotation, to[i].m_rotation, w);
			}
		}

		public static void ApplyToTransformArray(T_9DCAD687[] frame, Transform[] transforms)
		{
			for (int i = 0; i < frame.Length && i < transforms.Length; i++)
			{
				transforms[i].localPosition = frame[i].m_position;
				transforms[i].localRotation = frame[i].m_rotation;
			}
		}
	}
}
