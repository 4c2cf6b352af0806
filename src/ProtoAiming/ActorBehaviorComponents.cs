/*
 * Network event types that carry an ActorBehaviorComponent and a target actor as net fields; the
 * added, activated and deactivated subclasses add no fields.
 */
using UnityEngine;
using OSuite;

namespace ProtoAiming
{
    public class BehaviorUpdatedEvent : OSuite.NetEvent_Base
    {
        [NetField]
        public ActorBehaviorComponent behavior { get; set; }

        [NetField]
        public OSuite.Common.NetSerialActor target { get; set; }

    }

    public class NetEvent_BehaviortAdded : BehaviorUpdatedEvent
    {
    }

    public class NetEvent_BehaviortActivated : BehaviorUpdatedEvent
    {
    }

    public class NetEvent_BehaviortDeactivated : BehaviorUpdatedEvent
    {
    }
}
