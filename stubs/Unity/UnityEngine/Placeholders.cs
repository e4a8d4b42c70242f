// Stand-in for missing art (the engine is not here): placeholder trees grow the children and components the code asks for.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.UI;

namespace UnityEngine
{
    internal static class Placeholders
    {
        private static int fillDepth;

        internal static GameObject CreateChild(Transform parent, string name)
        {
            GameObject child = new GameObject(name);
            child.IsPlaceholder = true;
            child.transform.SetParent(parent, false);
            return child;
        }

        // the component type GetComponent adds on a placeholder, or null
        internal static Type ConcreteType(Type type)
        {
            if (type == typeof(Graphic) || type == typeof(MaskableGraphic))
            {
                return typeof(Image);
            }
            if (type == typeof(Selectable))
            {
                return typeof(Button);
            }
            if (!typeof(Component).IsAssignableFrom(type) || type.IsAbstract || type.IsInterface || type.ContainsGenericParameters
                || type == typeof(Component) || type == typeof(Behaviour) || type == typeof(MonoBehaviour))
            {
                return null;
            }
            return type;
        }

        /// <summary>Gives a component added on a placeholder what its prefab would have held: a blank child for each
        /// null GameObject/Component field (named after the field), empty arrays/lists, "" strings.</summary>
        internal static void FillFields(Component component)
        {
            if (fillDepth > 4)
            {
                return;
            }
            fillDepth++;
            try
            {
                for (Type t = component.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(Component); t = t.BaseType)
                {
                    if (t.Namespace != null && t.Namespace.StartsWith("UnityEngine", StringComparison.Ordinal))
                    {
                        continue;
                    }
                    foreach (FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (!Cloner.IsSerialized(field) || field.GetValue(component) != null)
                        {
                            continue;
                        }
                        object value = Blank(component, field.Name, field.FieldType);
                        if (value != null)
                        {
                            field.SetValue(component, value);
                        }
                    }
                }
            }
            finally
            {
                fillDepth--;
            }
        }

        private static object Blank(Component owner, string name, Type type)
        {
            if (type == typeof(string))
            {
                return "";
            }
            if (type.IsArray)
            {
                return Array.CreateInstance(type.GetElementType(), 0);
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                return Activator.CreateInstance(type);
            }
            if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
            {
                Transform child = owner.transform.FindExisting(name);
                if (child == null)
                {
                    child = CreateChild(owner.transform, name).transform;
                }
                if (type == typeof(GameObject))
                {
                    return child.gameObject;
                }
                return child.gameObject.GetComponent(type);
            }
            if (type.IsClass && !type.IsAbstract && type.IsDefined(typeof(SerializableAttribute), false) && !typeof(Object).IsAssignableFrom(type)
                && !typeof(IDictionary).IsAssignableFrom(type) && !typeof(Delegate).IsAssignableFrom(type)
                && type.GetConstructor(Type.EmptyTypes) != null)
            {
                return Activator.CreateInstance(type);
            }
            return null;
        }
    }
}
