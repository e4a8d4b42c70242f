// Stand-in for Unity's Instantiate (the engine is not here): deep copy of a hierarchy with its serialized fields, references remapped.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class Cloner
    {
        internal static Object Clone(Object original, Transform parent, bool worldPositionStays, Vector3? position, Quaternion? rotation)
        {
            if (original == null)
            {
                throw new ArgumentException("The Object you want to instantiate is null.");
            }
            GameObject source = original is GameObject g ? g : (original as Component)?.gameObject;
            if (source == null)
            {
                Object copy = original.CloneAsset();
                copy.name = original.name + "(Clone)";
                return copy;
            }
            Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            List<Component> sources = new List<Component>();
            GameObject root = CloneTree(source, map, sources, true);
            foreach (Component c in sources)
            {
                CopyFields(c, map[c], map, 0);
            }
            root.name = source.name + "(Clone)";
            Transform t = root.transform;
            if (position.HasValue)
            {
                t.localPosition = position.Value;
                t.localRotation = rotation ?? Quaternion.identity;
            }
            else if (parent != null && worldPositionStays)
            {
                t.localPosition = source.transform.position;
                t.localRotation = source.transform.rotation;
                t.localScale = source.transform.lossyScale;
            }
            root.isAsset = false;
            Engine.AddRoot(root);
            if (parent != null)
            {
                t.SetParent(parent, worldPositionStays || position.HasValue);
            }
            else
            {
                Engine.Refresh(root);
            }
            return original is GameObject ? root : map[original];
        }

        private static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map, List<Component> sources, bool isRoot)
        {
            GameObject copy = new GameObject(source.name, true);
            copy.isAsset = isRoot;
            copy.IsPlaceholder = source.IsPlaceholder;
            copy.tag = source.tag;
            copy.layer = source.layer;
            copy.activeSelfValue = source.activeSelfValue;
            copy.transform.CopyFrom(source.transform);
            map[source] = copy;
            map[source.transform] = copy.transform;
            foreach (Component c in source.components)
            {
                if (c is Transform || c.destroyed)
                {
                    continue;
                }
                Component componentCopy = (Component)Activator.CreateInstance(c.GetType(), true);
                componentCopy.gameObject = copy;
                copy.components.Add(componentCopy);
                map[c] = componentCopy;
                sources.Add(c);
            }
            foreach (Transform child in source.transform.children.ToArray())
            {
                if (child.destroyed)
                {
                    continue;
                }
                GameObject childCopy = CloneTree(child.gameObject, map, sources, false);
                childCopy.transform.SetParentRaw(copy.transform);
            }
            if (!isRoot)
            {
                copy.isAsset = false;
            }
            return copy;
        }

        /// <summary>Unity's rule: public or [SerializeField], not static/readonly/[NonSerialized], of a serializable type.</summary>
        internal static bool IsSerialized(FieldInfo field)
        {
            if (field.IsStatic || field.IsInitOnly || field.IsDefined(typeof(NonSerializedAttribute), false) || field.IsLiteral)
            {
                return false;
            }
            if (!field.IsPublic && field.GetCustomAttribute<SerializeField>() == null)
            {
                return false;
            }
            return IsSerializableType(field.FieldType);
        }

        internal static bool IsSerializableType(Type type)
        {
            if (type.IsPrimitive || type.IsEnum || type == typeof(string) || typeof(Object).IsAssignableFrom(type))
            {
                return true;
            }
            if (type.IsArray)
            {
                return type.GetArrayRank() == 1 && IsSerializableType(type.GetElementType());
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                return IsSerializableType(type.GetGenericArguments()[0]);
            }
            if (type.IsInterface || type.IsAbstract || type == typeof(object) || typeof(Delegate).IsAssignableFrom(type)
                || typeof(IDictionary).IsAssignableFrom(type) || (type.Namespace != null && type.Namespace.StartsWith("System", StringComparison.Ordinal)))
            {
                return false;
            }
            return type.IsDefined(typeof(SerializableAttribute), false);
        }

        private static void CopyFields(object source, object target, Dictionary<Object, Object> map, int depth)
        {
            for (Type t = source.GetType(); t != null && t != typeof(object) && t != typeof(Object); t = t.BaseType)
            {
                foreach (FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (IsSerialized(field))
                    {
                        field.SetValue(target, CopyValue(field.GetValue(source), map, depth));
                    }
                }
            }
        }

        private static object CopyValue(object value, Dictionary<Object, Object> map, int depth)
        {
            // A null value stays null in the copy. For a field whose type is a [Serializable]
            // class, Unity's serializer does not keep the null and gives the copy a new instance
            // instead.
            if (value == null)
            {
                return null;
            }
            if (value is Object o)
            {
                return map.TryGetValue(o, out Object mapped) ? mapped : o;
            }
            Type type = value.GetType();
            if (type.IsValueType || value is string)
            {
                return value;
            }
            if (value is Array array)
            {
                Array copy = Array.CreateInstance(type.GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++)
                {
                    copy.SetValue(CopyValue(array.GetValue(i), map, depth + 1), i);
                }
                return copy;
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList copy = (IList)Activator.CreateInstance(type);
                foreach (object item in (IList)value)
                {
                    copy.Add(CopyValue(item, map, depth + 1));
                }
                return copy;
            }
            if (depth > 7 || !IsSerializableType(type))
            {
                return null;
            }
            object instance;
            try
            {
                instance = Activator.CreateInstance(type, true);
            }
            catch (MissingMethodException)
            {
                instance = System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(type);
            }
            CopyFields(value, instance, map, depth + 1);
            return instance;
        }
    }
}
