// Stand-in for the Unity engine's Transform and RectTransform (UnityEngine): the object hierarchy
// (parent, children in sibling order, Find by name or path) with local position, rotation and scale, and
// the UI rectangle (pivot, sizeDelta, anchoredPosition). World values ignore rotation; SetParent
// keeps the local values.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        internal Transform parentT;
        internal List<Transform> children = new List<Transform>();

        public Vector3 localPosition { get; set; }
        public Vector3 localScale { get; set; } = Vector3.one;

        public Quaternion localRotation { get; set; } = Quaternion.identity;

        public Vector3 localEulerAngles
        {
            get { return localRotation.eulerAngles; }
            set { localRotation = Quaternion.Euler(value.x, value.y, value.z); }
        }

        public Vector3 position => parentT == null ? localPosition : parentT.position + Vector3.Scale(parentT.Scale, localPosition);

        Vector3 Scale => parentT == null ? localScale : Vector3.Scale(parentT.Scale, localScale);

        public Transform parent => parentT;

        public int childCount => children.Count;

        public Transform GetChild(int index) => children[index];

        public int GetSiblingIndex() => parentT == null ? 0 : parentT.children.IndexOf(this);

        public void SetSiblingIndex(int index)
        {
            if (parentT == null) return;
            List<Transform> list = parentT.children;
            list.Remove(this);
            list.Insert(System.Math.Max(0, System.Math.Min(index, list.Count)), this);
        }

        /// <summary>
        /// Unity's one-argument SetParent keeps the world position by changing the local values;
        /// this one leaves the local values as they were, so the child's world position follows its
        /// new parent.
        /// </summary>
        public void SetParent(Transform parent)
        {
            if (parent == (object)parentT) return;
            for (Transform t = parent; t != null; t = t.parentT)
            {
                if (t != (object)this) continue;
                Debug.LogError("SetParent: " + name + " cannot be a child of itself or of its own child");
                return;
            }
            bool was = go.activeInHierarchy;
            if (parentT != null) parentT.children.Remove(this);
            parentT = parent;
            if (parent != null) parent.children.Add(this);
            if (was != go.activeInHierarchy) GameObject.SetLive(go, !was);
        }

        // A direct child by name, or a descendant by a path "A/B".
        public Transform Find(string name)
        {
            Transform t = this;
            foreach (string part in name.Split('/'))
            {
                Transform next = null;
                foreach (Transform c in t.children)
                    if (c.name == part) { next = c; break; }
                if (next == null) return null;
                t = next;
            }
            return t;
        }

        internal override Component CloneFor(GameObject owner)
        {
            Transform t = (Transform)base.CloneFor(owner);
            t.parentT = null;
            t.children = new List<Transform>();
            return t;
        }

        // Only its GameObject's destruction ends a Transform.
        internal override void DestroyNow()
        {
            if (!destroyed) Debug.LogError("Destroying the Transform component is not allowed; destroy the GameObject instead");
        }
    }

    public class RectTransform : Transform
    {
        public enum Axis { Horizontal, Vertical }

        /// <summary>
        /// Unlike Unity's pivot, this one cannot be set and stays at the centre, so rect, offsetMin
        /// and offsetMax are always computed around (0.5, 0.5).
        /// </summary>
        public Vector2 pivot { get; } = new Vector2(0.5f, 0.5f);
        public Vector2 sizeDelta { get; set; } = new Vector2(100, 100);
        public Vector2 anchoredPosition { get; set; }

        /// <summary>
        /// There are no anchors here, so sizeDelta is taken as the whole size, as in Unity only
        /// when both anchors coincide.
        /// </summary>
        public Rect rect
        {
            get
            {
                Vector2 size = sizeDelta;
                return new Rect(-pivot.x * size.x, -pivot.y * size.y, size.x, size.y);
            }
        }

        public Vector2 offsetMin
        {
            get { return anchoredPosition - Vector2.Scale(sizeDelta, pivot); }
            set
            {
                Vector2 d = value - offsetMin;
                sizeDelta -= d;
                anchoredPosition += Vector2.Scale(d, Vector2.one - pivot);
            }
        }

        public Vector2 offsetMax
        {
            get { return anchoredPosition + Vector2.Scale(sizeDelta, Vector2.one - pivot); }
            set
            {
                Vector2 d = value - offsetMax;
                sizeDelta += d;
                anchoredPosition += Vector2.Scale(d, pivot);
            }
        }

        public void SetSizeWithCurrentAnchors(Axis axis, float size)
        {
            Vector2 s = sizeDelta;
            if (axis == Axis.Horizontal) s.x = size; else s.y = size;
            sizeDelta = s;
        }
    }
}
