// Stand-in for the engine's Transform (UnityEngine): hierarchy, local and world placement.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        Transform parentField;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition { get; set; }
        public Quaternion localRotation { get; set; } = Quaternion.identity;
        public Vector3 localScale { get; set; } = Vector3.one;

        public Transform parent { get { return parentField; } }
        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }
        public void SetAsLastSibling() { if (parentField != null) { parentField.children.Remove(this); parentField.children.Add(this); } }

        public void SetParent(Transform p, bool worldPositionStays = true)
        {
            if (ReferenceEquals(p, parentField)) return;
            bool was = gameObject.activeInHierarchy;
            Vector3 pos = position, scale = lossyScale;
            Quaternion rot = rotation;
            parentField?.children.Remove(this);
            parentField = p;
            p?.children.Add(this);
            if (worldPositionStays)
            {
                Vector3 ps = p == null ? Vector3.one : p.lossyScale;
                position = pos;
                rotation = rot;
                localScale = new Vector3(scale.x / ps.x, scale.y / ps.y, scale.z / ps.z);
            }
            if (was != gameObject.activeInHierarchy) Engine.Activate(gameObject, !was);
        }

        public Transform Find(string path)
        {
            Transform t = this;
            foreach (var part in path.Split('/'))
            {
                Transform found = null;
                foreach (var c in t.children) if (c.gameObject.name == part && !c.destroyed) { found = c; break; }
                if (found == null) return null;
                t = found;
            }
            return t;
        }

        public Vector3 lossyScale
        {
            get { return parentField == null ? localScale : Vector3.Scale(parentField.lossyScale, localScale); }
        }

        public Quaternion rotation
        {
            get { return parentField == null ? localRotation : parentField.rotation * localRotation; }
            set
            {
                Quaternion q = Quaternion.Normalize(value);
                localRotation = parentField == null ? q : Quaternion.Inverse(parentField.rotation) * q;
            }
        }

        public Vector3 position
        {
            get { return parentField == null ? localPosition : parentField.TransformPoint(localPosition); }
            set { localPosition = parentField == null ? value : parentField.InverseTransformPoint(value); }
        }

        public Vector3 eulerAngles
        {
            get { return rotation.eulerAngles; }
            set { rotation = Quaternion.Euler(value); }
        }

        public Vector3 TransformPoint(Vector3 p) { return position + rotation * Vector3.Scale(lossyScale, p); }

        public Vector3 InverseTransformPoint(Vector3 p)
        {
            Vector3 s = lossyScale, v = Quaternion.Inverse(rotation) * (p - position);
            return new Vector3(v.x / s.x, v.y / s.y, s.z == 0 ? 0 : v.z / s.z);
        }

        public Vector3 TransformDirection(Vector3 d) { return rotation * d; }

        /// <summary>Moves in this object's own space.</summary>
        public void Translate(Vector3 translation) { position = position + rotation * translation; }

        public void Rotate(Vector3 axis, float angle) { localRotation = localRotation * Quaternion.AngleAxis(angle, axis); }

        /// <summary>Self first, then the children in order; inactive objects skipped unless asked for.</summary>
        public new T GetComponentInChildren<T>(bool includeInactive = false)
        {
            if (!includeInactive && !gameObject.activeInHierarchy) return default(T);
            T own = gameObject.GetComponent<T>();
            if (own != null) return own;
            foreach (var c in children)
            {
                if (!includeInactive && !c.gameObject.activeSelf) continue;
                T found = c.GetComponentInChildren<T>(includeInactive);
                if (found != null) return found;
            }
            return default(T);
        }
    }
}
