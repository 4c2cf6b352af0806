/*
 * Provides angle arithmetic on a circle of configurable size (default 6.283, about two pi),
 * blending of quaternions, vectors and floats between at most two samples, and a doubly linked
 * list whose nodes can be handed in directly. The blend overloads follow one pattern. Each rejects
 * null or mismatched lists, returns a default for zero entries, treats one entry specially, throws
 * for more than two, and otherwise interpolates. LinkedNodeList keeps First, Last and Count in
 * step only through its Add methods, while LinkedNode's AddAfter and AddBefore relink two nodes
 * without touching any list.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class AngleUtilities
{
	/// <summary>
	/// Returns the signed step from from to to that spans at most half a circle, trying the direct
	/// difference first and then the difference shifted by one full circle. Example with the
	/// default circle: from 6 and to 0.5 give direct -5.5, which is too long. Wrapped is -11.783,
	/// below -6.283, so C# % (which keeps the sign) gives -5.5, and adding 6.283 gives 0.783, which
	/// is returned.
	/// </summary>
	public static float MinimumAngle(float from, float to, float fullCircle = 6.283f)
	{
		float direct = to - from;
		float wrapped = to - fullCircle - from;

		// Folds wrapped into (0, fullCircle] only when it lies more than a full circle below zero.
		if (wrapped < -fullCircle)
		{
			wrapped = wrapped % fullCircle + fullCircle;
		}

		// A tie at exactly half a circle goes to the direct difference, because this test uses <=
		// and the next one uses <.
		if (Mathf.Abs(direct) <= fullCircle / 2) return direct;
		if (Mathf.Abs(wrapped) < fullCircle / 2) return wrapped;

		// Inputs at opposite ends of the range denote the same direction, so the shortest step
		// between them is 0.
		if (to == 0 && from == fullCircle || 
		    to == fullCircle && from == 0)
		{
			return 0;
		}

		// Any other pair, such as inputs lying more than one circle apart, is logged and treated
		// as no rotation.
		CoreUtils.Logger.WarningMsg("MinimumAngle() Could not find adequate angle from: "
		                     + from + " to: " + to + ", possible angles found were: " + direct + " and " + wrapped +
		                     ". 0 will be returned for this calculation");
		return 0;
	}

	/// <summary>
	/// Maps an angle into [0, fullCircle], and a value exactly equal to fullCircle comes back
	/// unchanged rather than as 0. Example: -7 is below -6.283, so -7 % 6.283 gives -0.717, and
	/// adding 6.283 gives 5.566.
	/// </summary>
	public static float NormalizeAngle(float angle, float fullCircle = 6.283f)
	{
		if (angle > fullCircle) 
		{
			return angle % fullCircle;
		}

		if (angle < -fullCircle) 
		{
			return angle % fullCircle + fullCircle;
		}   

		// Angles between -fullCircle and 0 need only one circle added.
		if (angle < 0) 
		{
			return angle + fullCircle;
		}
		return angle;
	}
}

namespace Blending
{
	public class BlendUtilities
	{
		/// <summary>
		/// With two rotations, Quaternion.Slerp uses the first weight as the fraction, and Unity
		/// clamps it to [0, 1]. The second weight only has to be present to pass the count check.
		/// </summary>
		public static Quaternion Blend(List<Quaternion> positions, List<float> weights)
		{
			if (positions == null || weights == null)
			{
				throw new System.ArgumentNullException();
			}
			if (positions.Count != weights.Count)
			{
				throw new System.ArgumentException("positions and weights must have the same number of elements");
			}
			
			// Default value is identity
			if (positions.Count == 0)
			{
				return Quaternion.identity;
			}
			
			// Blend is simple assignment
			if (positions.Count == 1)
			{
				return positions[0];
			}
			
			// Perform spherical linear interpolation
			if (positions.Count > 2)
			{
				throw new System.NotImplementedException("blend for more than two Quaternions not yet implemented");
			}
			return Quaternion.Slerp(positions[0], positions[1], weights[0]);
		}
		
		/// <summary>
		/// With two entries the result moves from the first position toward the second by
		/// weights[1]. For example, (0,0,0) and (4,0,0) with weights [x, 0.25] give (1,0,0), and
		/// weights[0] is not read. A single entry is scaled by its weight rather than returned
		/// unchanged.
		/// </summary>
		public static Vector3 Blend(List<Vector3> positions, List<float> weights)
		{
			if (positions == null || weights == null)
			{
				throw new System.ArgumentNullException();
			}
			if (positions.Count != weights.Count)
			{
				throw new System.ArgumentException("positions and weights must have the same number of elements");
			}
			
			// Default value is zero
			if (positions.Count == 0)
			{
				return Vector3.zero;
			}
			
			// Blend is basic positional
			if (positions.Count == 1)
			{
				return positions[0] * weights[0];
			}
			
			// Interpolate from the first position towards the second
			if (positions.Count > 2)
			{
				throw new System.NotImplementedException("blend for more than two Vector3s not yet implemented");
			}
			Vector3 delta = positions[1] - positions[0];
			return positions[0] + delta * weights[1];
		}
		
		public static Vector3 Blend(Vector3 vector1, Vector3 vector2, float power)
		{
			// Unity's Lerp clamps power to [0, 1], so the result never lies beyond either
			// endpoint.
			return Vector3.Lerp(vector1, vector2, power);
		}
		
		/// <summary>
		/// Divides the first weight by the sum of both and moves from the first value toward the
		/// second by that fraction. Example: values 10 and 20 with weights 1 and 3 give a total of
		/// 4, a fraction of 0.25, and a result of 12.5.
		/// </summary>
		public static float Blend(List<float> positions, List<float> weights)
		{
			if (positions == null || weights == null)
			{
				throw new System.ArgumentNullException();
			}
			if (positions.Count != weights.Count)
			{
				throw new System.ArgumentException("positions and weights must have the same number of elements");
			}
			
			// Default value is 0
			if (positions.Count == 0)
			{
				return 0;
			}
			
			// Blend is simple weighting
			if (positions.Count == 1)
			{
				return positions[0] * weights[0];
			}
			
			// Perform blend relative positions
			if (positions.Count > 2)
			{
				throw new System.NotImplementedException("blend for more than two floats not yet implemented");
			}
			float totalWeight = 0;
			weights.ForEach((weight) =>
			                  {
				totalWeight += weight;
				                  });
			float inverseTotal = 1 / totalWeight;
			float normalizedWeight = inverseTotal * weights[0];
			
			float result = positions[0];
			float delta = positions[1] - positions[0];
			result += delta * normalizedWeight;
			return result;
		}
	}
}

/// <summary>
/// LinkedNodeList.
/// </summary>
public class LinkedNodeList<T>
{
	public LinkedNode<T> First;
	public LinkedNode<T> Last;
	/// <summary>
	/// Raised by one on each Add call and never lowered by this class.
	/// </summary>
	public int Count;

	public LinkedNodeList()
	{
		First = null;
		Last = null;
		Count = 0;
	}
	
	/// <summary>
	/// Adds the first.
	/// </summary>
	public void AddFirst(LinkedNode<T> node)
	{
		// In an empty list (First is null) the node becomes both first and last; otherwise the old
		// first node gets a back link to it.
		node.Next = First;
		
		if (First != null)
		{
			First.Previous = node;
		}
		else
		{
			Last = node;
		}
		
		First = node;
		Count++;
	}
	
	public void AddFirst(T value)
	{
		LinkedNode<T> node = new LinkedNode<T>(value);
		AddFirst(node);
	}
	
	public void AddLast(LinkedNode<T> node)
	{
		// Mirror of AddFirst: in an empty list the node also becomes First, otherwise the old last
		// node links forward to it.
		node.Previous = Last;
		
		if (Last != null)
		{
			Last.Next = node;
		}
		else
		{
			First = node;
		}
		
		Last = node;
		Count++;
	}
	
	public void AddLast(T value)
	{
		LinkedNode<T> node = new LinkedNode<T>(value);
		AddLast(node);
	}
}

/// <summary>
/// LinkedNode.
/// </summary>
public class LinkedNode<T>
{	
	public LinkedNode(T value)
	{
		Value = value;
	}
	
	public T Value { get; private set; }
	public LinkedNode<T> Next { get; set; }
	public LinkedNode<T> Previous { get; set; }
	
	/// <summary>
	/// Sets only the two links between this node and node; no LinkedNodeList's First, Last or Count
	/// is updated.
	/// </summary>
	public void AddAfter(LinkedNode<T> node)
	{
		Next = node;
		node.Previous = this;
	}
	
	/// <summary>
	/// Same as AddAfter in the other direction: node's Next points here and this node's Previous
	/// points to node.
	/// </summary>
	public void AddBefore(LinkedNode<T> node)
	{
		Previous = node;
		node.Next = this;
	}
}
