/*
 * Scene object for a prop. After load, after creation and whenever "prop" changes, it passes the
 * prop to _19A3AB6E9, then makes the instance and all of its children clickable when a prop and
 * instance exist.
 */
using UnityEngine;

namespace ALRALIA
{
	public class T_77D91A7F : BRAROTOR.T_4B84CB26
	{
        [BRAROTOR.PropertyTagA] public T_28D7A275 prop { get; set; }
        public bool hideInFreeroam { get; set; }

		public override void PostLoadLate()
		{
			_19A3AB6E9(prop);
			base.PostLoadLate();
			UpdateInteractableHelper();
		}

		public override void PostCreate()
		{
			_19A3AB6E9(prop);
			base.PostCreate();
			UpdateInteractableHelper();
		}

		public override void PropertyChanged(string propertyName)
		{
			base.PropertyChanged(propertyName);
			if (propertyName == "prop")
			{
				_19A3AB6E9(prop);
                UpdateInteractableHelper();
			}
		}

		private void UpdateInteractableHelper()
		{
			if (prop != null && Instance != null)
			{
				AdditionalInteractiveAreaHelper(Instance);
			}
		}

		/// <summary>
		/// Recurses into every child transform. Each GameObject gets an ObjectPointer pointing back
		/// here and a MeshCollider using its MeshFilter's shared mesh, or the filter's mesh when
		/// that is null. Components already present are reused.
		/// </summary>
		private void AdditionalInteractiveAreaHelper(GameObject obj)
		{
			var area = obj.GetComponent<RotaryHeart.Lib.ObjectPointer>();
			if (area == null)
			{
				area = obj.AddComponent<RotaryHeart.Lib.ObjectPointer>();
			}
			area.SceneObject = this;
			var meshCollider = obj.GetComponent<MeshCollider>();
			if (meshCollider == null)
			{
				meshCollider = obj.AddComponent<MeshCollider>();
			}
			var meshFilter = obj.GetComponent<MeshFilter>();
			if (meshFilter == null)
			{
				meshFilter = obj.AddComponent<MeshFilter>();
			}
			if (meshCollider == null || meshFilter == null)
			{
				return;
			}
			meshCollider.sharedMesh = meshFilter.sharedMesh;
			if (meshCollider.sharedMesh == null)
			{
				meshCollider.sharedMesh = meshFilter.mesh;
			}
			foreach (Transform transform in obj.transform)
			{
				AdditionalInteractiveAreaHelper(transform.transform.gameObject);
			}
		}
	}
}
