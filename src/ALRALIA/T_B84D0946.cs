/*
 * Switches an owner of type T_FD77464D to another animation set when the event starts. It passes
 * the attach object and a socket found by name beneath the instance's "Reference" child. Any other
 * owner type logs an error.
 */
using GALROLIA3;
using ALDELIX;

using UnityEngine;

using _16E58E206;
using BRAROTOR;

namespace ALRALIA
{
	public class T_B84D0946 : T_5CE5BCCD
	{
		[T_F7663028]
		public T_59B7B63D charAnimSet { get; set; }

		[T_F7663028]
		public T_E1C2C083 attachObject { get; set; }

		public string attachSocket { get; set; }

		public override void Started()
		{
			base.Started();

			if( owner is T_FD77464D )
			{
				var obj = owner as T_FD77464D;

				// An owner without m_controller is skipped silently, unlike an owner of the wrong
				// type.
				if( obj != null && obj.m_controller != null )
				{
					var socket = T_FD77464D.FindDeepChild( obj.Instance.transform.FindChild( "Reference" ), attachSocket );
					obj.m_controller.ChangeAnimSet( charAnimSet, attachObject, socket );
				}
			}
			else
			{
				T_EF48DC26.ErrorMsg( "CharAnimSetEvent.Started(): AnimSets not supported for " + owner.nodeName );
			}
		}
	}
}
