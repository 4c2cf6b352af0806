// Stand-in for UnityEngine.CharacterController: the capsule collider that moves a character. Callers only
// look it up on an object, so it holds no state of its own.
namespace UnityEngine
{
    public class CharacterController : Collider
    {
    }
}
