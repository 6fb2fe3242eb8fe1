// Stand-in for the Unity engine: GameObject (components, activation, Find, messages).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public enum SendMessageOptions { RequireReceiver = 0, DontRequireReceiver = 1 }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        Transform tr;
        bool activeSelfFlag = true;
        internal bool keepOnLoad;
        internal bool isAsset;

        public int layer { get; set; }
        public string tag { get; set; } = "Untagged";
        public GameObject gameObject { get { return this; } }
        public Transform transform { get { return tr; } }

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, false, false) { Engine.Register(this, false); }
        internal GameObject(string name, bool rect, bool raw)
        {
            this.name = name;
            tr = rect ? new RectTransform() : new Transform();
            AttachRaw(tr);
        }

        internal void AttachRaw(Component c) { c.go = this; components.Add(c); }

        internal void SwapTransform(Transform nt)
        {
            var old = tr;
            nt.go = this;
            nt.CopyLocal(old);
            nt.TakeOver(old);
            components[components.IndexOf(old)] = nt;
            tr = nt;
            old.destroyed = true;
        }

        public bool activeSelf { get { return activeSelfFlag; } }
        public bool activeInHierarchy
        {
            get
            {
                if (!activeSelfFlag || destroyed) return false;
                var p = tr.parent;
                return p == null ? !isAsset : p.gameObject.activeInHierarchy;
            }
        }
        [Obsolete] public bool active { get { return activeInHierarchy; } set { SetActive(value); } }

        internal void SetActiveSilently(bool v) { activeSelfFlag = v; }

        public void SetActive(bool value)
        {
            if (activeSelfFlag == value || destroyed) return;
            bool was = activeInHierarchy;
            activeSelfFlag = value;
            bool now = activeInHierarchy;
            if (!was && now) Activate();
            else if (was && !now) Deactivate();
        }

        internal void Activate()
        {
            if (!activeInHierarchy) return;
            foreach (var c in components.ToArray())
            {
                if (c.destroyed || c.go != this) continue;
                Engine.AwakeAndEnable(c);
            }
            foreach (var child in tr.Children()) if (child.gameObject.activeSelf) child.gameObject.Activate();
        }

        internal void Deactivate()
        {
            foreach (var c in components.ToArray()) Engine.Disable(c, true);
            foreach (var child in tr.Children()) if (child.gameObject.activeSelf) child.gameObject.Deactivate();
        }

        /// <summary>
        /// This is a plain string comparison in this stub, while Unity reports an error for a tag
        /// that is not defined in the tag manager.
        /// </summary>
        public bool CompareTag(string tag) { return this.tag == tag; }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type type)
        {
            if (type == typeof(Transform)) return tr;
            if (type == typeof(RectTransform))
            {
                if (!(tr is RectTransform)) SwapTransform(new RectTransform());
                return tr;
            }
            if (type.IsAbstract || type.IsInterface) return null;
            foreach (RequireComponent rc in type.GetCustomAttributes(typeof(RequireComponent), true))
                foreach (var req in new[] { rc.m_Type0, rc.m_Type1, rc.m_Type2 })
                    if (req != null && !req.IsAbstract && GetComponent(req) == null) AddComponent(req);
            // No check for DisallowMultipleComponent is made here, so a second copy is always
            // added, whereas Unity refuses to add a duplicate of such a component.
            var c = (Component)Activator.CreateInstance(type, true);
            AttachRaw(c);
            if (activeInHierarchy) Engine.AwakeAndEnable(c);
            return c;
        }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
        public Component GetComponent(Type type)
        {
            foreach (var c in components) if (!c.destroyed && type.IsInstanceOfType(c)) return c;
            return null;
        }
        public T[] GetComponents<T>() { return GetComponents(typeof(T)).Cast<T>().ToArray(); }
        public Component[] GetComponents(Type type) { return components.Where(c => !c.destroyed && type.IsInstanceOfType(c)).ToArray(); }

        public T GetComponentInChildren<T>() { return GetComponentInChildren<T>(false); }
        public T GetComponentInChildren<T>(bool includeInactive) { return (T)(object)GetComponentInChildren(typeof(T), includeInactive); }
        public Component GetComponentInChildren(Type type, bool includeInactive)
        {
            return GetComponentsInChildren(type, includeInactive).FirstOrDefault();
        }
        public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) { return GetComponentsInChildren(typeof(T), includeInactive).Cast<T>().ToArray(); }
        public Component[] GetComponentsInChildren(Type type, bool includeInactive)
        {
            var list = new List<Component>();
            Collect(this, type, includeInactive, list);
            return list.ToArray();
        }
        static void Collect(GameObject g, Type type, bool includeInactive, List<Component> list)
        {
            if (!includeInactive && !g.activeInHierarchy) return;
            list.AddRange(g.GetComponents(type));
            foreach (var child in g.tr.Children()) Collect(child.gameObject, type, includeInactive, list);
        }
        public T GetComponentInParent<T>() { return (T)(object)GetComponentInParent(typeof(T)); }
        /// <summary>
        /// This search includes components on inactive GameObjects, while Unity's
        /// GetComponentInParent without includeInactive returns a component only from an active
        /// GameObject.
        /// </summary>
        public Component GetComponentInParent(Type type)
        {
            for (var t = tr; t != null; t = t.parent)
            {
                var c = t.gameObject.GetComponent(type);
                if (c != null) return c;
            }
            return null;
        }

        public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }
        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            bool received = false;
            foreach (var c in components.ToArray())
                if (c is MonoBehaviour mb && Engine.SendUserMessage(mb, methodName, value)) received = true;
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        public static GameObject Find(string name)
        {
            if (name == null) return null;
            bool rooted = name.StartsWith("/");
            var parts = name.Trim('/').Split('/');
            foreach (var g in Engine.LiveObjects())
            {
                if (!g.activeInHierarchy || g.name != parts[parts.Length - 1]) continue;
                var t = g.tr;
                bool ok = true;
                for (int i = parts.Length - 2; i >= 0; i--)
                {
                    t = t.parent;
                    if (t == null || t.name != parts[i]) { ok = false; break; }
                }
                if (ok && rooted && t.parent != null) ok = false;
                if (ok) return g;
            }
            return null;
        }
        public static GameObject FindGameObjectWithTag(string tag) { return FindGameObjectsWithTag(tag).FirstOrDefault(); }
        /// <summary>
        /// A tag that is not defined gives an empty array here, and null from
        /// FindGameObjectWithTag, unlike Unity, which throws a UnityException for an undefined tag.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return Engine.LiveObjects().Where(g => g.activeInHierarchy && g.tag == tag).ToArray();
        }
    }
}
