// Stand-in for the Unity engine's Object (UnityEngine): the base of every engine object, with the engine's
// null semantics (a destroyed object equals null and is false in `if (obj)`), Instantiate, Destroy at the
// end of the frame and DontDestroyOnLoad.
namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        string objectName = "";

        public virtual string name { get { return objectName; } set { objectName = value; } }

        static bool IsNull(Object o) => (object)o == null || o.destroyed;

        public static implicit operator bool(Object exists) => !IsNull(exists);

        public static bool operator ==(Object x, Object y)
        {
            bool xn = IsNull(x), yn = IsNull(y);
            if (xn || yn) return xn && yn;
            return ReferenceEquals(x, y);
        }

        public static bool operator !=(Object x, Object y) => !(x == y);

        public override bool Equals(object other)
        {
            if (other == null) return IsNull(this);
            Object o = other as Object;
            return (object)o != null && this == o;
        }

        public override int GetHashCode() => base.GetHashCode();

        public override string ToString() => name + " (" + GetType().FullName + ")";

        // A copy of this object (GameObject copies its whole hierarchy).
        internal virtual Object CloneObject()
        {
            Object copy = (Object)MemberwiseClone();
            copy.destroyed = false;
            copy.objectName = objectName + "(Clone)";
            return copy;
        }

        public static Object Instantiate(Object original)
        {
            if (IsNull(original))
            {
                Debug.LogError("Instantiate: the object to instantiate is null");
                return null;
            }
            return original.CloneObject();
        }

        public static void Destroy(Object obj)
        {
            if (!IsNull(obj)) EngineLoop.QueueDestroy(obj);
        }

        // Objects are never unloaded here, so this only marks intent.
        public static void DontDestroyOnLoad(Object target) { }

        // Destroys this object now (called at the end of the frame or by EngineLoop.Reset).
        internal virtual void DestroyNow() => destroyed = true;
    }

    // Stand-in for the engine's AsyncOperation: the work here is always done at once.
    public class AsyncOperation : YieldInstruction { }
}
