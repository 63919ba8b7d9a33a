// Stand-in for Unity's Object and ScriptableObject: names, "destroyed equals null", Instantiate (deep copy with remapped references), Destroy, DontDestroyOnLoad.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine.Events;

namespace UnityEngine {
    public class Object {
        string m_Name = "";
        internal bool dead;

        public virtual string name { get => m_Name; set => m_Name = value; }

        public override string ToString() => name + " (" + GetType() + ")";

        // A destroyed object compares equal to null, as in Unity.
        public static bool operator ==(Object x, Object y) {
            bool xNull = x is null || x.dead, yNull = y is null || y.dead;
            return xNull || yNull ? xNull && yNull : ReferenceEquals(x, y);
        }

        public static bool operator !=(Object x, Object y) => !(x == y);

        public static implicit operator bool(Object exists) => exists != null;

        public override bool Equals(object other) => other is Object o ? this == o : other is null && dead;

        public override int GetHashCode() => RuntimeHelpers.GetHashCode(this);

        // Destroyed at the end of the frame (at once when the host is between frames).
        public static void Destroy(Object obj) {
            if (!(obj is null)) Host.Destroy(obj);
        }

        // Keeps the object's root across Single scene loads.
        public static void DontDestroyOnLoad(Object target) {
            var go = target as GameObject ?? (target as Component)?.gameObject;
            if (!(go is null)) go.Root.kept = true;
        }

        public static T Instantiate<T>(T original, Transform parent = null) where T : Object {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            var srcGo = original as GameObject ?? (original as Component)?.gameObject;
            if (srcGo is null) {
                // A ScriptableObject (or other asset): memberwise, its lists copied.
                var clone = (Object)original.MemberwiseClone();
                CopyFields(original, clone, new Dictionary<Object, Object>(), typeof(Object));
                clone.name = original.name + "(Clone)";
                return (T)clone;
            }
            var map = new Dictionary<Object, Object>();
            var copy = CloneTree(srcGo, map);
            foreach (var pair in map)
                if (pair.Key is Component c && !(c is Transform)) CopyFields(c, pair.Value, map, typeof(Component));
            copy.name = srcGo.name + "(Clone)";
            if (parent is null) copy.transform.localPosition = srcGo.transform.position;
            else copy.transform.Attach(parent);
            Host.Refresh(copy);
            return (T)map[original];
        }

        static GameObject CloneTree(GameObject src, Dictionary<Object, Object> map) {
            var go = new GameObject(src.name) { tag = src.tag, active = src.active };
            map[src] = go;
            map[src.transform] = go.transform;
            go.transform.localPosition = src.transform.localPosition;
            go.transform.localScale = src.transform.localScale;
            foreach (var c in src.components)
                if (!(c is Transform)) map[c] = go.AddComponentRaw(c.GetType());
            foreach (var child in src.transform.children)
                CloneTree(child.gameObject, map).transform.Attach(go.transform);
            return go;
        }

        // Copies every instance field declared below `stop` in the type hierarchy (engine state is left out).
        static void CopyFields(object src, object dst, Dictionary<Object, Object> map, Type stop, int depth = 0) {
            if (src is Behaviour b) ((Behaviour)dst).enabledSelf = b.enabledSelf;
            // Every instance field is copied, private and non-serialized ones too, and
            // unserializable references such as dictionaries stay shared with the original;
            // Unity's Instantiate copies only serialized fields and leaves the others at their
            // initial values.
            for (var t = src.GetType(); t != null && t != stop && t != typeof(Behaviour) && t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                    f.SetValue(dst, CopyValue(f.GetValue(src), map, depth));
        }

        // References into the copied hierarchy point into the copy; lists, arrays and serializable
        // objects are copied; everything else (assets, strings, values) is kept.
        static object CopyValue(object v, Dictionary<Object, Object> map, int depth) {
            switch (v) {
                case null: return null;
                case Object o: return map.TryGetValue(o, out var m) ? m : o;
                case string _: return v;
                case Delegate d:
                    return Delegate.Combine(d.GetInvocationList().Select(x => x.Target is Object t && map.TryGetValue(t, out var nt)
                        ? Delegate.CreateDelegate(x.GetType(), nt, x.Method) : x).ToArray());
                case Array a:
                    var arr = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                    for (int i = 0; i < a.Length; i++) arr.SetValue(CopyValue(a.GetValue(i), map, depth), i);
                    return arr;
            }
            var type = v.GetType();
            if (type.IsValueType || depth > 8) return v;
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)) {
                var list = (IList)Activator.CreateInstance(type);
                foreach (var e in (IList)v) list.Add(CopyValue(e, map, depth));
                return list;
            }
            bool serializable = v is UnityEventBase || type.IsDefined(typeof(SerializableAttribute), false) && type.Assembly != typeof(object).Assembly;
            if (!serializable) return v;
            var clone = RuntimeHelpers.GetUninitializedObject(type);
            CopyFields(v, clone, map, typeof(object), depth + 1);
            return clone;
        }
    }

    // Stand-in for ScriptableObject: a plain data asset.
    public class ScriptableObject : Object {
        public static T CreateInstance<T>() where T : ScriptableObject => (T)Activator.CreateInstance(typeof(T), true);
    }
}
