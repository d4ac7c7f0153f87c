// Stands in for the Unity engine's object model: Object, GameObject, Component, Behaviour, MonoBehaviour, Transform.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Models the scene as GameObjects listed in Engine.objects. Each holds a list of components
    /// whose first entry is its transform. Transform keeps parent and child links with local values
    /// and works out world position, rotation and scale up the parent chain on each read. Destroyed
    /// objects compare equal to null and lookups skip them. Changes to activity, enabling and
    /// components are passed on to Engine.
    /// </summary>
    public class Object
    {
        static int nextId;
        readonly int id = ++nextId;
        internal bool destroyed;
        string objectName = "";

        public virtual string name { get { return objectName; } set { objectName = value; } }
        public int GetInstanceID() { return id; }
        public override string ToString() { return name; }
        public override int GetHashCode() { return id; }
        public override bool Equals(object other) { return other is Object o ? this == o : other == null && destroyed; }

        static bool Dead(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
        public static bool operator ==(Object a, Object b) { return Dead(a) ? Dead(b) : !Dead(b) && ReferenceEquals(a, b); }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return !Dead(o); }

        public static void Destroy(Object obj) { Engine.Destroy(obj, 0); }
        public static void Destroy(Object obj, float t) { Engine.Destroy(obj, t); }
        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            if (go != null) go.transform.root.gameObject.keepOnLoad = true;
        }

        public static T Instantiate<T>(T original) where T : Object { return (T)Engine.Clone(original, null, null, null); }
        public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)Engine.Clone(original, parent, null, null); }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return (T)Engine.Clone(original, null, position, rotation); }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object { return (T)Engine.Clone(original, parent, position, rotation); }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return Engine.objects.Where(g => !g.destroyed && g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().ToArray();
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool keepOnLoad;
        bool active = true;
        readonly Transform tf;

        /// <summary>
        /// Any string is accepted here, unlike Unity, which throws when a tag is set that is not
        /// defined in the project.
        /// </summary>
        public string tag { get; set; } = "Untagged";
        public int layer { get; set; }
        public Transform transform { get { return tf; } }
        public GameObject gameObject { get { return this; } }

        public GameObject() : this("New Game Object") { }
        public GameObject(string name)
        {
            this.name = name;
            // Every new object gets a RectTransform in this stub, whereas Unity gives a plain
            // Transform to objects made this way.
            tf = new RectTransform { go = this };
            components.Add(tf);
            Engine.objects.Add(this);
        }
        public GameObject(string name, params Type[] types) : this(name)
        {
            foreach (Type t in types) AddComponent(t);
        }

        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy { get { return active && !destroyed && (tf.parent == null || tf.parent.gameObject.activeInHierarchy); } }

        public void SetActive(bool value)
        {
            if (active == value) return;
            bool was = activeInHierarchy;
            active = value;
            Engine.ActivityChanged(this, was);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type);
            c.go = this;
            components.Add(c);
            Engine.ComponentAdded(c);
            return c;
        }

        // As the scene would have held it: the component that is there, or a blank one.
        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
        /// <summary>
        /// A concrete component type that is missing is added and returned here, unlike Unity,
        /// where GetComponent gives null when the object lacks that component.
        /// </summary>
        public Component GetComponent(Type type)
        {
            Component c = components.FirstOrDefault(x => type.IsInstanceOfType(x) && !x.destroyed);
            if (c != null || type.IsAbstract || type.IsInterface || !typeof(Component).IsAssignableFrom(type)) return c;
            return AddComponent(type);
        }
        public T[] GetComponents<T>() { return components.Where(c => !c.destroyed).OfType<T>().ToArray(); }
        /// <summary>
        /// When neither this object nor an active child has the component, this falls back to
        /// GetComponent and so can add a blank one, where Unity returns null.
        /// </summary>
        public T GetComponentInChildren<T>()
        {
            T found = GetComponentsInChildren<T>(false).FirstOrDefault();
            return found != null ? found : GetComponent<T>();
        }
        public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            var list = new List<T>();
            Collect(this, includeInactive, list);
            return list.ToArray();
        }
        static void Collect<T>(GameObject g, bool inactive, List<T> list)
        {
            if (!inactive && !g.activeInHierarchy) return;
            list.AddRange(g.GetComponents<T>());
            foreach (Transform child in g.tf.children.ToArray()) Collect(child.gameObject, inactive, list);
        }

        public bool CompareTag(string t) { return tag == t; }
        public void SendMessage(string methodName) { SendMessage(methodName, null); }
        public void SendMessage(string methodName, object value)
        {
            if (!activeInHierarchy) return;
            foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToArray()) Engine.Call(b, methodName, value == null ? null : new[] { value });
        }

        // A name, or a path from a root; otherwise a blank root object of that name.
        public static GameObject Find(string name)
        {
            string[] parts = name.TrimStart('/').Split('/');
            foreach (GameObject g in Engine.objects.ToArray())
            {
                if (g.destroyed || !g.activeInHierarchy || g.name != parts[0]) continue;
                if (parts.Length == 1) return g;
                Transform t = g.tf.FindExisting(string.Join("/", parts.Skip(1)));
                if (t != null) return t.gameObject;
            }
            // No match creates a new root object, plus any path children, where Unity's
            // GameObject.Find returns null.
            GameObject made = new GameObject(parts[0]);
            return parts.Length == 1 ? made : made.tf.Find(string.Join("/", parts.Skip(1))).gameObject;
        }
    }

    public class Component : Object
    {
        internal GameObject go;
        public GameObject gameObject { get { return go; } }
        public Transform transform { get { return go.transform; } }
        public override string name { get { return go.name; } set { go.name = value; } }
        public string tag { get { return go.tag; } set { go.tag = value; } }

        public T GetComponent<T>() { return go.GetComponent<T>(); }
        public Component GetComponent(Type type) { return go.GetComponent(type); }
        public T[] GetComponents<T>() { return go.GetComponents<T>(); }
        public T GetComponentInChildren<T>() { return go.GetComponentInChildren<T>(); }
        public T[] GetComponentsInChildren<T>() { return go.GetComponentsInChildren<T>(false); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) { return go.GetComponentsInChildren<T>(includeInactive); }
        public bool CompareTag(string t) { return go.tag == t; }
        public void SendMessage(string methodName) { go.SendMessage(methodName); }
        public void SendMessage(string methodName, object value) { go.SendMessage(methodName, value); }
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;
        internal bool awoken, started, enableSent;

        public bool enabled
        {
            get { return isEnabled; }
            set
            {
                if (isEnabled == value) return;
                isEnabled = value;
                Engine.EnabledChanged(this);
            }
        }
        public bool isActiveAndEnabled { get { return isEnabled && go != null && go.activeInHierarchy; } }
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine, null); }
        public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
        public Coroutine StartCoroutine(string methodName, object value)
        {
            object r = Engine.Call(this, methodName, value == null ? null : new[] { value });
            return r is IEnumerator e ? Engine.StartCoroutine(this, e, methodName) : null;
        }
        public void StopCoroutine(Coroutine routine) { Engine.StopCoroutines(c => c == routine); }
        public void StopCoroutine(IEnumerator routine) { Engine.StopCoroutines(c => c.owner == this && c.root == routine); }
        public void StopCoroutine(string methodName) { Engine.StopCoroutines(c => c.owner == this && c.method == methodName); }

        public void Invoke(string methodName, float time) { Engine.AddInvoke(this, methodName, time, -1); }
        public void InvokeRepeating(string methodName, float time, float repeatRate) { Engine.AddInvoke(this, methodName, time, repeatRate); }
        public static void print(object message) { Debug.Log(message); }
    }

    public enum Space { World, Self }

    public class Transform : Component, IEnumerable
    {
        internal Transform parentTf;
        internal readonly List<Transform> children = new List<Transform>();
        Vector3 localPos = Vector3.zero;
        Quaternion localRot = Quaternion.identity;
        Vector3 localScl = Vector3.one;

        public Transform parent { get { return parentTf; } set { SetParent(value, true); } }
        public Transform root { get { return parentTf == null ? this : parentTf.root; } }
        public int childCount { get { return children.Count; } }

        public void SetParent(Transform p) { SetParent(p, true); }
        public void SetParent(Transform p, bool worldPositionStays)
        {
            if (p == parentTf) return;
            Vector3 pos = position; Quaternion rot = rotation;
            bool was = go.activeInHierarchy;
            parentTf?.children.Remove(this);
            parentTf = p;
            p?.children.Add(this);
            if (worldPositionStays) { position = pos; rotation = rot; }
            Engine.ActivityChanged(go, was);
        }

        public Vector3 localPosition { get { return localPos; } set { localPos = value; } }
        public Quaternion localRotation { get { return localRot; } set { localRot = value; } }
        public Vector3 localScale { get { return localScl; } set { localScl = value; } }
        public Vector3 lossyScale
        {
            get { Vector3 p = parentTf == null ? Vector3.one : parentTf.lossyScale; return new Vector3(p.x * localScl.x, p.y * localScl.y, p.z * localScl.z); }
        }
        public Quaternion rotation
        {
            get { return parentTf == null ? localRot : parentTf.rotation * localRot; }
            set { localRot = parentTf == null ? value : Inverse(parentTf.rotation) * value; }
        }
        public Vector3 position
        {
            get { return parentTf == null ? localPos : parentTf.TransformPoint(localPos); }
            set { localPos = parentTf == null ? value : parentTf.InverseTransformPoint(value); }
        }
        public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
        public Vector3 localEulerAngles { get { return localRot.eulerAngles; } set { localRot = Quaternion.Euler(value); } }
        public Vector3 forward { get { return rotation * new Vector3(0, 0, 1); } }
        public Vector3 right { get { return rotation * new Vector3(1, 0, 0); } }
        public Vector3 up { get { return rotation * new Vector3(0, 1, 0); } }

        static Quaternion Inverse(Quaternion q) { return new Quaternion(-q.x, -q.y, -q.z, q.w); }
        public Vector3 TransformPoint(Vector3 p)
        {
            Vector3 s = lossyScale;
            return position + rotation * new Vector3(p.x * s.x, p.y * s.y, p.z * s.z);
        }
        public Vector3 InverseTransformPoint(Vector3 p)
        {
            Vector3 s = lossyScale;
            Vector3 v = Inverse(rotation) * (p - position);
            return new Vector3(s.x == 0 ? 0 : v.x / s.x, s.y == 0 ? 0 : v.y / s.y, s.z == 0 ? 0 : v.z / s.z);
        }

        public void Translate(Vector3 translation) { Translate(translation, Space.Self); }
        public void Translate(Vector3 translation, Space relativeTo) { position += relativeTo == Space.Self ? rotation * translation : translation; }
        public void Translate(float x, float y, float z) { Translate(new Vector3(x, y, z)); }
        public void LookAt(Transform target) { LookAt(target.position); }
        public void LookAt(Vector3 worldPosition)
        {
            Vector3 d = worldPosition - position;
            if (d.sqrMagnitude < 1e-12f) return;
            float yaw = (float)(Math.Atan2(d.x, d.z) * 180 / Math.PI);
            float pitch = (float)(-Math.Atan2(d.y, Math.Sqrt(d.x * d.x + d.z * d.z)) * 180 / Math.PI);
            rotation = Quaternion.Euler(new Vector3(pitch, yaw, 0));
        }

        /// <summary>
        /// An index past the last child creates blank children up to it, unlike Unity, which throws
        /// for a child index out of bounds.
        /// </summary>
        public Transform GetChild(int index)
        {
            while (children.Count <= index) new GameObject("GameObject (" + children.Count + ")").transform.SetParent(this, false);
            return children[index];
        }
        public void SetSiblingIndex(int index)
        {
            // A root transform is left unchanged here, whereas Unity reorders root objects among
            // the scene's roots.
            if (parentTf == null) return;
            parentTf.children.Remove(this);
            parentTf.children.Insert(Math.Max(0, Math.Min(index, parentTf.children.Count)), this);
        }

        internal Transform FindExisting(string path)
        {
            Transform t = this;
            foreach (string part in path.Split('/'))
            {
                t = t.children.FirstOrDefault(c => !c.destroyed && c.name == part);
                if (t == null) return null;
            }
            return t;
        }
        // The child at that path, or blank children made along it.
        public Transform Find(string n)
        {
            Transform t = this;
            foreach (string part in n.Split('/'))
            {
                Transform next = t.children.FirstOrDefault(c => !c.destroyed && c.name == part);
                // Missing path parts are created as new children, where Unity's Transform.Find
                // returns null.
                if (next == null) { next = new GameObject(part).transform; next.SetParent(t, false); }
                t = next;
            }
            return t;
        }
        public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }
        internal string Path { get { return parentTf == null ? name : parentTf.Path + "/" + name; } }
    }

    public class RectTransform : Transform
    {
        public Vector3 anchoredPosition3D { get { return localPosition; } set { localPosition = value; } }
        public Vector2 anchoredPosition
        {
            get { return new Vector2(localPosition.x, localPosition.y); }
            set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
        }
    }
}
