using System.Collections.Generic;
using UnityEngine;
using BRAROTOR;
using ALDELIX;

namespace ALRALIA
{
	/// <summary>
	/// A Feather Set is a collection of animations which are layered on top of an existing entity's current animation state.
	/// </summary>
	public class T_8A94A29A : T_C03E2C0
	{
		// our lookup of bone names and weights for the speed of that lookup
		private Dictionary<string, T_2EC06D7A> m_boneWeightLookup = new Dictionary<string, T_2EC06D7A>();
		
		public T_8A94A29A()
		{
		}

		public List<T_2EC06D7A> boneWeights { get; set; }
		
		/// <summary>
		/// Rebuilt here and after load, so the lookup matches boneWeights however the set came to
		/// exist.
		/// </summary>
		public override void PostCreate()
		{
			base.PostCreate();
			
			// rebuild our dictionary
			RebuildBoneWeightLookup();
		}
		
		public override void PostLoad(Transform parent)
		{
			base.PostLoad(parent);
			
			// rebuild our dictionary
			RebuildBoneWeightLookup();
		}
		
		public override void PostLoadLate()
		{
			base.PostLoadLate();
			
			if (boneWeights != null) {
				for (int ii = 0; ii < boneWeights.Count; ++ii) {
					boneWeights[ii].m_owningProject = this.m_owningProject;
				}
			}
		}
		
		/// <summary>
		/// Keys on the end name from GetBoneEndName, not the full boneName. Two weights sharing an
		/// end name make Dictionary.Add throw.
		/// </summary>
		private void RebuildBoneWeightLookup()
		{
			m_boneWeightLookup.Clear();
			
			if (boneWeights != null) {
				foreach (T_2EC06D7A weight in boneWeights) {
					m_boneWeightLookup.Add(T_2D750D33.GetBoneEndName(weight.boneName), weight);
				}
			}
		}
		
		/// <summary>
		/// The caller must pass the end name used as the key. Unknown bones get 0, meaning nothing
		/// is layered on them.
		/// </summary>
		public float GetBoneWeight(string boneName)
		{
			if (m_boneWeightLookup.ContainsKey(boneName))
				return m_boneWeightLookup[boneName].boneWeight;
				
			return 0.0f;
		}
	}
}
