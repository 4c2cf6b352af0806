/*
 * Binds a translate manipulator to the current look-at event of a T_FD77464D actor, which the
 * constructor stores and passes to BoundData and Bind. BindTranslateManipulator acts only when
 * that event exists and is selected. It then binds offset or eyesOffset, runs the base binding,
 * sets m_manipulatorJustBound and clears the selection held by T_EBF865AC.s_instance.
 */
using UnityEngine;
using _16E58E206;
using BRAROTOR;

namespace ALRALIA
{
#region COMPONENTS

	[T_135ABC48( typeof( T_FD77464D ) )]
	public class T_73B54575 : T_D5646611
	{
		public T_73B54575( T_FD77464D p_movie )
		{
			m_actor = p_movie;

			BoundData( p_movie );
			Bind( p_movie );
		}


		public T_FD77464D m_actor { get; set; }

		public bool m_manipulatorJustBound;
		
		public override void BindTranslateManipulator( T_145450CB manipulator, int index )
		{
			if( m_actor != null && m_actor.currentLookAtEvent != null )
            {
				if( m_actor.currentLookAtEvent.isSelected )
				{
					// offset is bound when offsetGizmo is set or neither gizmo is set; eyesOffset
					// only when eyeOffsetGizmo alone is set.
					if( m_actor.currentLookAtEvent.offsetGizmo || // Event.offset value is being adjusted
						(!m_actor.currentLookAtEvent.offsetGizmo && !m_actor.currentLookAtEvent.eyeOffsetGizmo) ) // Not adjusting either param but still selected
					{
						manipulator.BindToComponent( this, "currentLookAtEvent", "offset", index );
					}
					else if( m_actor.currentLookAtEvent.eyeOffsetGizmo )
						manipulator.BindToComponent( this, "currentLookAtEvent", "eyesOffset", index );

					base.BindTranslateManipulator( manipulator, index );
					m_manipulatorJustBound = true;
					if( T_EBF865AC.s_instance.m_selectedObject != null )
					{
						T_EBF865AC.s_instance.m_selectedObject.Unselected();
						T_EBF865AC.s_instance.m_selectedObject = null;
					}
				}
			}
		}

		public void SavePosition( Vector3 position )
		{
			m_savedPosition = position;
			m_positionSaved = true;
		}

		Vector3 m_savedPosition = Vector3.zero;
		bool m_positionSaved;
	}

#endregion
}
