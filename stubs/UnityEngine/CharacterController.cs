// Stand-in for UnityEngine.CharacterController: the capsule collider that moves a character. Nothing
// collides here, so Move carries the object by the whole motion.
namespace UnityEngine
{
    public class CharacterController : Collider
    {
        public void Move(Vector3 motion)
        {
            transform.position += motion;
        }
    }
}
