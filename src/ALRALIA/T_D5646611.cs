namespace ALRALIA
{
	/// <summary>
	/// Editor of a scene object (T_4B84CB26): keeps the bound scene object for the handles that move
	/// it; the editors of the object kinds bind the translate handle to their own members.
	/// </summary>
	public class T_D5646611 : T_FF17406A
	{
		private BRAROTOR.T_4B84CB26 m_boundSceneObject;

		/// <summary>The bound object as a scene object; null when another kind of object is bound.</summary>
		public BRAROTOR.T_4B84CB26 boundSceneObject
		{
			get { return m_boundSceneObject; }
		}

		public override void BoundData(BRAROTOR.EditableDataObject boundObject)
		{
			base.BoundData(boundObject);
			m_boundSceneObject = boundObject as BRAROTOR.T_4B84CB26;
		}

		/// <summary>The part of the object selected in the tool; -1 when none is.</summary>
		public int m_selectedComponentIndex = -1;

		/// <summary>Selects or deselects one part (by index) of the edited object.</summary>
		public virtual void Select(int index, bool value)
		{
			m_selectedComponentIndex = value ? index : -1;
		}

		/// <summary>Binds the translate handle to a member of the object; the base binds nothing.</summary>
		public virtual void BindTranslateManipulator(T_145450CB manipulator, int index)
		{
		}
	}
}
