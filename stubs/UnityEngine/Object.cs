// Stand-in for the Unity engine (UnityEngine): Object (fake null, Instantiate, Destroy, Find*), ScriptableObject and SerializeField.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }

    public class Object
    {
        static int lastId;
        internal readonly int m_InstanceID = ++lastId;
        internal bool m_Destroyed;
        internal bool m_Dying;
        string m_Name = "";

        // A component's name is its GameObject's name.
        public string name
        {
            get => this is Component c && c.gameObject is object ? c.gameObject.name : m_Name;
            set
            {
                if (this is Component c && c.gameObject is object)
                {
                    c.gameObject.name = value;
                    return;
                }
                m_Name = value;
            }
        }

        public int GetInstanceID() => m_InstanceID;

        // Unity's fake null: a destroyed object compares equal to null and converts to false.
        public static implicit operator bool(Object exists) => exists is object && !exists.m_Destroyed;

        public static bool operator ==(Object x, Object y)
        {
            bool xNull = !x, yNull = !y;
            return xNull || yNull ? xNull && yNull : ReferenceEquals(x, y);
        }

        public static bool operator !=(Object x, Object y) => !(x == y);
        public override bool Equals(object other) => other is Object o ? this == o : other is null && !this;
        public override int GetHashCode() => m_InstanceID;
        public override string ToString() => name + " (" + GetType().FullName + ")";
        public static T Instantiate<T>(T original) where T : Object => Clone(original, null, null, null);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object => Clone(original, position, rotation, null);
        public static T Instantiate<T>(T original, Transform parent) where T : Object => Clone(original, null, null, parent);

        // Destroyed at the end of the frame, or t seconds of scaled time from now.
        public static void Destroy(Object obj, float t = 0f) => Host.ScheduleDestroy(obj, t);
        public static void DestroyImmediate(Object obj) => Host.DestroyNow(obj);

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            if (go)
            {
                // For a child GameObject, or a component on one, this stub flags the whole root
                // hierarchy. Unity only logs a warning and keeps nothing unless the target is a
                // root GameObject or a component on one.
                go.transform.root.gameObject.m_KeepOnLoad = true;
            }
        }

        public static Object FindObjectOfType(Type type) => FindObjectsOfType(type).FirstOrDefault();
        public static T FindObjectOfType<T>() where T : Object => (T)FindObjectOfType(typeof(T));
        public static T[] FindObjectsOfType<T>() where T : Object => Array.ConvertAll(FindObjectsOfType(typeof(T)), o => (T)o);

        // Live scene objects on active GameObjects (disabled components included, as Unity), in creation order.
        public static Object[] FindObjectsOfType(Type type)
        {
            return Host.SceneObjects().Where(g => g.activeInHierarchy).SelectMany(g => new Object[] { g }.Concat(g.m_Components)).Where(type.IsInstanceOfType).ToArray();
        }

        // --- Instantiate: copy the GameObject tree, then the serialized fields, pointing references into the copy.

        static readonly Type[] CopyStops = { typeof(Object), typeof(Component), typeof(Behaviour), typeof(MonoBehaviour), typeof(Transform), typeof(ScriptableObject), typeof(GameObject) };

        static T Clone<T>(T original, Vector3? position, Quaternion? rotation, Transform parent) where T : Object
        {
            if (!original)
            {
                throw new ArgumentException("The Object you want to instantiate is null.");
            }
            Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            if (original is ScriptableObject)
            {
                Object copy = (Object)Activator.CreateInstance(original.GetType(), true);
                copy.name = original.name + "(Clone)";
                CopyFields(original, copy, map);
                return (T)copy;
            }
            GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
            List<Component> sources = new List<Component>();
            GameObject root = CopyTree(source, map, sources);
            root.name = source.name + "(Clone)";
            if (position.HasValue)
            {
                root.transform.localPosition = position.Value;
                root.transform.localRotation = rotation.Value;
            }
            else if (parent is null)
            {
                root.transform.localPosition = source.transform.position;
                root.transform.localRotation = source.transform.rotation;
            }
            foreach (Component c in sources)
            {
                CopyFields(c, map[c], map);
                if (c is Behaviour b)
                {
                    ((Behaviour)map[c]).m_Enabled = b.m_Enabled;
                }
            }
            if (parent)
            {
                root.transform.SetParent(parent, false);
            }
            Host.Refresh(root);
            return (T)map[original];
        }

        static GameObject CopyTree(GameObject source, Dictionary<Object, Object> map, List<Component> sources)
        {
            Transform st = source.transform;
            GameObject go = st is RectTransform ? new GameObject(source.name, typeof(RectTransform)) : new GameObject(source.name);
            go.m_Active = source.m_Active;
            go.tag = source.tag;
            go.transform.localPosition = st.localPosition;
            go.transform.localRotation = st.localRotation;
            go.transform.localScale = st.localScale;
            map[source] = go;
            foreach (Component c in source.m_Components)
            {
                map[c] = c is Transform ? go.transform : go.AddComponentRaw(c.GetType());
                sources.Add(c);
            }
            foreach (Transform child in st.m_Children)
            {
                CopyTree(child.gameObject, map, sources).transform.Attach(go.transform);
            }
            return go;
        }

        internal static void CopyFields(object source, object target, Dictionary<Object, Object> map, int depth = 0)
        {
            for (Type t = source.GetType(); t != null && t != typeof(object) && Array.IndexOf(CopyStops, t) < 0; t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .Where(f => !f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute)) && (f.IsPublic || f.IsDefined(typeof(SerializeField))) && Copyable(f.FieldType)))
                {
                    f.SetValue(target, CopyValue(f.GetValue(source), map, depth));
                }
            }
        }

        // What Unity serializes: values, strings, Unity objects, arrays and List<T> of those, and [Serializable] classes.
        static bool Copyable(Type t)
        {
            if (t.IsArray || (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)))
            {
                return Copyable(t.IsArray ? t.GetElementType() : t.GetGenericArguments()[0]);
            }
            // Any value type passes this test, so a field holding a struct without [Serializable]
            // keeps its value in the copy, whereas Unity does not copy such structs on
            // Instantiate. Nested containers such as List<int[]> also pass here, though Unity
            // serializes neither nested arrays nor nested lists.
            return t.IsValueType || t == typeof(string) || typeof(Object).IsAssignableFrom(t)
                || (!t.IsAbstract && !typeof(Delegate).IsAssignableFrom(t) && t.IsDefined(typeof(SerializableAttribute), false));
        }

        static object CopyValue(object value, Dictionary<Object, Object> map, int depth)
        {
            if (value is null || value is string || value.GetType().IsValueType)
            {
                return value;
            }
            if (value is Object o)
            {
                return map.TryGetValue(o, out Object copy) ? copy : o;
            }
            if (value is Array array)
            {
                Array a = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
                for (int i = 0; i < a.Length; i++)
                {
                    a.SetValue(CopyValue(array.GetValue(i), map, depth), i);
                }
                return a;
            }
            if (value is IList list && value.GetType().IsGenericType)
            {
                IList l = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in list)
                {
                    l.Add(CopyValue(item, map, depth));
                }
                return l;
            }
            if (depth >= 10 || !Copyable(value.GetType()))
            {
                return value;
            }
            Type type = value.GetType();
            object instance = type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
                ? Activator.CreateInstance(type, true)
                : RuntimeHelpers.GetUninitializedObject(type);
            CopyFields(value, instance, map, depth + 1);
            return instance;
        }
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject
        {
            T asset = (T)Activator.CreateInstance(typeof(T), true);
            Host.Send(asset, "Awake");
            Host.Send(asset, "OnEnable");
            return asset;
        }
    }
}
