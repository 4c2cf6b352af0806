namespace ALRALIA
{
	/// <summary>
	/// Property editor that the editing handles (T_5574121B) write through: it sets an attribute, or a
	/// member of an attribute, of the bound data object.
	/// </summary>
	public class T_FF17406A : BRAROTOR.InstancePropertyEditor
	{
		/// <summary>Name of the gizmo prefab the editor shows; none by default.</summary>
		protected virtual string _132D508DF { get { return null; } }

		public virtual void SetAttribute(string memberName, string compoundName, object value, int index)
		{
			// A null compound name picks the plain member overload.
			if (compoundName != null)
				m_boundObj.SetAttribute(memberName, compoundName, value, index);
			else
				m_boundObj.SetAttribute(memberName, value, index);
		}

		/// <summary>Ends a handle's edit; the values it set already stand, so the base keeps nothing more.</summary>
		public virtual void CommitChangeAttribute(T_5574121B handle)
		{
		}
	}
}
