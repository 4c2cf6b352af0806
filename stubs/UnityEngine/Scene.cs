// Stand-in for the engine's scene: the list of live GameObjects, cloning (Instantiate) and destroying.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    internal static class Scene
    {
        private static readonly List<GameObject> s_objects = new List<GameObject>();
        internal static bool s_buildingAsset;
        internal static bool s_suspendMessages;

        public static void Register(GameObject go) { s_objects.Add(go); }
        public static IEnumerable<GameObject> All() => s_objects.Where(g => !g.m_destroyed).ToArray();
        public static IEnumerable<GameObject> Roots() => All().Where(g => g.transform.m_parent == null);
        public static int RootIndex(GameObject go) => Roots().ToList().IndexOf(go);

        public static IEnumerable<Object> FindObjects(Type type, bool includeInactive)
        {
            foreach (GameObject go in All())
            {
                if (!includeInactive && !go.activeInHierarchy) continue;
                if (type.IsInstanceOfType(go)) yield return go;
                foreach (Component c in go.m_components.ToArray())
                    if (type.IsInstanceOfType(c) && Object.Alive(c) && (includeInactive || !(c is Behaviour b) || b.enabled))
                        yield return c;
            }
        }

        public static Transform TransformOf(Object o) => o is GameObject g ? g.transform : o is Component c ? c.transform : null;

        /// <summary>Destroys every object but those kept by DontDestroyOnLoad (a scene load), or all of them.</summary>
        public static void Clear(bool keepDontDestroy)
        {
            GameObject[] roots = Roots().Where(r => !keepDontDestroy || !r.m_dontDestroyOnLoad).ToArray();
            // As the engine unloads a scene: every object is disabled before any is destroyed.
            foreach (GameObject root in roots)
                if (root.activeInHierarchy) Messages.ActiveChanged(root, false);
            foreach (GameObject root in roots) DestroyNow(root);
            if (!keepDontDestroy) s_objects.Clear();
        }

        public static void DestroyNow(Object obj)
        {
            if (!Object.Alive(obj)) return;
            if (obj is GameObject go)
            {
                if (go.activeInHierarchy) Messages.ActiveChanged(go, false);
                DestroyTree(go);
                go.transform.m_parent?.m_children.Remove(go.transform);
                go.transform.m_parent = null;
            }
            else if (obj is Component c)
            {
                if (c is Transform t) { DestroyNow(t.gameObject); return; }
                if (c is Behaviour b && b.m_onEnableCalled) { b.m_onEnableCalled = false; Messages.Send(b, "OnDisable"); }
                if (c is MonoBehaviour mb) { Engine.StopCoroutines(mb, r => true); Engine.CancelInvoke(mb, null); }
                if (!(c is Behaviour bb) || bb.m_awoken) Messages.Send(c, "OnDestroy");
                c.m_destroyed = true;
                c.m_gameObject?.m_components.Remove(c);
            }
            else
            {
                Messages.Send(obj, "OnDestroy");
                obj.m_destroyed = true;
            }
        }

        private static void DestroyTree(GameObject go)
        {
            foreach (Transform child in go.transform.m_children.ToArray()) DestroyTree(child.gameObject);
            foreach (Component c in go.m_components.ToArray())
            {
                if (c is MonoBehaviour mb) { Engine.StopCoroutines(mb, r => true); Engine.CancelInvoke(mb, null); }
                if (c is Behaviour b && b.m_awoken) Messages.Send(c, "OnDestroy");
                c.m_destroyed = true;
            }
            go.m_destroyed = true;
            s_objects.Remove(go);
        }

        /// <summary>Instantiate: a GameObject is cloned with its children and components; references inside the tree point to the clones.</summary>
        public static Object Clone(Object original, Transform parent, bool worldPositionStays)
        {
            if (!Object.Alive(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject sourceGo = original as GameObject ?? (original as Component)?.gameObject;
            if (sourceGo == null)
            {
                Object copy = (Object)CloneValue(original, null, 0, true);
                copy.name = original.name + "(Clone)";
                return copy;
            }
            var map = new Dictionary<Object, Object>();
            bool wasAsset = s_buildingAsset, wasSuspended = s_suspendMessages;
            s_buildingAsset = false;
            s_suspendMessages = true;
            GameObject clone;
            try
            {
                clone = CloneTree(sourceGo, map);
                foreach (var pair in map)
                    if (pair.Key is Component src && !(src is Transform)) CopyFields(src, (Component)pair.Value, map);
                clone.name = sourceGo.name + "(Clone)";
                if (parent != null) clone.transform.SetParent(parent, worldPositionStays);
            }
            finally
            {
                s_buildingAsset = wasAsset;
                s_suspendMessages = wasSuspended;
            }
            if (clone.activeInHierarchy) Messages.ActiveChanged(clone, true);
            return original is GameObject ? clone : map[original];
        }

        private static GameObject CloneTree(GameObject src, Dictionary<Object, Object> map)
        {
            var go = new GameObject(src.name) { tag = src.tag, layer = src.layer };
            go.m_activeSelf = src.m_activeSelf;
            map[src] = go;
            map[src.transform] = go.transform;
            go.transform.localPosition = src.transform.localPosition;
            go.transform.localRotation = src.transform.localRotation;
            go.transform.localScale = src.transform.localScale;
            foreach (Component c in src.m_components)
            {
                if (c is Transform || !Object.Alive(c)) continue;
                var copy = (Component)Activator.CreateInstance(c.GetType(), true);
                if (c is Behaviour b) ((Behaviour)copy).m_enabled = b.m_enabled;
                go.AddInternal(copy);
                map[c] = copy;
            }
            foreach (Transform child in src.transform.m_children)
            {
                GameObject childClone = CloneTree(child.gameObject, map);
                childClone.transform.m_parent = go.transform;
                go.transform.m_children.Add(childClone.transform);
            }
            return go;
        }

        /// <summary>The fields Unity serializes: public ones and [SerializeField] ones, not [NonSerialized], static, const or readonly.</summary>
        internal static IEnumerable<FieldInfo> SerializedFields(Type type)
        {
            for (Type t = type; t != null && t != typeof(object) && t != typeof(Object) && t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!f.IsInitOnly && !f.IsNotSerialized && (f.IsPublic || f.IsDefined(typeof(SerializeField), true)) && !typeof(Delegate).IsAssignableFrom(f.FieldType))
                        yield return f;
        }

        private static void CopyFields(object src, object dst, Dictionary<Object, Object> map)
        {
            foreach (FieldInfo f in SerializedFields(src.GetType()))
                f.SetValue(dst, CloneValue(f.GetValue(src), map, 0, false));
        }

        private static object CloneValue(object value, Dictionary<Object, Object> map, int depth, bool top)
        {
            if (value == null) return null;
            if (value is Object o && !top) return map != null && map.TryGetValue(o, out Object mapped) ? mapped : o;
            Type type = value.GetType();
            if (type.IsPrimitive || type.IsEnum || value is string || type.IsValueType || depth > 8) return value;
            if (value is Array array)
            {
                var copy = Array.CreateInstance(type.GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++) copy.SetValue(CloneValue(array.GetValue(i), map, depth + 1, false), i);
                return copy;
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                var list = (IList)Activator.CreateInstance(type);
                foreach (object item in (IList)value) list.Add(CloneValue(item, map, depth + 1, false));
                return list;
            }
            // An object of a class not marked serializable is shared with the source as it is;
            // Unity does not copy such a field, so in Unity the clone keeps what its constructor
            // gave it.
            if (!top && !type.IsSerializable) return value;
            object result = type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
                ? Activator.CreateInstance(type, true)
                : System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(type);
            if (top)
            {
                // Every instance field of the original, private ones too, is copied shallowly, so
                // the copy shares lists and objects with it, and readonly fields keep what the
                // constructor set; Unity copies the serialized data, deeply.
                for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (f.Name != "m_destroyed" && f.Name != "m_destroyPending" && !f.IsInitOnly) f.SetValue(result, f.GetValue(value));
                return result;
            }
            foreach (FieldInfo f in SerializedFields(type)) f.SetValue(result, CloneValue(f.GetValue(value), map, depth + 1, false));
            return result;
        }
    }
}
