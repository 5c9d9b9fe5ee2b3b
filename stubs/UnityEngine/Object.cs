// Engine stand-in (UnityEngine): objects, components, the hierarchy and behaviours. Plain: nothing is
// rendered or simulated; the frames are run by Engine (Engine.cs).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public partial class Object
    {
        static int nextId = 1;
        readonly int id = nextId++;
        string _name = "";
        internal bool destroyed;
        public HideFlags hideFlags;

        public virtual string name { get => _name; set => _name = value; }
        public override string ToString() => name + " (" + GetType().Name + ")";

        public static implicit operator bool(Object o) => !IsNull(o);
        static bool IsNull(Object o) => ReferenceEquals(o, null) || o.destroyed;
        public static bool operator ==(Object a, Object b)
        {
            bool an = IsNull(a), bn = IsNull(b);
            if (an || bn) return an && bn;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object o) => o is Object other ? this == other : o == null && destroyed;
        public override int GetHashCode() => id;

        public static T Instantiate<T>(T original) where T : Object => (T)Engine.Clone(original, null);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            T c = (T)Engine.Clone(original, null);
            Transform t = Engine.TransformOf(c);
            if (t != null) { t.position = position; t.rotation = rotation; }
            return c;
        }
        public static Object Instantiate(Object original) => Instantiate<Object>(original);

        public static void Destroy(Object obj) => Engine.Destroy(obj, 0);
        public static void Destroy(Object obj, float t) => Engine.Destroy(obj, t);
        public static void DestroyObject(Object obj) => Engine.Destroy(obj, 0);
        public static void DestroyObject(Object obj, float t) => Engine.Destroy(obj, t);
        public static void DontDestroyOnLoad(Object obj)
        {
            Transform t = Engine.TransformOf(obj);
            if (t != null) t.root.gameObject.keepOnLoad = true;
        }
        public static Object FindObjectOfType(Type type) => FindObjectsOfType(type).FirstOrDefault();
        public static T[] FindObjectsOfType<T>() where T : Object => FindObjectsOfType(typeof(T)).Cast<T>().ToArray();
        public static Object[] FindObjectsOfType(Type type)
        {
            if (typeof(GameObject).IsAssignableFrom(type))
                return Engine.Objects.Where(g => g.activeInHierarchy).ToArray();
            return Engine.Objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components)
                .Where(c => type.IsInstanceOfType(c) && (!(c is Behaviour b) || b.enabled)).ToArray();
        }
    }

    public enum HideFlags { None = 0, HideInHierarchy = 1, HideInInspector = 2, DontSave = 52, HideAndDontSave = 61 }
    public enum SendMessageOptions { RequireReceiver = 0, DontRequireReceiver = 1 }
    public enum PrimitiveType { Sphere, Capsule, Cylinder, Cube, Plane, Quad }

    public sealed partial class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelfValue = true;
        internal bool keepOnLoad;
        internal bool inScene;
        /// <summary>
        /// The layer is a plain field with no range check in this stub, unlike Unity, which rejects
        /// a layer outside 0 to 31.
        /// </summary>
        public int layer;
        /// <summary>
        /// Any string is accepted as a tag in this stub, and CompareTag and FindGameObjectWithTag
        /// only compare strings, unlike Unity, which throws for a tag that is not defined in the
        /// project.
        /// </summary>
        public string tag { get; set; } = "Untagged";

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, true) { }
        internal GameObject(string name, bool register)
        {
            this.name = name;
            components.Add(new Transform { gameObject = this });
            if (register) Engine.Register(this);
        }

        public Transform transform => (Transform)components[0];
        public GameObject gameObject => this;
        public bool activeSelf => activeSelfValue;
        public bool active { get => activeInHierarchy; set => SetActive(value); }
        public bool activeInHierarchy
        {
            get
            {
                if (destroyed) return false;
                for (Transform t = transform; t != null; t = t.parent)
                    if (!t.gameObject.activeSelfValue) return false;
                return true;
            }
        }

        public void SetActive(bool value)
        {
            if (activeSelfValue == value || destroyed) return;
            bool before = activeInHierarchy;
            activeSelfValue = value;
            if (before != activeInHierarchy) Engine.ActiveChanged(this, !before);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        /// <summary>
        /// RequireComponent is not read here: only the requested type is added, unlike Unity, which
        /// also adds the components that the type's RequireComponent attributes name.
        /// </summary>
        public Component AddComponent(Type type)
        {
            if (typeof(Transform).IsAssignableFrom(type)) return type.IsInstanceOfType(transform) ? transform : transform.BecomeRect();
            var c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            components.Add(c);
            Engine.ComponentAdded(c);
            return c;
        }
        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
        public Component GetComponent(Type type) => components.FirstOrDefault(c => !c.destroyed && type.IsInstanceOfType(c));
        public T[] GetComponents<T>() => components.Where(c => !c.destroyed && c is T).Cast<T>().ToArray();
        public T GetComponentInChildren<T>() => transform.GetComponentInChildren<T>();
        public T[] GetComponentsInChildren<T>(bool includeInactive) => transform.GetComponentsInChildren<T>(includeInactive);
        public bool CompareTag(string t) => tag == t;

        public void SendMessage(string method) => SendMessage(method, null, SendMessageOptions.RequireReceiver);
        public void SendMessage(string method, SendMessageOptions options) => SendMessage(method, null, options);
        public void SendMessage(string method, object value, SendMessageOptions options)
        {
            if (!Engine.Send(this, method, value) && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + method + " has no receiver!");
        }
        public void BroadcastMessage(string method, SendMessageOptions options) => BroadcastMessage(method, null, options);
        public void BroadcastMessage(string method, object value, SendMessageOptions options)
        {
            bool any = false;
            foreach (GameObject g in transform.SelfAndDescendants().Select(t => t.gameObject).ToList()) any |= Engine.Send(g, method, value);
            if (!any && options == SendMessageOptions.RequireReceiver) Debug.LogError("BroadcastMessage " + method + " has no receiver!");
        }

        /// <summary>By name among active objects; a name with '/' is a path from a root ('/' first) or from any object.</summary>
        public static GameObject Find(string name)
        {
            bool fromRoot = name.StartsWith("/");
            string[] parts = name.Trim('/').Split('/');
            foreach (GameObject g in Engine.Objects)
            {
                if (g.name != parts[0] || !g.activeInHierarchy || (fromRoot && g.transform.parent != null)) continue;
                Transform t = parts.Length == 1 ? g.transform : g.transform.Find(string.Join("/", parts.Skip(1)));
                if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
            }
            return null;
        }
        public static GameObject FindGameObjectWithTag(string tag) => Engine.Objects.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);
    }

    public partial class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject?.transform;
        public override string name { get => gameObject != null ? gameObject.name : base.name; set { if (gameObject != null) gameObject.name = value; else base.name = value; } }
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T[] GetComponents<T>() => gameObject.GetComponents<T>();
        public T GetComponentInChildren<T>() => GetComponentInChildren<T>(false);
        public T GetComponentInChildren<T>(bool includeInactive) => GetComponentsInChildren<T>(includeInactive).FirstOrDefault();
        public T[] GetComponentsInChildren<T>() => GetComponentsInChildren<T>(false);
        public T[] GetComponentsInChildren<T>(bool includeInactive) =>
            transform.SelfAndDescendants().Where(t => includeInactive || t.gameObject.activeInHierarchy)
                .SelectMany(t => t.gameObject.GetComponents<T>()).ToArray();
        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.parent)
            {
                T c = t.gameObject.GetComponent<T>();
                if (c != null && !(c is Object o && !o)) return c;
            }
            return default;
        }
        public bool CompareTag(string t) => gameObject.tag == t;
        public void SendMessage(string method) => gameObject.SendMessage(method);
        public void SendMessage(string method, SendMessageOptions options) => gameObject.SendMessage(method, options);
    }

    public partial class Behaviour : Component
    {
        bool _enabled = true;
        public bool enabled
        {
            get => _enabled;
            set
            {
                if (_enabled == value) return;
                _enabled = value;
                if (gameObject != null && gameObject.activeInHierarchy && this is MonoBehaviour mb) Engine.EnabledChanged(mb, value);
            }
        }
    }

    public partial class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public void Invoke(string method, float time) => Engine.AddInvoke(this, method, time, -1);
        public void CancelInvoke(string method) => Engine.CancelInvoke(this, method);

        public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine, null);
        public Coroutine StartCoroutine(string method) => StartCoroutine(method, null);
        public Coroutine StartCoroutine(string method, object value)
        {
            MethodInfo m = Engine.FindMethod(GetType(), method, value == null ? 0 : 1) ?? Engine.FindMethod(GetType(), method, 0);
            if (m == null) { Debug.LogError("Coroutine '" + method + "' couldn't be started!"); return null; }
            var routine = (IEnumerator)m.Invoke(this, m.GetParameters().Length == 1 ? new[] { value } : null);
            return Engine.StartCoroutine(this, routine, method);
        }
        public void StopCoroutine(IEnumerator routine) => Engine.StopCoroutines(this, c => c.routine == routine);
        public void StopCoroutine(Coroutine routine) => Engine.StopCoroutines(this, c => c == routine);
        public void StopCoroutine(string method) => Engine.StopCoroutines(this, c => c.method == method);
        public void StopAllCoroutines() => Engine.StopCoroutines(this, c => true);

        public static void print(object message) => Debug.Log(message);
    }

    public partial class Transform : Component, IEnumerable
    {
        Transform _parent;
        internal readonly List<Transform> children = new List<Transform>();
        Vector3 _localPosition;
        Quaternion _localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        public Transform parent { get => _parent; set => SetParent(value, true); }
        public void SetParent(Transform p) => SetParent(p, true);
        /// <summary>
        /// Only position and rotation are kept when worldPositionStays is true, and localScale is
        /// left as it was, unlike Unity, which also changes the local scale to keep the world scale
        /// where it can.
        /// </summary>
        public void SetParent(Transform p, bool worldPositionStays)
        {
            Vector3 pos = position; Quaternion rot = rotation;
            bool wasActive = gameObject.activeInHierarchy;
            _parent?.children.Remove(this);
            _parent = p;
            p?.children.Add(this);
            if (worldPositionStays) { position = pos; rotation = rot; }
            if (wasActive != gameObject.activeInHierarchy) Engine.ActiveChanged(gameObject, !wasActive);
        }
        /// <summary>Swaps this transform for a RectTransform in place, keeping its links and values.</summary>
        internal RectTransform BecomeRect()
        {
            var r = new RectTransform { gameObject = gameObject, _parent = _parent, _localPosition = _localPosition, _localRotation = _localRotation, localScale = localScale };
            r.children.AddRange(children);
            foreach (Transform c in children) c._parent = r;
            if (_parent != null) _parent.children[_parent.children.IndexOf(this)] = r;
            gameObject.components[0] = r;
            return r;
        }
        public Transform root { get { Transform t = this; while (t._parent != null) t = t._parent; return t; } }
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
        public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();
        internal IEnumerable<Transform> SelfAndDescendants()
        {
            yield return this;
            foreach (Transform c in children.ToList())
                foreach (Transform d in c.SelfAndDescendants()) yield return d;
        }

        /// <summary>A child by name, or a path of names separated by '/'; active or not.</summary>
        public Transform Find(string n)
        {
            Transform t = this;
            foreach (string part in n.Split('/'))
            {
                t = t.children.FirstOrDefault(c => c.gameObject.name == part);
                if (t == null) return null;
            }
            return t;
        }
        public Transform FindChild(string n) => Find(n);

        public Vector3 localPosition { get => _localPosition; set => _localPosition = value; }
        public Quaternion localRotation { get => _localRotation; set => _localRotation = value; }
        public Vector3 localEulerAngles { get => _localRotation.eulerAngles; set => _localRotation = Quaternion.Euler(value); }
        public Vector3 lossyScale => _parent == null ? localScale : Vector3.Scale(_parent.lossyScale, localScale);
        public Vector3 position
        {
            get => _parent == null ? _localPosition : _parent.TransformPoint(_localPosition);
            set => _localPosition = _parent == null ? value : _parent.InverseTransformPoint(value);
        }
        public Quaternion rotation
        {
            get => _parent == null ? _localRotation : _parent.rotation * _localRotation;
            set => _localRotation = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * value;
        }
        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }

        public Vector3 TransformPoint(Vector3 p) => position + rotation * Vector3.Scale(lossyScale, p);
        public Vector3 InverseTransformPoint(Vector3 p)
        {
            Vector3 s = lossyScale;
            Vector3 l = Quaternion.Inverse(rotation) * (p - position);
            return new Vector3(s.x == 0 ? 0 : l.x / s.x, s.y == 0 ? 0 : l.y / s.y, s.z == 0 ? 0 : l.z / s.z);
        }
        public void Rotate(Vector3 euler) => Rotate(euler, Space.Self);
        public void Rotate(float x, float y, float z) => Rotate(new Vector3(x, y, z), Space.Self);
        public void Rotate(Vector3 euler, Space space)
        {
            Quaternion q = Quaternion.Euler(euler);
            if (space == Space.Self) localRotation = localRotation * q;
            else rotation = q * rotation;
        }
        public void LookAt(Transform target) => LookAt(target.position);
        public void LookAt(Vector3 target) { if (target != position) rotation = Quaternion.LookRotation(target - position); }
    }

    public enum Space { World = 0, Self = 1 }

    [AttributeUsage(AttributeTargets.Field)] public class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public class TooltipAttribute : Attribute { public TooltipAttribute(string t) { } }
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)] public class HeaderAttribute : Attribute { public HeaderAttribute(string t) { } }
    [AttributeUsage(AttributeTargets.Field)] public class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)] public class RequireComponent : Attribute { public RequireComponent(Type t) { } }
    [AttributeUsage(AttributeTargets.Class)] public class AddComponentMenu : Attribute { public AddComponentMenu(string m) { } }
    [AttributeUsage(AttributeTargets.Method)] public class ContextMenu : Attribute { public ContextMenu(string m) { } }
}
