// Stand-in for UnityEngine.JsonUtility (the engine is not here): Newtonsoft.Json held to Unity's serializer rules.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace UnityEngine
{
    /// <summary>
    /// Reads and writes through Newtonsoft.Json in this stub; the resolver leaves out every field
    /// whose type derives from UnityEngine.Object, and a null field of a plain class is written as
    /// null, where Unity's serializer writes a default instance of that class.
    /// </summary>
    public static class JsonUtility
    {
        // fields only: public or [SerializeField], not [NonSerialized]/static/readonly, of a type Unity serializes
        private class UnityContractResolver : DefaultContractResolver
        {
            protected override List<MemberInfo> GetSerializableMembers(Type objectType)
            {
                List<MemberInfo> members = new List<MemberInfo>();
                HashSet<string> names = new HashSet<string>();
                for (Type t = objectType; t != null && t != typeof(object) && t != typeof(MonoBehaviour); t = t.BaseType)
                {
                    foreach (FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (!Cloner.IsSerialized(field) || typeof(Object).IsAssignableFrom(field.FieldType) || !names.Add(field.Name))
                        {
                            continue;
                        }
                        members.Add(field);
                    }
                }
                return members;
            }

            protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
            {
                JsonProperty property = base.CreateProperty(member, memberSerialization);
                property.Readable = true;
                property.Writable = true;
                property.ValueProvider = new UnityValueProvider((FieldInfo)member);
                return property;
            }

            protected override JsonContract CreateContract(Type objectType)
            {
                // every serializable class/struct is written as an object of its fields, never through ISerializable/converters
                if (!objectType.IsPrimitive && !objectType.IsEnum && objectType != typeof(string) && !objectType.IsArray
                    && !typeof(IEnumerable).IsAssignableFrom(objectType) && !(Nullable.GetUnderlyingType(objectType) != null))
                {
                    return this.CreateObjectContract(objectType);
                }
                return base.CreateContract(objectType);
            }
        }

        // Unity's nulls: "" for strings, [] for lists/arrays; a JSON null read into a class gives a default object
        private class UnityValueProvider : IValueProvider
        {
            private readonly FieldInfo field;

            public UnityValueProvider(FieldInfo field)
            {
                this.field = field;
            }

            // Unity has no null for these: a JSON null gives "" / empty / a default object
            public void SetValue(object target, object value)
            {
                if (value == null && this.field.FieldType.IsValueType)
                {
                    return;
                }
                this.field.SetValue(target, value ?? Blank(this.field.FieldType));
            }

            public object GetValue(object target)
            {
                // a null class stays null when written (a blank one could nest without end)
                Type type = this.field.FieldType;
                bool collection = type == typeof(string) || type.IsArray || typeof(IList).IsAssignableFrom(type);
                return this.field.GetValue(target) ?? (collection ? Blank(type) : null);
            }

            private static object Blank(Type type)
            {
                if (type == typeof(string))
                {
                    return "";
                }
                if (type.IsArray)
                {
                    return Array.CreateInstance(type.GetElementType(), 0);
                }
                if (type.GetConstructor(Type.EmptyTypes) != null)
                {
                    return Activator.CreateInstance(type);
                }
                return null;
            }
        }

        private static readonly JsonSerializerSettings settings = new JsonSerializerSettings
        {
            ContractResolver = new UnityContractResolver(),
            ObjectCreationHandling = ObjectCreationHandling.Replace,
            MissingMemberHandling = MissingMemberHandling.Ignore,
            ReferenceLoopHandling = ReferenceLoopHandling.Ignore,
            FloatParseHandling = FloatParseHandling.Double,
            Culture = System.Globalization.CultureInfo.InvariantCulture,
            MaxDepth = 64
        };

        public static string ToJson(object obj)
        {
            return ToJson(obj, false);
        }

        public static string ToJson(object obj, bool prettyPrint)
        {
            if (obj == null)
            {
                return "";
            }
            JsonSerializerSettings s = CopySettings();
            s.Formatting = prettyPrint ? Formatting.Indented : Formatting.None;
            return JsonConvert.SerializeObject(obj, s);
        }

        public static T FromJson<T>(string json)
        {
            return (T)FromJson(json, typeof(T));
        }

        public static object FromJson(string json, Type type)
        {
            if (string.IsNullOrEmpty(json))
            {
                return null;
            }
            if (type.IsArray || type.IsPrimitive || type == typeof(string) || (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)))
            {
                throw new ArgumentException("JSON must represent an object type.");
            }
            // A type derived from UnityEngine.Object is built here like any plain class, even
            // through a non-public constructor, while Unity's FromJson rejects such types with an
            // ArgumentException.
            object instance = type.IsValueType ? Activator.CreateInstance(type) : Activator.CreateInstance(type, true);
            JsonConvert.PopulateObject(json, instance, settings);
            return instance;
        }

        private static JsonSerializerSettings CopySettings()
        {
            return new JsonSerializerSettings
            {
                ContractResolver = settings.ContractResolver,
                ObjectCreationHandling = settings.ObjectCreationHandling,
                MissingMemberHandling = settings.MissingMemberHandling,
                ReferenceLoopHandling = settings.ReferenceLoopHandling,
                FloatParseHandling = settings.FloatParseHandling,
                Culture = settings.Culture,
                MaxDepth = settings.MaxDepth
            };
        }
    }
}
