// Stand-in for the Unity engine (UnityEngine): GameObject, Component, Behaviour and MonoBehaviour.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> m_Components = new List<Component>();
        internal bool m_Active = true;
        internal bool m_KeepOnLoad;
        internal bool m_Prefab;

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name)
        {
            this.name = name;
            AddComponentRaw(typeof(Transform));
            Host.objects.Add(this);
        }

        // As Unity: a RectTransform among the types becomes the transform; the others are added.
        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            AddComponentRaw(Array.IndexOf(components, typeof(RectTransform)) >= 0 ? typeof(RectTransform) : typeof(Transform));
            Host.objects.Add(this);
            foreach (Type t in components.Where(t => !typeof(Transform).IsAssignableFrom(t)))
            {
                AddComponent(t);
            }
        }

        public Transform transform => (Transform)m_Components[0];
        public GameObject gameObject => this;

        public string tag { get; set; } = "Untagged";

        public bool activeSelf => m_Active;
        public bool activeInHierarchy => !m_Destroyed && m_Active && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);
        internal bool IsPrefab => transform.root.gameObject.m_Prefab;

        public void SetActive(bool value)
        {
            if (m_Active != value)
            {
                m_Active = value;
                Host.Refresh(this);
            }
        }

        /// <summary>
        /// Any string is compared here; Unity logs an error when the tag is not defined in its tag
        /// list.
        /// </summary>
        public bool CompareTag(string tag) => this.tag == tag;
        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        // Adds the components named by [RequireComponent] first, as Unity; Awake/OnEnable at once when live and active.
        public Component AddComponent(Type componentType)
        {
            for (Type t = componentType; t != null; t = t.BaseType)
            {
                foreach (CustomAttributeData a in t.GetCustomAttributesData().Where(a => a.AttributeType.Name == "RequireComponent"))
                {
                    foreach (Type required in a.ConstructorArguments.Select(arg => arg.Value).OfType<Type>().Where(r => GetComponent(r) is null))
                    {
                        AddComponent(required);
                    }
                }
            }
            Component c = AddComponentRaw(componentType);
            Host.Refresh(this);
            return c;
        }

        internal Component AddComponentRaw(Type componentType)
        {
            Component c = (Component)NewComponent(componentType);
            c.gameObject = this;
            m_Components.Add(c);
            return c;
        }

        // Unity creates a component without calling its own constructors; a script whose only
        // constructor takes arguments still gets made, with the nearest parameterless base
        // constructor run on it.
        static object NewComponent(Type type)
        {
            const BindingFlags any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            if (type.GetConstructor(any, null, Type.EmptyTypes, null) != null)
            {
                return Activator.CreateInstance(type, true);
            }
            object c = System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(type);
            Type t = type.BaseType;
            while (t.GetConstructor(any, null, Type.EmptyTypes, null) == null)
            {
                t = t.BaseType;
            }
            t.GetConstructor(any, null, Type.EmptyTypes, null).Invoke(c, null);
            return c;
        }

        public Component GetComponent(Type type) => m_Components.FirstOrDefault(type.IsInstanceOfType);
        public T GetComponent<T>() => m_Components.OfType<T>().FirstOrDefault();

        // Depth first, this object first; only active GameObjects count.
        public T GetComponentInChildren<T>()
        {
            if (!activeInHierarchy)
            {
                return default(T);
            }
            return m_Components.OfType<T>().Concat(transform.m_Children.Select(c => c.gameObject.GetComponentInChildren<T>()).Where(f => f is object)).FirstOrDefault();
        }

        /// <summary>
        /// A tag that is not defined gives null in this stub, unlike Unity, which throws a
        /// UnityException.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) => Host.SceneObjects().Find(g => g.activeInHierarchy && g.tag == tag);
    }

    public class Component : Object
    {
        internal bool m_Awoken;
        internal bool m_EnabledSent;   // OnEnable sent and OnDisable not yet
        internal bool m_Started;

        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public string tag { get => gameObject.tag; set => gameObject.tag = value; }

        public bool CompareTag(string tag) => gameObject.CompareTag(tag);
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public Component GetComponent(Type type) => gameObject.GetComponent(type);
        public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
    }

    public class Behaviour : Component
    {
        internal bool m_Enabled = true;

        public bool enabled
        {
            get { return m_Enabled; }
            set
            {
                if (m_Enabled != value)
                {
                    m_Enabled = value;
                    Host.Refresh(gameObject, false);
                }
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine) => Host.StartCoroutine(this, routine, null);

        // Calls the named IEnumerator method (any access) and runs it.
        public Coroutine StartCoroutine(string methodName)
        {
            MethodInfo m = Host.FindMethod(GetType(), methodName, 0);
            if (m == null || !typeof(IEnumerator).IsAssignableFrom(m.ReturnType))
            {
                Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
                return null;
            }
            return Host.StartCoroutine(this, (IEnumerator)m.Invoke(this, null), methodName);
        }

        public void StopCoroutine(IEnumerator routine) => Host.StopCoroutines(this, c => ReferenceEquals(c.routine, routine));
        public void StopCoroutine(string methodName) => Host.StopCoroutines(this, c => c.methodName == methodName);
        public void StopAllCoroutines() => Host.StopCoroutines(this, c => true);

        // Calls the named method (any access) after time seconds of scaled time, unless this is destroyed by then.
        public void Invoke(string methodName, float time) => Host.AddInvoke(this, methodName, time);
        public static void print(object message) => Debug.Log(message);
    }
}
