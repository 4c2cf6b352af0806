/// <summary>
/// A timeline: the clock that a sequence's events are played against.
/// </summary>
public class T_156BDACC
{
}
