// Stand-in for the Unity engine's GameObject (UnityEngine): a named object with an active flag, a list of
// components and always a RectTransform as its transform. Scene objects are known to EngineLoop; asset
// objects (loaded prefabs) are templates outside the scene that only Instantiate brings in.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal readonly bool isAsset;
        RectTransform tr;
        bool active = true;

        public GameObject(string name) : this(name, false, new RectTransform()) { }

        internal GameObject(string name, bool asset, RectTransform transform)
        {
            this.name = name;
            isAsset = asset;
            tr = transform;
            tr.go = this;
            components.Add(tr);
            if (!asset) EngineLoop.objects.Add(this);
        }

        public Transform transform => tr;
        public GameObject gameObject => this;
        public bool activeSelf => active;

        public bool activeInHierarchy
        {
            get { return !destroyed && !isAsset && active && (tr.parent == null || tr.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            if (active == value) return;
            bool was = activeInHierarchy;
            active = value;
            if (was != activeInHierarchy) SetLive(this, !was);
        }

        // Runs Awake/OnEnable (live) or OnDisable (not live) over a hierarchy whose activeInHierarchy changed.
        internal static void SetLive(GameObject go, bool live)
        {
            foreach (Component c in go.components.ToArray())
            {
                Behaviour b = c as Behaviour;
                if (b == null || b.destroyed) continue;
                if (live) b.Activate(); else b.Deactivate();
            }
            foreach (Transform child in go.tr.children.ToArray())
                if (child.gameObject.active) SetLive(child.gameObject, live);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type componentType)
        {
            if (componentType == null || !typeof(Component).IsAssignableFrom(componentType) || componentType.IsAbstract)
            {
                Debug.LogError("AddComponent: cannot add " + (componentType == null ? "null" : componentType.FullName) + " to " + name);
                return null;
            }
            if (typeof(Transform).IsAssignableFrom(componentType)) return tr;
            Component c = (Component)Activator.CreateInstance(componentType, true);
            c.go = this;
            components.Add(c);
            Behaviour b = c as Behaviour;
            if (b != null && !isAsset)
            {
                EngineLoop.behaviours.Add(b);
                if (activeInHierarchy) b.Activate();
            }
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components) if (c is T) return (T)(object)c;
            return default(T);
        }

        public Component GetComponent(Type type)
        {
            foreach (Component c in components) if (type.IsInstanceOfType(c)) return c;
            return null;
        }

        // By the component's class name (simple or full), as the engine does.
        public Component GetComponent(string type)
        {
            foreach (Component c in components)
                if (c.GetType().Name == type || c.GetType().FullName == type) return c;
            return null;
        }

        // A live active object by name; "A/B" finds A and then its descendant B.
        public static GameObject Find(string name)
        {
            int slash = name.IndexOf('/');
            string head = slash < 0 ? name : name.Substring(0, slash);
            foreach (GameObject go in EngineLoop.objects)
            {
                if (go.name != head || !go.activeInHierarchy) continue;
                if (slash < 0) return go;
                Transform t = go.tr.Find(name.Substring(slash + 1));
                if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
            }
            return null;
        }

        public void SendMessage(string methodName, object value)
        {
            if (!Deliver(methodName, value))
                Debug.LogError("SendMessage " + methodName + " has no receiver! (" + name + ")");
        }

        public void SendMessageUpwards(string methodName, object value)
        {
            bool any = false;
            for (Transform t = tr; t != null; t = t.parent) any |= t.gameObject.Deliver(methodName, value);
            if (!any) Debug.LogError("SendMessage " + methodName + " has no receiver! (" + name + ")");
        }

        bool Deliver(string methodName, object value)
        {
            if (!activeInHierarchy) return false;
            bool any = false;
            foreach (Component c in components.ToArray())
            {
                if (!(c is MonoBehaviour) || c.destroyed) continue;
                MethodInfo m = Messages.Find(c.GetType(), methodName, 1);
                if (m != null) Messages.Run(m, c, new object[] { value });
                else if ((m = Messages.Find(c.GetType(), methodName, 0)) != null) Messages.Run(m, c, null);
                any |= m != null;
            }
            return any;
        }

        // Deep copy of the hierarchy: components are copied field by field (shallow); references to
        // objects inside the copied hierarchy are pointed at their copies. Then Awake/OnEnable run.
        internal override Object CloneObject()
        {
            Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            GameObject copy = Copy(this, null, map);
            copy.name = name + "(Clone)";
            foreach (Object o in map.Values)
                if (o is Component && !(o is Transform)) Remap((Component)o, map);
            if (copy.activeInHierarchy) SetLive(copy, true);
            return copy;
        }

        static GameObject Copy(GameObject src, Transform parent, Dictionary<Object, Object> map)
        {
            GameObject go = new GameObject(src.name, false, (RectTransform)src.tr.CloneFor(null));
            go.active = src.active;
            map[src] = go;
            map[src.tr] = go.tr;
            foreach (Component c in src.components)
            {
                if (c == src.tr || c.destroyed) continue;
                // CloneFor copies every field, private and non-serialized ones too, whereas
                // Unity's Instantiate copies only serialized fields and leaves the others as a new
                // instance has them.
                Component k = c.CloneFor(go);
                go.components.Add(k);
                map[c] = k;
                if (k is Behaviour) EngineLoop.behaviours.Add((Behaviour)k);
            }
            if (parent != null)
            {
                go.tr.parentT = parent;
                parent.children.Add(go.tr);
            }
            foreach (Transform child in src.tr.children) Copy(child.gameObject, go.tr, map);
            return go;
        }

        static void Remap(Component c, Dictionary<Object, Object> map)
        {
            for (Type t = c.GetType(); t != typeof(Object); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                {
                    // Only references held directly in a field are redirected; references inside
                    // arrays or lists keep pointing at the originals, whereas Unity's Instantiate
                    // also redirects references in serialized arrays and lists.
                    if (!f.FieldType.IsClass || f.IsInitOnly) continue;
                    Object v = f.GetValue(c) as Object;
                    Object repl;
                    if ((object)v != null && map.TryGetValue(v, out repl) && f.FieldType.IsInstanceOfType(repl)) f.SetValue(c, repl);
                }
            }
        }

        internal override void DestroyNow()
        {
            if (destroyed) return;
            if (activeInHierarchy) SetLive(this, false);
            if (tr.parent != null) tr.parent.children.Remove(tr);
            tr.parentT = null;
            DestroyTree(this);
        }

        static void DestroyTree(GameObject go)
        {
            foreach (Transform child in go.tr.children.ToArray()) DestroyTree(child.gameObject);
            foreach (Component c in go.components.ToArray()) c.Finish();
            go.destroyed = true;
            EngineLoop.objects.Remove(go);
        }
    }
}
