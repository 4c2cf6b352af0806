namespace Sequencer
{
    /// <summary>
    /// The scene object a rendered view track keys: the track looks its keyed properties up on this object's type.
    /// </summary>
    public class RenderedViewController : BRAROTOR.T_4B84CB26
    {
    }
}
