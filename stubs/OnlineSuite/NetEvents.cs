// Stand-in for the online suite SDK's networked events (namespace OSuite): the event base, the attribute marking
// a field sent with an event, and the serial forms of an actor and an object. The game sends none of them, so
// they hold nothing.
namespace OSuite
{
    public class NetEvent_Base
    {
    }

    [System.AttributeUsage(System.AttributeTargets.Property | System.AttributeTargets.Field)]
    public class NetFieldAttribute : System.Attribute
    {
    }
}

namespace OSuite.Common
{
    public class NetSerialObject
    {
    }

    public class NetSerialActor
    {
    }
}
