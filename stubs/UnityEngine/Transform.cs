// Stand-in for the Unity engine: Transform and RectTransform (hierarchy, local/world pose).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum Space { World = 0, Self = 1 }

    public class Transform : Component, IEnumerable
    {
        Vector3 lp = Vector3.zero;
        Quaternion lr = Quaternion.identity;
        Vector3 ls = Vector3.one;
        Transform parentT;
        readonly List<Transform> children = new List<Transform>();

        internal Transform() { }

        public bool hasChanged { get; set; }
        internal List<Transform> Children() { return new List<Transform>(children); }
        internal virtual void CopyLocal(Transform o) { lp = o.lp; lr = o.lr; ls = o.ls; }
        internal void TakeOver(Transform old)
        {
            foreach (var c in old.children) { c.parentT = this; children.Add(c); }
            old.children.Clear();
            parentT = old.parentT;
            if (parentT != null) parentT.children[parentT.children.IndexOf(old)] = this;
        }
        internal void AttachRaw(Transform p) { parentT = p; p.children.Add(this); }
        internal void DetachFromParent() { if (parentT != null) { parentT.children.RemoveAll(c => ReferenceEquals(c, this)); parentT = null; } }

        public Vector3 localPosition { get { return lp; } set { lp = value; hasChanged = true; } }
        public Quaternion localRotation { get { return lr; } set { lr = value; hasChanged = true; } }
        public Vector3 localScale { get { return ls; } set { ls = value; hasChanged = true; } }
        public Vector3 localEulerAngles { get { return lr.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }

        public Matrix4x4 localToWorldMatrix
        {
            get
            {
                var m = Matrix4x4.TRS(lp, lr, ls);
                return parentT == null ? m : parentT.localToWorldMatrix * m;
            }
        }
        public Matrix4x4 worldToLocalMatrix { get { return localToWorldMatrix.inverse; } }

        public Vector3 position
        {
            get { return parentT == null ? lp : parentT.localToWorldMatrix.MultiplyPoint3x4(lp); }
            set { localPosition = parentT == null ? value : parentT.worldToLocalMatrix.MultiplyPoint3x4(value); }
        }
        public Quaternion rotation
        {
            get { return parentT == null ? lr : parentT.rotation * lr; }
            set { localRotation = parentT == null ? value : Quaternion.Inverse(parentT.rotation) * value; }
        }
        public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
        public Vector3 lossyScale
        {
            // Scales are multiplied per axis and rotations in the chain are ignored; Unity derives
            // lossyScale from the full world matrix, so a rotated, non-uniformly scaled parent
            // gives a different result there.
            get { return parentT == null ? ls : Vector3.Scale(parentT.lossyScale, ls); }
        }
        void SetLossyScale(Vector3 s)
        {
            var ps = parentT == null ? Vector3.one : parentT.lossyScale;
            localScale = new Vector3(Div(s.x, ps.x), Div(s.y, ps.y), Div(s.z, ps.z));
        }
        static float Div(float a, float b) { return b == 0f ? a : a / b; }

        public Vector3 forward { get { return rotation * Vector3.forward; } set { rotation = Quaternion.LookRotation(value); } }
        public Vector3 right { get { return rotation * Vector3.right; } set { rotation = Quaternion.FromToRotation(Vector3.right, value); } }
        public Vector3 up { get { return rotation * Vector3.up; } set { rotation = Quaternion.FromToRotation(Vector3.up, value); } }

        public Transform parent { get { return parentT; } set { SetParent(value, true); } }
        public Transform root { get { var t = this; while (t.parentT != null) t = t.parentT; return t; } }
        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index)
        {
            if (index < 0 || index >= children.Count) throw new UnityException("Transform child out of bounds");
            return children[index];
        }
        public Transform Find(string n)
        {
            var t = this;
            foreach (var part in n.Split('/'))
            {
                if (part == "") continue;
                if (part == "..") { t = t.parentT; if (t == null) return null; continue; }
                Transform found = null;
                foreach (var c in t.children) if (c.name == part) { found = c; break; }
                if (found == null) return null;
                t = found;
            }
            return t;
        }
        /// <summary>
        /// Enumerates a copy taken at the start, so reparenting children inside the loop skips
        /// none; Unity's enumerator walks the live child list by index.
        /// </summary>
        public IEnumerator GetEnumerator() { return Children().GetEnumerator(); }

        public void SetParent(Transform p) { SetParent(p, true); }
        public void SetParent(Transform p, bool worldPositionStays)
        {
            if (p == parentT) return;
            for (var a = p; a != null; a = a.parentT) if (a == this) return;
            bool was = gameObject.activeInHierarchy;
            Vector3 wp = position; Quaternion wr = rotation; Vector3 wsc = lossyScale;
            DetachFromParent();
            if (p != null) AttachRaw(p);
            if (worldPositionStays) { position = wp; rotation = wr; SetLossyScale(wsc); }
            bool now = gameObject.activeInHierarchy;
            if (!was && now) gameObject.Activate();
            else if (was && !now) gameObject.Deactivate();
        }
        public bool IsChildOf(Transform p) { for (var t = this; t != null; t = t.parentT) if (t == p) return true; return false; }

        /// <summary>
        /// A root reports index 0 here; in Unity a root object reports its place among the scene's
        /// root objects.
        /// </summary>
        public int GetSiblingIndex() { return parentT == null ? 0 : parentT.children.IndexOf(this); }
        public void SetSiblingIndex(int index)
        {
            // A root is left where it is here, unlike Unity, where SetSiblingIndex moves it among
            // the scene's root objects.
            if (parentT == null) return;
            var l = parentT.children;
            l.Remove(this);
            l.Insert(Math.Max(0, Math.Min(index, l.Count)), this);
        }
        public void SetAsFirstSibling() { SetSiblingIndex(0); }
        public void SetAsLastSibling() { SetSiblingIndex(int.MaxValue); }

        public void Translate(Vector3 translation) { Translate(translation, Space.Self); }
        public void Translate(Vector3 translation, Space relativeTo)
        {
            position += relativeTo == Space.World ? translation : TransformDirection(translation);
        }
        public void Translate(Vector3 translation, Transform relativeTo)
        {
            position += relativeTo != null ? relativeTo.TransformDirection(translation) : translation;
        }
        public void Rotate(Vector3 eulers) { Rotate(eulers, Space.Self); }
        public void Rotate(Vector3 eulers, Space relativeTo)
        {
            var q = Quaternion.Euler(eulers);
            if (relativeTo == Space.Self) localRotation = lr * q;
            else rotation = q * rotation;
        }
        public void Rotate(Vector3 axis, float angle) { Rotate(axis, angle, Space.Self); }
        public void Rotate(Vector3 axis, float angle, Space relativeTo)
        {
            if (relativeTo == Space.Self) localRotation = lr * Quaternion.AngleAxis(angle, axis);
            else rotation = Quaternion.AngleAxis(angle, axis) * rotation;
        }
        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            var q = Quaternion.AngleAxis(angle, axis);
            position = point + q * (position - point);
            rotation = q * rotation;
        }
        public void LookAt(Transform target) { LookAt(target.position, Vector3.up); }
        public void LookAt(Vector3 worldPosition) { LookAt(worldPosition, Vector3.up); }
        public void LookAt(Vector3 worldPosition, Vector3 worldUp)
        {
            var d = worldPosition - position;
            if (d.sqrMagnitude > 0f) rotation = Quaternion.LookRotation(d, worldUp);
        }

        public Vector3 TransformPoint(Vector3 p) { return localToWorldMatrix.MultiplyPoint3x4(p); }
        public Vector3 InverseTransformPoint(Vector3 p) { return worldToLocalMatrix.MultiplyPoint3x4(p); }
        public Vector3 TransformDirection(Vector3 d) { return rotation * d; }
        public Vector3 TransformVector(Vector3 v) { return localToWorldMatrix.MultiplyVector(v); }
    }

    public class RectTransform : Transform
    {
        Vector2 aMin = new Vector2(0.5f, 0.5f), aMax = new Vector2(0.5f, 0.5f), pv = new Vector2(0.5f, 0.5f);
        Vector2 sd = new Vector2(100f, 100f);

        internal override void CopyLocal(Transform o)
        {
            base.CopyLocal(o);
            if (o is RectTransform r) { aMin = r.aMin; aMax = r.aMax; pv = r.pv; sd = r.sd; }
        }

        /// <summary>
        /// The anchor, pivot and size setters only store the value and leave localPosition alone;
        /// in Unity anchoredPosition is kept, so localPosition moves when the anchors change.
        /// </summary>
        public Vector2 anchorMin { get { return aMin; } set { aMin = value; } }
        public Vector2 anchorMax { get { return aMax; } set { aMax = value; } }
        public Vector2 pivot { get { return pv; } set { pv = value; } }
        public Vector2 sizeDelta { get { return sd; } set { sd = value; } }
        public Vector2 anchoredPosition
        {
            // Read straight from localPosition here; in Unity anchoredPosition is the pivot's
            // offset from the anchor reference point inside the parent rect, so the two agree only
            // when that point lies at the parent's pivot.
            get { return new Vector2(localPosition.x, localPosition.y); }
            set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
        }
        public Vector3 anchoredPosition3D { get { return localPosition; } set { localPosition = value; } }

        Vector2 ParentSize()
        {
            var p = parent as RectTransform;
            if (p != null) return p.rect.size;
            return new Vector2(Screen.width, Screen.height);
        }
        Vector2 Size()
        {
            var ps = ParentSize();
            return new Vector2(ps.x * (aMax.x - aMin.x) + sd.x, ps.y * (aMax.y - aMin.y) + sd.y);
        }
        public Rect rect
        {
            get { var s = Size(); return new Rect(-pv.x * s.x, -pv.y * s.y, s.x, s.y); }
        }
        public Vector2 offsetMin
        {
            get { return anchoredPosition - Vector2.Scale(sd, pv); }
            set { var d = value - offsetMin; sd -= d; anchoredPosition += Vector2.Scale(d, Vector2.one - pv); }
        }
        public Vector2 offsetMax
        {
            get { return anchoredPosition + Vector2.Scale(sd, Vector2.one - pv); }
            set { var d = value - offsetMax; sd += d; anchoredPosition += Vector2.Scale(d, pv); }
        }
        public void GetLocalCorners(Vector3[] fourCornersArray)
        {
            var r = rect;
            fourCornersArray[0] = new Vector3(r.xMin, r.yMin, 0f);
            fourCornersArray[1] = new Vector3(r.xMin, r.yMax, 0f);
            fourCornersArray[2] = new Vector3(r.xMax, r.yMax, 0f);
            fourCornersArray[3] = new Vector3(r.xMax, r.yMin, 0f);
        }
        public void GetWorldCorners(Vector3[] fourCornersArray)
        {
            GetLocalCorners(fourCornersArray);
            for (int i = 0; i < 4; i++) fourCornersArray[i] = TransformPoint(fourCornersArray[i]);
        }
    }

    public class UnityException : Exception
    {
        public UnityException(string message) : base(message) { }
    }
}
