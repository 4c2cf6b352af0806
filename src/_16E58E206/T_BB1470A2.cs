using UnityEngine;
using ALRALIA;
using ALDELIX;
using BRAROTOR;

namespace _16E58E206
{
	/// <summary>
	/// Instead of creating a new behavior and binding it to the event
	/// a current behavior is used. This is so you can author the behavior
	/// externally from the cinema.xml file if you want to re-use it.
	/// </summary>
	public class T_BB1470A2 : T_5CE5BCCD
	{
		[T_F7663028]
		public T_DFD666E2 behavior { get; set; }

		public bool noBlendPlayNow { get; set; }

		public bool setAsDefaultIdle { get; set; }

		public bool doBlendOutNow { get; set; }

		/// <summary>
		/// With setAsDefaultIdle on a character the behavior becomes the idle one, and it only
		/// plays now if blend-out or instant play is requested.
		/// </summary>
		public override void Started()
		{
			base.Started();

			var animatable = owner as T_4B84CB26;

			if( animatable != null )
			{
				if( setAsDefaultIdle == true &&
					owner is T_FD77464D )
				{
					var character = owner as T_FD77464D;
					character.idleBehaviorComponent = behavior;

					if( doBlendOutNow == false &&
						noBlendPlayNow == false )
					{
						return;
					}
				}

				var stopped = mode as T_58A5E6E2;
				var blendTime = 0f;

				// Under this mode the blend time stretches from the event start to the sequence
				// end, unless instant play is set.
				if( stopped != null &&
					noBlendPlayNow == false )
				{
					blendTime = stopped.sequenceEndTime - activeStartTime;
				}

				animatable.AttemptChangeToBehavior( behavior, blendTime, noBlendPlayNow );
			}
		}

		/// <summary>
		/// Sets up the referenced behavior on an actor owner when both are present.
		/// </summary>
		protected override void SetupBehaviorComponents()
		{
            T_4B84CB26 actor = owner as T_4B84CB26;

			if( actor != null &&
				behavior != null )
			{
				actor.SetupActorBehaviorComponent( behavior, true );
			}
		}
	}
}
