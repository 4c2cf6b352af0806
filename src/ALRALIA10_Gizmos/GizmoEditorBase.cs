/*
 * Base editor for bound data objects. The two static switches are read by subclasses, and gizmo
 * creation stays off while UseGizmos is false. Attribute writes go to the bound object m_boundObj.
 * The name properties return null by default, and SceneObjectBaseEditor.ReloadEditorGizmo treats a
 * null or empty gizmo name as "no gizmo".
 */
namespace ALRALIA10_Gizmos
{
	public class GizmoEditorBase : PropertyGridObject
	{
		public static bool UseDebugObjects;

		public static bool UseGizmos = false;

		protected virtual string GizmoGameObjectName { get { return null; } }
		protected virtual string DebugGameObjectName { get { return null; } }

		/// <summary>
		/// A null compoundName selects the plain three-argument overload; any other value,
		/// including an empty string, selects the compound overload.
		/// </summary>
		public virtual void SetAttribute(string memberName, string compoundName, object value, int index)
		{
			if (compoundName != null)
				m_boundObj.SetAttribute(memberName, compoundName, value, index);
			else
				m_boundObj.SetAttribute(memberName, value, index);
		}

		/// <summary>
		/// Does nothing by default; Path3DGizmo overrides it with another empty body.
		/// </summary>
		public virtual void CommitChangeAttribute(AttributeUndoStack event_)  { }
	}
}
