using System.Collections.Generic;
using UnityEngine;
using ALRALIA;
using BRAROTOR;

namespace ALRALIA
{
	/// <summary>
	/// Bone weight modifier animation.
	/// </summary>
	public class T_2EC06D7A : T_78CE2E9C
	{
		public T_2EC06D7A()
		{
		}
		
		/// <summary>
		/// The name of the bone.
		/// </summary>
		/// <value>The name of the bone.</value>
		public string boneName { get; set; }
		
		/// <summary>
		/// The weight of the bone, 0-1 with 1 being full additive.
		/// </summary>
		public float boneWeight { get; set; }
		
		[T_F7663028]
		public T_8A94A29A Parent { get; set; }

		public List<T_2EC06D7A> Children { get; set;}
		/// <summary>
		/// Linear search by exact boneName. Returns the first match, or null when none matches.
		/// </summary>
		public T_2EC06D7A GetChildWeight(string serializedName) {
			foreach (T_2EC06D7A c in Children) {
				if (c.boneName == serializedName)
					return c;
			}
			
			return null;
		}
	}
}
