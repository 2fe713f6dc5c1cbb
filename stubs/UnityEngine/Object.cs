// Stands in for Unity 4's UnityEngine.Object: names, "destroyed compares == null", Instantiate (deep copy), Destroy, Find.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        private static int nextId;
        private int m_id = ++nextId;
        private string m_name = "";
        internal bool m_destroyed;

        public virtual string name { get { return m_name; } set { m_name = value; } }

        private static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.m_destroyed; }

        public static bool operator ==(Object x, Object y)
        {
            bool xn = IsNull(x), yn = IsNull(y);
            if (xn || yn) return xn && yn;
            return ReferenceEquals(x, y);
        }

        public static bool operator !=(Object x, Object y) { return !(x == y); }

        public static implicit operator bool(Object exists) { return !IsNull(exists); }

        public override bool Equals(object other)
        {
            if (other != null && !(other is Object)) return false;
            return this == (Object)other;
        }
        public override int GetHashCode() { return m_id; }
        public override string ToString() { return name + " (" + GetType().FullName + ")"; }

        // ---- Instantiate ----

        public static Object Instantiate(Object original)
        {
            return Clone(original, false, Vector3.zero, Quaternion.identity);
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            return Clone(original, true, position, rotation);
        }

        private static Object Clone(Object original, bool place, Vector3 position, Quaternion rotation)
        {
            GameObject source = original as GameObject;
            Component sourceComponent = original as Component;
            if (sourceComponent != null) source = sourceComponent.gameObject;
            if (source == null)
            {
                // Assets (materials, textures, clips): an independent copy of their fields.
                Object copy = (Object)System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(original.GetType());
                var assetMap = new Dictionary<object, object>(ReferenceEqualityComparer.Instance) { { original, copy } };
                CopyFields(original, copy, typeof(object), assetMap);
                copy.m_id = ++nextId;
                copy.m_name = original.name + "(Clone)";
                copy.m_destroyed = false;
                return copy;
            }

            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            GameObject root = CopyTree(source, null, map);
            root.name = source.name + "(Clone)";
            foreach (var pair in new List<KeyValuePair<object, object>>(map))
            {
                Component c = pair.Key as Component;
                if (c == null || c is Transform) continue;
                CopyFields(c, (Component)pair.Value, typeof(Component), map);
            }
            if (place)
            {
                root.transform.position = position;
                root.transform.rotation = rotation;
            }
            root.EnterScene();
            root.UpdateActivation();
            return sourceComponent != null ? (Object)map[sourceComponent] : root;
        }

        private static GameObject CopyTree(GameObject source, Transform parent, Dictionary<object, object> map)
        {
            GameObject copy = new GameObject(source.name, false);
            map[source] = copy;
            map[source.transform] = copy.transform;
            copy.tag = source.tag;
            copy.layer = source.layer;
            copy.m_activeSelf = source.m_activeSelf;
            Transform t = copy.transform;
            t.m_localScale = source.transform.m_localScale;
            if (parent != null)
            {
                t.m_localPosition = source.transform.m_localPosition;
                t.m_localRotation = source.transform.m_localRotation;
                t.m_parent = parent;
                parent.m_children.Add(t);
            }
            else
            {
                // The copy is a root object where the original was in the world.
                t.m_localPosition = source.transform.position;
                t.m_localRotation = source.transform.rotation;
            }
            foreach (Component c in source.m_components)
            {
                if (c is Transform) continue;
                Component cc = (Component)Activator.CreateInstance(c.GetType(), true);
                cc.m_gameObject = copy;
                Behaviour b = c as Behaviour;
                if (b != null) ((Behaviour)cc).m_enabled = b.m_enabled;
                copy.m_components.Add(cc);
                map[c] = cc;
            }
            foreach (Transform child in source.transform.m_children)
                CopyTree(child.gameObject, t, map);
            return copy;
        }

        // Copies every instance field declared below `stop` in the class hierarchy, re-pointing references.
        private static void CopyFields(object from, object to, Type stop, Dictionary<object, object> map)
        {
            // Unity's Instantiate copies only serialized fields; here every field is copied,
            // private and non-serialized ones too, and a reference that is not remapped or copied
            // stays shared with the original.
            for (Type t = from.GetType(); t != null && t != stop && t != typeof(Object) && t != typeof(Behaviour) && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    f.SetValue(to, CopyValue(f.GetValue(from), map));
                }
            }
        }

        private static object CopyValue(object value, Dictionary<object, object> map)
        {
            if (value == null) return null;
            Type type = value.GetType();
            if (type.IsPrimitive || type.IsEnum || value is string || value is Delegate || value is Type) return value;
            object mapped;
            if (map.TryGetValue(value, out mapped)) return mapped;
            if (value is Object) return value;
            if (type.IsValueType) return value;
            if (value is Array array)
            {
                Array copy = (Array)array.Clone();
                map[value] = copy;
                if (!type.GetElementType().IsValueType)
                    for (int i = 0; i < array.Length; i++) copy.SetValue(CopyValue(array.GetValue(i), map), i);
                return copy;
            }
            if (type.IsDefined(typeof(SerializableAttribute), false) && type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null)
            {
                object copy = System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(type);
                map[value] = copy;
                CopyFields(value, copy, typeof(object), map);
                return copy;
            }
            return value;
        }

        // ---- Destroy ----

        public static void Destroy(Object obj) { Destroy(obj, 0f); }

        public static void Destroy(Object obj, float t)
        {
            if (IsNull(obj)) return;
            EngineLoop.pendingDestroys.Add(new EngineLoop.PendingDestroy { target = obj, time = Time.time + t });
        }

        internal virtual void DestroyNow() { m_destroyed = true; }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject;
            if (target is Component c) go = c.gameObject;
            if (go != null) go.transform.root.gameObject.m_keepOnLoad = true;
        }

        // ---- Find ----

        public static Object[] FindObjectsOfType(Type type)
        {
            var found = new List<Object>();
            foreach (GameObject go in EngineLoop.objects)
            {
                if (!go.activeInHierarchy) continue;
                if (type.IsInstanceOfType(go)) found.Add(go);
                foreach (Component c in go.m_components)
                    if (type.IsInstanceOfType(c)) found.Add(c);
            }
            return found.ToArray();
        }
    }
}
