/*
 * Ties a GameObject to a SceneObject and an optional sub-object index, and finds this pointer for
 * a collider on its own GameObject or on a parent.
 */
using UnityEngine;

namespace RotaryHeart.Lib
{
	public class ObjectPointer : MonoBehaviour
	{
		public SceneObject SceneObject { get; set; }

		/// <summary>
		/// -1 means no sub-object index has been set.
		/// </summary>
		private int _SubObjectIndex = -1;
		public int SubObjectIndex { get { return _SubObjectIndex; } set { _SubObjectIndex = value; } }

		public static ObjectPointer GetSceneObjectPointerForCollider(Collider collider)
		{
			if (collider == null) return null;

			ObjectPointer obj = collider.gameObject.GetComponent<ObjectPointer>();
			if (obj != null) return obj;

			obj = collider.gameObject.GetComponentInParent<ObjectPointer>();
			// The result is null when neither the collider's object nor its parents has a pointer.
			return obj;
		}
	}
}
