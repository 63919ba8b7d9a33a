// Stand-in for Unity's JsonUtility: public and [SerializeField] fields (not properties) through Newtonsoft.Json.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace UnityEngine {
    public static class JsonUtility {
        static readonly JsonSerializerSettings settings = new JsonSerializerSettings { ContractResolver = new FieldResolver() };

        /// <summary>
        /// Dictionaries and bare arrays are written here, where Unity's JsonUtility skips
        /// dictionary fields and handles no top-level array.
        /// </summary>
        public static string ToJson(object obj, bool prettyPrint = false) =>
            obj == null ? "" : JsonConvert.SerializeObject(obj, prettyPrint ? Formatting.Indented : Formatting.None, settings);

        // Numbers stored as strings are read into number fields (Newtonsoft converts them).
        public static T FromJson<T>(string json) => JsonConvert.DeserializeObject<T>(json, settings);

        class FieldResolver : DefaultContractResolver {
            const BindingFlags Fields = BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

            protected override List<MemberInfo> GetSerializableMembers(Type type) {
                var members = new List<MemberInfo>();
                for (var t = type; t != null && t != typeof(object); t = t.BaseType)
                    members.InsertRange(0, t.GetFields(Fields).Where(f => !f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute))
                        && (f.IsPublic || f.IsDefined(typeof(SerializeField)))));
                return members;
            }

            protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization) {
                var property = base.CreateProperty(member, memberSerialization);
                property.Readable = property.Writable = true;
                return property;
            }

            // Like Unity: the parameterless constructor when there is one, else no constructor at all.
            protected override JsonObjectContract CreateObjectContract(Type type) {
                var contract = base.CreateObjectContract(type);
                var ctor = type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
                contract.DefaultCreator = () => ctor != null ? ctor.Invoke(null) : RuntimeHelpers.GetUninitializedObject(type);
                contract.DefaultCreatorNonPublic = false;
                return contract;
            }
        }
    }
}
