// Stand-in for the Unity engine: UnityEngine.Object (identity, fake null, Destroy, Instantiate, Find).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public enum HideFlags { None = 0, HideInHierarchy = 1, HideInInspector = 2, DontSaveInEditor = 4, NotEditable = 8, DontSaveInBuild = 16, DontUnloadUnusedAsset = 32, DontSave = 52, HideAndDontSave = 61 }

    public class Object
    {
        internal static int nextId;
        internal int instanceId = ++nextId;
        internal bool destroyed;
        string objName = "";

        public virtual string name { get { return objName; } set { objName = value; } }
        public HideFlags hideFlags { get; set; }

        static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
        public static bool operator ==(Object a, Object b)
        {
            bool an = IsNull(a), bn = IsNull(b);
            if (an || bn) return an && bn;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return !IsNull(o); }
        public override bool Equals(object other)
        {
            if (other != null && !(other is Object)) return false;
            return this == (Object)other;
        }
        public override int GetHashCode() { return instanceId; }
        public override string ToString() { return name + " (" + GetType().FullName + ")"; }

        public static void Destroy(Object obj) { Destroy(obj, 0f); }
        public static void Destroy(Object obj, float t)
        {
            if (IsNull(obj)) return;
            Engine.ScheduleDestroy(obj, t);
        }
        public static void DestroyObject(Object obj) { Destroy(obj); }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            // For an object that has a parent, this marks its root to survive loads, whereas Unity
            // works only on root objects and logs a warning for any other.
            if (go != null) go.transform.root.gameObject.keepOnLoad = true;
        }

        // Instantiate: deep copy of the object tree (see Cloner)
        public static Object Instantiate(Object original) { return Cloner.Clone(original, null, false, null, null); }
        public static Object Instantiate(Object original, Transform parent, bool instantiateInWorldSpace) { return Cloner.Clone(original, parent, instantiateInWorldSpace, null, null); }
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Cloner.Clone(original, null, true, position, rotation); }
        public static T Instantiate<T>(T original) where T : Object { return (T)Instantiate((Object)original); }
        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object { return (T)Instantiate((Object)original, parent, worldPositionStays); }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return (T)Instantiate((Object)original, position, rotation); }

        public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
        public static Object FindObjectOfType(Type type) { return FindObjectsOfType(type).FirstOrDefault(); }
        public static T[] FindObjectsOfType<T>() where T : Object { return FindObjectsOfType(typeof(T)).Cast<T>().ToArray(); }
        public static Object[] FindObjectsOfType(Type type)
        {
            var list = new List<Object>();
            foreach (var go in Engine.LiveObjects())
            {
                if (!go.activeInHierarchy) continue;
                if (type.IsAssignableFrom(typeof(GameObject))) list.Add(go);
                foreach (var c in go.components)
                    if (type.IsInstanceOfType(c) && !c.destroyed) list.Add(c);
            }
            return list.ToArray();
        }
    }

    // Deep copy used by Instantiate: the object tree, public/[SerializeField] fields, references
    // inside the copied tree re-pointed to the copies.
    static class Cloner
    {
        public static Object Clone(Object original, Transform parent, bool worldStays, Vector3? pos, Quaternion? rot)
        {
            if (ReferenceEquals(original, null) || original.destroyed)
                throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject srcGo = original as GameObject ?? (original as Component)?.gameObject;
            if (srcGo == null)
            {
                // An object that is neither a GameObject nor a Component is copied member by
                // member, so its lists and referenced objects stay shared with the original,
                // whereas Unity's Instantiate copies its serialized data.
                var copy = (Object)CloneShallow(original);
                copy.instanceId = ++Object.nextId;
                copy.name = original.name + "(Clone)";
                return copy;
            }
            var map = new Dictionary<Object, Object>();
            var pending = new List<(Component src, Component dst)>();
            GameObject root = CopyTree(srcGo, map, pending);
            root.name = srcGo.name + "(Clone)";
            foreach (var p in pending) CopyFields(p.src, p.dst, map);
            if (parent != null) root.transform.SetParent(parent, false);
            if (pos.HasValue) { root.transform.position = pos.Value; root.transform.rotation = rot.Value; }
            else if (parent != null && worldStays)
            {
                root.transform.position = srcGo.transform.position;
                root.transform.rotation = srcGo.transform.rotation;
            }
            root.isAsset = false;
            Engine.Register(root, true);
            root.Activate();
            if (original is Component) return map[original];
            return root;
        }

        static GameObject CopyTree(GameObject src, Dictionary<Object, Object> map, List<(Component, Component)> pending)
        {
            var go = new GameObject(src.name, src.transform is RectTransform, true);
            go.layer = src.layer; go.tag = src.tag;
            go.SetActiveSilently(src.activeSelf);
            map[src] = go;
            var t = go.transform; var st = src.transform;
            map[st] = t;
            t.CopyLocal(st);
            foreach (var c in src.components)
            {
                if (c is Transform || c.destroyed) continue;
                var nc = (Component)CreateRaw(c.GetType());
                go.AttachRaw(nc);
                map[c] = nc;
                pending.Add((c, nc));
            }
            foreach (Transform child in st.Children())
            {
                var cgo = CopyTree(child.gameObject, map, pending);
                cgo.transform.AttachRaw(t);
            }
            return go;
        }

        static object CreateRaw(Type type)
        {
            var ctor = type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            if (ctor != null) return ctor.Invoke(null);
            return System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(type);
        }

        static readonly Assembly engineAssembly = typeof(Object).Assembly;

        static void CopyFields(Component src, Component dst, Dictionary<Object, Object> map)
        {
            for (Type t = src.GetType(); t != null && t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                bool engine = t.Assembly == engineAssembly;
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly && !engine) continue;
                    if (!engine && !f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
                    if ((f.Attributes & FieldAttributes.NotSerialized) != 0) continue;
                    f.SetValue(dst, CopyValue(f.GetValue(src), map, engine));
                }
            }
            if (src is Behaviour b) ((Behaviour)dst).SetEnabledSilently(b.enabled);
        }

        static object CopyValue(object v, Dictionary<Object, Object> map, bool engine)
        {
            if (v == null) return null;
            if (v is Object o) return map.TryGetValue(o, out var m) ? m : o;
            if (v is string || v.GetType().IsPrimitive || v.GetType().IsEnum) return v;
            if (v is Array arr)
            {
                var na = (Array)arr.Clone();
                for (int i = 0; i < na.Length; i++) na.SetValue(CopyValue(arr.GetValue(i), map, engine), i);
                return na;
            }
            var vt = v.GetType();
            if (vt.IsGenericType && vt.GetGenericTypeDefinition() == typeof(List<>))
            {
                var nl = (IList)Activator.CreateInstance(vt);
                foreach (var e in (IList)v) nl.Add(CopyValue(e, map, engine));
                return nl;
            }
            // Collections such as dictionaries are copied here, and values of classes without
            // [Serializable] are passed on as the same reference; Unity serializes neither, so its
            // clone keeps whatever the field initializer gave.
            if (v is ICollection && vt.GetConstructor(new[] { vt }) != null) return Activator.CreateInstance(vt, v);
            if (v is Events.UnityEventBase ue) return ue.Copy();
            if (vt.IsClass && !typeof(Delegate).IsAssignableFrom(vt) && vt.GetCustomAttribute<SerializableAttribute>() != null)
                return CloneShallow(v);
            return v;
        }

        static readonly MethodInfo memberwise = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);
        internal static object CloneShallow(object o) { return memberwise.Invoke(o, null); }
    }
}
