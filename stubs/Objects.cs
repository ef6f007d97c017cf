// Engine stand-in (not the engine): objects, components and their lookups, written from the calls of
// the game's scripts. It draws nothing and simulates no physics; Host.cs does the host's part.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        string objectName;
        internal bool destroyed;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        static bool IsNull(Object o) => ReferenceEquals(o, null) || o.destroyed;
        public static bool operator ==(Object a, Object b) => IsNull(a) || IsNull(b) ? IsNull(a) && IsNull(b) : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object o) => o == null ? destroyed : ReferenceEquals(this, o);
        public override int GetHashCode() => base.GetHashCode();
        public override string ToString() => name;

        public static Object Instantiate(Object original)
        {
            var t = original is Component c ? c.transform : ((GameObject)original).transform;
            return Clone(original, t.position, t.rotation);
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Clone(original, position, rotation);

        static Object Clone(Object original, Vector3 position, Quaternion rotation)
        {
            if (original is Component comp)
            {
                var copy = (GameObject)Clone(comp.gameObject, position, rotation);
                return copy.components[comp.gameObject.components.IndexOf(comp)];
            }
            var go = (GameObject)original;
            var root = Copy(go, null);
            root.name = go.name + "(Clone)";
            root.transform.rotation = rotation;
            root.transform.position = position;
            return root;
        }

        static GameObject Copy(GameObject src, Transform parent)
        {
            var go = new GameObject(src.name) { tag = src.tag, active = src.active };
            go.transform.position = src.transform.position;
            go.transform.rotation = src.transform.rotation;
            go.transform.parent = parent;
            foreach (var c in src.components.Skip(1))
            {
                // A behaviour is made by its parameterless constructor and gets the public fields;
                // the engine's own components get all their values.
                var copy = go.AddComponent(c.GetType());
                // Unity also copies private fields marked SerializeField, which a cloned behaviour
                // loses here.
                var flags = BindingFlags.Instance | BindingFlags.Public | (c is MonoBehaviour ? 0 : BindingFlags.NonPublic);
                for (var t = c.GetType(); t != typeof(Component); t = t.BaseType)
                    foreach (var f in t.GetFields(flags | BindingFlags.DeclaredOnly))
                        if (!f.IsInitOnly) f.SetValue(copy, f.GetValue(c));
                if (copy is Renderer r && r.material != null) r.material = new Material { color = r.material.color, mainTextureOffset = r.material.mainTextureOffset };
            }
            foreach (var child in src.transform.children) Copy(child.gameObject, go.transform);
            return go;
        }

        public static void Destroy(Object obj) { Destroy(obj, 0); }
        public static void Destroy(Object obj, float t)
        {
            if (!IsNull(obj)) Host.destroys.Add((obj, Time.time + t));
        }

        internal virtual void DestroyNow() { destroyed = true; }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true;

        public string tag = "Untagged";
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = (Transform)Add(new Transform());
            Host.objects.Add(this);
        }

        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            active = value;
            // A coroutine stops when its owner is deactivated.
            if (!value) Host.routines.RemoveAll(r => !r.owner.gameObject.activeInHierarchy);
        }

        internal Component Add(Component c)
        {
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        /// <summary>The host's (the scene's) part: puts a new component on the object.</summary>
        public Component AddComponent(Type type) => Add((Component)Activator.CreateInstance(type));
        /// <summary>
        /// Unity calls Awake and OnEnable as a component is added, but here nothing runs until
        /// Host.Step calls Start.
        /// </summary>
        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);
        public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));
        public Component GetComponent(string type) => components.FirstOrDefault(c => c.GetType().Name == type);
        public Component[] GetComponents(Type type) => components.Where(type.IsInstanceOfType).ToArray();

        internal IEnumerable<GameObject> Tree() => new[] { this }.Concat(transform.children.SelectMany(c => c.gameObject.Tree()));
        public Component GetComponentInChildren(Type type) => GetComponentsInChildren(type).FirstOrDefault();
        public Component[] GetComponentsInChildren(Type type) =>
            Tree().Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents(type)).ToArray();

        public void SendMessage(string method) { SendMessage(method, null); }
        public void SendMessage(string method, object value)
        {
            // Unity reports a missing receiver as an error, while here it is a plain log line.
            if (!Host.Deliver(this, method, value)) Debug.Log("SendMessage " + method + " has no receiver!");
        }

        /// <summary>
        /// Unity's GameObject.Find also takes a path with slashes, but here only an exact name
        /// matches.
        /// </summary>
        public static GameObject Find(string name) => Host.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
        /// <summary>
        /// A tag that is not defined gives null here, unlike Unity, which throws.
        /// </summary>
        public static GameObject FindWithTag(string tag) => Host.objects.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);

        internal override void DestroyNow()
        {
            foreach (var g in Tree().ToList())
            {
                g.destroyed = true;
                g.components.ForEach(c => c.destroyed = true);
                Host.objects.Remove(g);
            }
            transform.parent = null;
            Host.routines.RemoveAll(r => r.owner.destroyed);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        public Component GetComponent(Type type) => gameObject.GetComponent(type);
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
        public Component GetComponent(string type) => gameObject.GetComponent(type);
        public Component[] GetComponentsInChildren(Type type) => gameObject.GetComponentsInChildren(type);

        public void SendMessage(string method) { gameObject.SendMessage(method, null); }
        public void SendMessage(string method, object value) { gameObject.SendMessage(method, value); }
        public void SendMessageUpwards(string method)
        {
            bool received = false;
            for (var t = transform; t != null; t = t.parent) received |= Host.Deliver(t.gameObject, method, null);
            if (!received) Debug.Log("SendMessage " + method + " has no receiver!");
        }

        internal override void DestroyNow()
        {
            destroyed = true;
            gameObject.components.Remove(this);
            Host.routines.RemoveAll(r => r.owner == this);
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        /// <summary>
        /// Unity's StartCoroutine returns a Coroutine handle, but here nothing is returned.
        /// </summary>
        public void StartCoroutine(IEnumerator routine) { Host.Run(new Host.Routine { owner = this, body = routine }); }
        public void StartCoroutine(string method) { StartCoroutine(method, null); }
        public void StartCoroutine(string method, object value)
        {
            var body = (IEnumerator)Host.Call(this, method, value);
            if (body != null) Host.Run(new Host.Routine { owner = this, body = body, name = method });
        }
        public void StopCoroutine(string method) { Host.routines.RemoveAll(r => r.owner == this && r.name == method); }
    }

    public class Transform : Component
    {
        Vector3 pos;
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();

        /// <summary>
        /// Setting rotation turns only this transform. In Unity the children turn with it, but here
        /// only position changes carry over to children.
        /// </summary>
        public Quaternion rotation = Quaternion.identity;

        public Vector3 position
        {
            get { return pos; }
            set
            {
                var delta = value - pos;
                pos = value;
                foreach (var c in children) c.position += delta;
            }
        }

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        public int childCount => children.Count;
        public Transform GetChild(int i) => children[i];
        /// <summary>
        /// Unity's Transform.Find also takes a slash path, but here only a direct child's exact
        /// name matches.
        /// </summary>
        public Transform Find(string name) => children.FirstOrDefault(c => c.name == name);

        public Vector3 up => rotation * Vector3.up;
        public Vector3 forward => rotation * Vector3.forward;

        public void Translate(Vector3 v) { position += rotation * v; }
        public void Translate(float x, float y, float z) { Translate(new Vector3(x, y, z)); }
        public void Translate(float x, float y, float z, Space space)
        {
            if (space == Space.World) position += new Vector3(x, y, z); else Translate(x, y, z);
        }

        public void Rotate(Vector3 axis, float angle) { rotation = rotation * Quaternion.AngleAxis(angle, axis); }
        public void Rotate(Vector3 eulerAngles) { rotation = rotation * Quaternion.Euler(eulerAngles); }
        public void Rotate(float x, float y, float z) { Rotate(new Vector3(x, y, z)); }
        public void LookAt(Transform target) { rotation = Quaternion.LookRotation(target.position - position); }
    }

    public enum Space { World, Self }
}
