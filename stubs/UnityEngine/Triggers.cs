// Stand-in for the trigger part of Unity's physics: after FixedUpdate, every enabled trigger collider on an active
// object is tested against every other enabled collider by their world boxes (box, sphere and capsule colliders;
// rotation is not taken into account) where one of the two has a Rigidbody (on it or a parent), as Unity asks; a pair that starts to overlap sends OnTriggerEnter(other) to the scripts of
// both objects (then OnTriggerStay each frame it lasts), a pair that stops (or whose collider is switched off or gone) sends OnTriggerExit, as Unity does.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    internal static class Triggers
    {
        private static readonly HashSet<(Collider trigger, Collider other)> s_touching = new HashSet<(Collider, Collider)>();

        internal static void Forget() { s_touching.Clear(); }

        internal static void Step()
        {
            var colliders = Scene.All().Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<Collider>())
                .Where(c => c.enabled && Bounds(c).HasValue).ToList();
            var now = new HashSet<(Collider, Collider)>();
            foreach (Collider trigger in colliders.Where(c => c.isTrigger))
                foreach (Collider other in colliders)
                    if (other.gameObject != trigger.gameObject && !now.Contains((other, trigger)) && (HasBody(trigger) || HasBody(other)) && Bounds(trigger).Value.Intersects(Bounds(other).Value))
                        now.Add((trigger, other));
            foreach (var pair in s_touching.ToList())
                if (!now.Contains(pair))
                {
                    s_touching.Remove(pair);
                    Send(pair.trigger, pair.other, "OnTriggerExit");
                }
            foreach (var pair in now)
                Send(pair.Item1, pair.Item2, s_touching.Add(pair) ? "OnTriggerEnter" : "OnTriggerStay");
        }

        private static bool HasBody(Collider c) => c.GetComponentInParent<Rigidbody>() != null;

        private static void Send(Collider trigger, Collider other, string message)
        {
            if (Object.Alive(trigger) && Object.Alive(other))
            {
                foreach (MonoBehaviour b in trigger.gameObject.GetComponents<MonoBehaviour>().Where(b => b.isActiveAndEnabled)) Messages.Send(b, message, other);
                foreach (MonoBehaviour b in other.gameObject.GetComponents<MonoBehaviour>().Where(b => b.isActiveAndEnabled)) Messages.Send(b, message, trigger);
            }
        }

        private static Bounds? Bounds(Collider c)
        {
            Transform t = c.transform;
            Vector3 scale = t.lossyScale;
            switch (c)
            {
                case BoxCollider box:
                    return new Bounds(t.TransformPoint(box.center), Vector3.Scale(box.size, scale));
                case SphereCollider sphere:
                    return new Bounds(t.TransformPoint(sphere.center), Vector3.one * (2f * sphere.radius * Mathf.Max(scale.x, Mathf.Max(scale.y, scale.z))));
                case CapsuleCollider capsule:
                    Vector3 size = Vector3.one * (2f * capsule.radius);
                    size[capsule.direction] = Mathf.Max(capsule.height, 2f * capsule.radius);
                    return new Bounds(t.TransformPoint(capsule.center), Vector3.Scale(size, scale));
                default:
                    return null;
            }
        }
    }

    /// <summary>A physics body: here only what makes its colliders take part in trigger contacts.</summary>
    public class Rigidbody : Component
    {
        public bool isKinematic;
    }
}
