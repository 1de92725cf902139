// Stand-in for the Unity engine's object model (Unity can't be had here): objects, game objects, components, behaviours.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        // A destroyed object compares equal to null and converts to false.
        public static bool operator ==(Object a, Object b)
        {
            bool an = ReferenceEquals(a, null) || a.destroyed, bn = ReferenceEquals(b, null) || b.destroyed;
            return an || bn ? an && bn : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return o != null; }

        public static void Destroy(Object obj) { Host.DestroyNow(obj); }
        public static void Destroy(Object obj, float delay) { Host.Schedule(delay, () => Host.DestroyNow(obj)); }
        public static void DontDestroyOnLoad(Object obj)
        {
            GameObject go = obj as GameObject ?? (obj as Component)?.gameObject;
            go.transform.root.gameObject.keep = true;
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject source = original as GameObject ?? (original as Component).gameObject;
            GameObject copy = Host.Clone(source, null);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            if (original is GameObject) return copy as T;
            return copy.components[source.components.IndexOf(original as Component)] as T;
        }
        public override string ToString() { return name; }
    }

    public class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        internal bool keep;
        bool active = true;
        public string tag = "Untagged";
        public int layer;

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            Host.objects.Add(this);
            (Array.IndexOf(components, typeof(RectTransform)) >= 0 ? new RectTransform() : new Transform()).Attach(this);
            Host.roots.Add(transform);
            foreach (Type t in components) if (t != typeof(RectTransform)) AddComponent(t);
        }

        public Transform transform { get { return (Transform)components[0]; } }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy
        {
            get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            active = value;
            if (activeInHierarchy) Host.Awaken(this);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type);
            c.Attach(this);
            if (activeInHierarchy) Host.Awaken(this);
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components) if (c is T t && !c.destroyed) return t;
            return default(T);
        }

        public T GetComponentInChildren<T>()
        {
            T own = GetComponent<T>();
            if (own != null) return own;
            foreach (Transform child in transform.children)
            {
                if (!child.gameObject.activeSelf) continue;
                T found = child.gameObject.GetComponentInChildren<T>();
                if (found != null) return found;
            }
            return default(T);
        }

        public static GameObject Find(string name)
        {
            return Host.objects.Find(o => o.name == name && o.activeInHierarchy);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; private set; }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }

        internal void Attach(GameObject go)
        {
            gameObject = go;
            name = go.name;
            go.components.Add(this);
        }
        internal virtual void CopyTo(Component copy) { }
        internal Component CloneInto(GameObject go)
        {
            Component c = (Component)MemberwiseClone();
            c.Attach(go);
            if (c is MonoBehaviour m) m.awoken = m.started = false;
            return c;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
        public bool isActiveAndEnabled { get { return enabled && gameObject.activeInHierarchy; } }
    }

    public class Coroutine
    {
        internal IEnumerator routine;
        internal float resumeAt;
        internal int frame;
        internal MonoBehaviour owner;
    }

    public class YieldInstruction { }
    public class WaitForSeconds : YieldInstruction
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public void Invoke(string methodName, float time) { InvokeRepeating(methodName, time, -1); }
        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            MethodInfo m = Host.FindMethod(GetType(), methodName);
            if (m == null) { Debug.LogWarning("Trying to Invoke method: " + GetType().Name + "." + methodName + " couldn't be called."); return; }
            Host.Schedule(time, () => { if (!destroyed) m.Invoke(this, null); }, repeatRate, this);
        }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine c = new Coroutine { routine = routine, owner = this };
            Host.coroutines.Add(c);
            Host.Step(c);
            return c;
        }
        // Stops the coroutine that runs this very enumerator; a new enumerator stops nothing.
        public void StopCoroutine(IEnumerator routine) { Host.coroutines.RemoveAll(c => c.routine == routine); }
        public void StopAllCoroutines() { Host.coroutines.RemoveAll(c => ReferenceEquals(c.owner, this)); }
    }
}
