/*
 * Two plain float structs mirror Unity's Vector3 and Quaternion component by component, and
 * implicit conversions in both directions let either form be assigned where the other is expected.
 * A small MonoBehaviour raises an event when Unity destroys it, so other code can react without
 * polling.
 */
using UnityEngine;

namespace TELLANIX
{
    // Helper for serializing vector3's
    [System.Serializable]
    public struct SerializableVector3
    {
        public float x;
        public float y;
        public float z;

        /// <summary>
        /// Parameters map in order to x, y and z.
        /// </summary>
        public SerializableVector3(float rX, float rY, float rZ)
        {
            x = rX;
            y = rY;
            z = rZ;
        }

        /// <summary>
        /// Formats as bracketed, comma-separated components, so (1, 2, 3) prints as "[1, 2, 3]".
        /// </summary>
        public override string ToString()
        {
            return string.Format("[{0}, {1}, {2}]", x, y, z);
        }

        public static implicit operator Vector3(SerializableVector3 rValue)
        {
            return new Vector3(rValue.x, rValue.y, rValue.z);
        }

        public static implicit operator SerializableVector3(Vector3 rValue)
        {
            return new SerializableVector3(rValue.x, rValue.y, rValue.z);
        }
    }

    // Helper for serializing quaternions
    [System.Serializable]
    public struct SerializableQuaternion
    {
        public float x;
        public float y;
        public float z;
        public float w;

        public SerializableQuaternion(float rX, float rY, float rZ, float rW)
        {
            x = rX;
            y = rY;
            z = rZ;
            w = rW;
        }

        public override string ToString()
        {
            return string.Format("[{0}, {1}, {2}, {3}]", x, y, z, w);
        }

        /// <summary>
        /// Components are copied straight across in x, y, z, w order; nothing is normalized, so a
        /// non-unit quaternion stays non-unit.
        /// </summary>
        public static implicit operator Quaternion(SerializableQuaternion rValue)
        {
            return new Quaternion(rValue.x, rValue.y, rValue.z, rValue.w);
        }

        public static implicit operator SerializableQuaternion(Quaternion rValue)
        {
            return new SerializableQuaternion(rValue.x, rValue.y, rValue.z, rValue.w);
        }
    }

    public class T_EEB0D03F : MonoBehaviour
    {
        /// <summary>
        /// Subscribers receive the component being destroyed, which lets one handler serve many
        /// instances.
        /// </summary>
        public event System.Action<T_EEB0D03F> OnDestroyedEvent;

        void OnDestroy()
        {
            // The null check skips the call when nobody has subscribed.
            if (OnDestroyedEvent != null)
                OnDestroyedEvent(this);
        }
    }
}
