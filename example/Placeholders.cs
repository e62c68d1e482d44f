// Host example: fills a placed component's still-empty inspector fields the way a Unity scene
// would have them: blank placeholder objects named after their fields for panels, texts, images,
// buttons, tweens and the like, empty arrays, lists and strings for the rest.
using System;
using System.Collections.Generic;
using System.Reflection;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
    public static class Placeholders
    {
        // Length of an array of placeholders when the builder names none.
        public const int DefaultLength = 1;

        // Placeholder panels and prompts start hidden; everything else starts shown.
        static readonly string[] HiddenNames = { "Panel", "Prompt", "Promt", "Promp", "Menu", "Canvas", "Window", "Notifi" };

        /// <summary>
        /// Fills every null public or [SerializeField] field of the component. lengths gives the
        /// length of array fields by "Type.field"; other arrays of placeholders get DefaultLength,
        /// other arrays are empty.
        /// </summary>
        public static void Fill(Component component, IDictionary<string, int> lengths)
        {
            foreach (FieldInfo field in SerializedFields(component.GetType()))
            {
                if (field.GetValue(component) != null)
                {
                    continue;
                }
                int length;
                if (!lengths.TryGetValue(field.DeclaringType.Name + "." + field.Name, out length))
                {
                    length = -1;
                }
                object value = Make(field.FieldType, field.Name, component.transform, length);
                if (value != null)
                {
                    field.SetValue(component, value);
                }
            }
        }

        /// <summary>The fields Unity would serialize, declared below the engine's base classes.</summary>
        public static IEnumerable<FieldInfo> SerializedFields(Type type)
        {
            for (Type t = type; t != null && !IsEngineBase(t); t = t.BaseType)
            {
                foreach (FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    bool serialized = field.IsPublic || field.IsDefined(typeof(SerializeField), true);
                    if (serialized && !field.IsInitOnly && !field.IsDefined(typeof(NonSerializedAttribute), false) && !field.Name.Contains("<"))
                    {
                        yield return field;
                    }
                }
            }
        }

        /// <summary>A blank UI object: a RectTransform under parent.</summary>
        public static GameObject UI(string name, Transform parent)
        {
            GameObject go = new GameObject(name, typeof(RectTransform));
            if (parent != null)
            {
                go.transform.SetParent(parent);
            }
            return go;
        }

        static bool IsHiddenName(string name)
        {
            foreach (string hidden in HiddenNames)
            {
                if (name.Contains(hidden))
                {
                    return true;
                }
            }
            return false;
        }

        static bool IsEngineBase(Type t)
        {
            return t == typeof(MonoBehaviour) || t == typeof(Behaviour) || t == typeof(Component) || t == typeof(UnityEngine.Object);
        }

        // Placeholder kinds: a GameObject, or an engine, UI or tween component. Physics parts and
        // the game's own scripts are never made up; builders place those.
        static bool IsPlaceholder(Type t)
        {
            if (t == typeof(GameObject))
            {
                return true;
            }
            if (!typeof(Component).IsAssignableFrom(t) || typeof(Rigidbody).IsAssignableFrom(t) || typeof(Collider).IsAssignableFrom(t))
            {
                return false;
            }
            string space = t.Namespace ?? "";
            return space.StartsWith("UnityEngine") || space.StartsWith("DG.Tweening");
        }

        static object Make(Type type, string name, Transform parent, int length)
        {
            if (IsPlaceholder(type))
            {
                return Placeholder(type, name, parent);
            }
            if (type == typeof(string))
            {
                return "";
            }
            if (type.IsArray)
            {
                Type element = type.GetElementType();
                bool placeholders = IsPlaceholder(element);
                if (length < 0)
                {
                    length = placeholders ? DefaultLength : 0;
                }
                Array array = Array.CreateInstance(element, length);
                for (int i = 0; i < length; i++)
                {
                    if (placeholders)
                    {
                        array.SetValue(Placeholder(element, name + i, parent), i);
                    }
                    else if (element == typeof(string))
                    {
                        array.SetValue("", i);
                    }
                }
                return array;
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                return Activator.CreateInstance(type);
            }
            return null;
        }

        static object Placeholder(Type type, string name, Transform parent)
        {
            if (type == typeof(Transform))
            {
                GameObject plain = new GameObject(name);
                plain.transform.SetParent(parent);
                return plain.transform;
            }
            GameObject go = UI(name, parent);
            if (type == typeof(GameObject))
            {
                go.AddComponent<Image>();
                go.SetActive(!IsHiddenName(name));
                return go;
            }
            if (type == typeof(RectTransform))
            {
                return go.GetComponent<RectTransform>();
            }
            if (type == typeof(Button) || type == typeof(DOTweenAnimation))
            {
                go.AddComponent<Image>();
            }
            return go.AddComponent(type);
        }
    }
}
