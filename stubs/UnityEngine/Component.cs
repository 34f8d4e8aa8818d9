// Stand-in for the Unity engine's Component and Behaviour (UnityEngine): a part of a GameObject; a
// Behaviour receives the engine's message methods (Awake, OnEnable, Start, Update, OnDisable, OnDestroy)
// through MonoBehaviour's lookup.
namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject go;

        public GameObject gameObject => go;
        public Transform transform => go == null ? null : go.transform;

        public override string name
        {
            get { return go == null ? base.name : go.name; }
            set { if (go == null) base.name = value; else go.name = value; }
        }

        public T GetComponent<T>() => go.GetComponent<T>();
        public void SendMessageUpwards(string methodName, object value) => go.SendMessageUpwards(methodName, value);

        // A copy for another GameObject (used by Instantiate); Behaviour and Transform reset their own state.
        internal virtual Component CloneFor(GameObject owner)
        {
            Component c = (Component)MemberwiseClone();
            c.go = owner;
            c.destroyed = false;
            return c;
        }

        internal override void DestroyNow()
        {
            if (destroyed) return;
            Finish();
            if (go != null) go.components.Remove(this);
        }

        // Destruction of this component (also as part of its GameObject's); Behaviour adds its messages.
        internal virtual void Finish() => destroyed = true;
    }

    public class Behaviour : Component
    {
        internal bool awoken, started, enableCalled;

        public bool isActiveAndEnabled => !destroyed && go != null && go.activeInHierarchy;

        internal override Component CloneFor(GameObject owner)
        {
            Behaviour b = (Behaviour)base.CloneFor(owner);
            b.awoken = b.started = b.enableCalled = false;
            return b;
        }

        // The object became active in the hierarchy (or this was added to an active object).
        internal void Activate()
        {
            if (!awoken)
            {
                awoken = true;
                Messages.Send(this, "Awake");
            }
            if (!enableCalled && isActiveAndEnabled)
            {
                enableCalled = true;
                Messages.Send(this, "OnEnable");
            }
        }

        // The object stopped being active in the hierarchy: OnDisable, and its coroutines and invokes end.
        internal void Deactivate()
        {
            if (enableCalled)
            {
                enableCalled = false;
                Messages.Send(this, "OnDisable");
            }
            Scheduler.StopAll(this);
        }

        // Destruction: OnDisable if enabled, OnDestroy if it ever woke.
        internal override void Finish()
        {
            Deactivate();
            if (awoken) Messages.Send(this, "OnDestroy");
            awoken = false;
            base.Finish();
        }
    }
}
