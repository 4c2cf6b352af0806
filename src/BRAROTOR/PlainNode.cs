/*
 * Concrete node subclass adding nothing beyond a parameterless constructor.
 */
namespace BRAROTOR {
    public class PlainNode : T_7EEB648C {
        public PlainNode () {
        }
    }
}
