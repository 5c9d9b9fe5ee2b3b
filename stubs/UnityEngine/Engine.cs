// Engine stand-in (UnityEngine): the player loop the host drives. It keeps the live objects, calls the
// behaviours' messages (Awake, OnEnable, Start, Update, ...), runs Invoke and coroutines on game time,
// destroys at the end of a frame, and loads scenes through builders the host registers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static partial class Engine
    {
        internal static readonly List<GameObject> Objects = new List<GameObject>();
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        static readonly List<InvokeEntry> invokes = new List<InvokeEntry>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<(Object obj, float time)> pendingDestroy = new List<(Object, float)>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly List<string> sceneOrder = new List<string>();
        static AsyncOperation pendingLoad;
        internal static string activeScene = "";

        /// <summary>Game time of one frame at timeScale 1.</summary>
        public const float FrameTime = 0.02f;
        public static int FrameCount { get; private set; }

        class InvokeEntry { public MonoBehaviour target; public string method; public float time; public float repeat; }

        /// <summary>Forgets every object and scheduled call and resets time, input and the scene list.</summary>
        public static void Reset()
        {
            Objects.Clear(); invokes.Clear(); coroutines.Clear(); pendingDestroy.Clear();
            scenes.Clear(); sceneOrder.Clear(); pendingLoad = null; activeScene = "";
            FrameCount = 0;
            Time.Reset();
            Input.Reset();
            Random.Reset();
            PlayerPrefs.Reload();
        }

        /// <summary>Registers the builder of a scene; the order of registration gives the build index.</summary>
        public static void AddScene(string name, Action build)
        {
            scenes[name] = build;
            if (!sceneOrder.Contains(name)) sceneOrder.Add(name);
        }

        /// <summary>Builds a scene now: the scene's objects go, those kept with DontDestroyOnLoad stay.</summary>
        public static void LoadSceneNow(string name)
        {
            if (!scenes.TryGetValue(name, out Action build)) { Debug.LogError("Scene '" + name + "' couldn't be loaded"); return; }
            foreach (GameObject g in Objects.Where(g => g.transform.parent == null && !g.keepOnLoad).ToList()) DestroyNow(g);
            activeScene = name;
            Build(build);
        }
        internal static AsyncOperation RequestLoad(string name)
        {
            var op = new AsyncOperation(name);
            if (scenes.ContainsKey(name)) pendingLoad = op;
            else Debug.LogError("Scene '" + name + "' couldn't be loaded");
            return op;
        }

        internal static void Register(GameObject g) { Objects.Add(g); g.inScene = true; }

        /// <summary>Every object of the scene and those kept across loads, active or not.</summary>
        public static IEnumerable<GameObject> AllObjects => Objects.ToList();

        /// <summary>A prefab: an object outside the scene, to be cloned by Instantiate; it gets no messages.</summary>
        public static GameObject Prefab(string name) => new GameObject(name, false);

        /// <summary>A new object under a parent, in the scene or in the parent's prefab.</summary>
        public static GameObject NewObject(string name, Transform parent)
        {
            var g = new GameObject(name, parent == null || parent.gameObject.inScene);
            g.transform.SetParent(parent, false);
            return g;
        }

        static int building;
        /// <summary>Builds objects as a scene or prefab holds them: Awake and OnEnable come once all are built and wired.</summary>
        public static void Build(Action build)
        {
            building++;
            try { build(); }
            finally { building--; }
            if (building > 0) return;
            foreach (GameObject g in Objects.ToList())
                if (g.activeInHierarchy)
                {
                    foreach (ParticleSystem p in g.components.OfType<ParticleSystem>()) Wake(p);
                    foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToList())
                        if (!b.awoken) Wake(b);
                }
        }
        internal static Transform TransformOf(Object o) => o is GameObject g ? g.transform : (o as Component)?.transform;

        // ---- messages -------------------------------------------------------------------------

        internal static MethodInfo FindMethod(Type type, string name, int argCount)
        {
            var key = (type, name, argCount);
            if (methods.TryGetValue(key, out MethodInfo m)) return m;
            for (Type t = type; t != null && m == null; t = t.BaseType)
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == name && x.GetParameters().Length == argCount);
            return methods[key] = m;
        }

        internal static object Call(MonoBehaviour b, string name, params object[] args)
        {
            MethodInfo m = FindMethod(b.GetType(), name, args.Length);
            if (m == null) return null;
            try
            {
                object r = m.Invoke(b, args);
                if (r is IEnumerator e && (name == "Start" || name.StartsWith("On"))) StartCoroutine(b, e, name);
                return r;
            }
            catch (TargetInvocationException ex) { Debug.LogException(ex.InnerException); return null; }
        }

        /// <summary>SendMessage: calls the method on every behaviour of the object; true when one had it.</summary>
        internal static bool Send(GameObject g, string name, object value)
        {
            if (!g.activeInHierarchy) return false;
            bool any = false;
            foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToList())
            {
                if (b.destroyed) continue;
                MethodInfo m1 = FindMethod(b.GetType(), name, 1), m0 = FindMethod(b.GetType(), name, 0);
                if (m1 != null && (value != null || m0 == null))
                {
                    Type pt = m1.GetParameters()[0].ParameterType;
                    object arg = value == null || pt.IsInstanceOfType(value) ? value
                        : pt.IsEnum ? Enum.ToObject(pt, value) : Convert.ChangeType(value, pt);
                    Call(b, name, new[] { arg });
                }
                else if (m0 != null) Call(b, name);
                else continue;
                any = true;
            }
            return any;
        }

        /// <summary>Delivers a physics contact as the engine would, to both objects: trigger messages when either
        /// collider is a trigger, collision messages otherwise.</summary>
        public static void Contact(GameObject a, GameObject b, string phase)
        {
            // A side without a collider gets a BoxCollider added, so the contact can be delivered;
            // Unity reports no contact for an object without one.
            Collider ca = a.GetComponent<Collider>() ?? a.AddComponent<BoxCollider>();
            Collider cb = b.GetComponent<Collider>() ?? b.AddComponent<BoxCollider>();
            if (ca.isTrigger || cb.isTrigger) { Send(a, "OnTrigger" + phase, cb); Send(b, "OnTrigger" + phase, ca); }
            else { Send(a, "OnCollision" + phase, new Collision(cb)); Send(b, "OnCollision" + phase, new Collision(ca)); }
        }

        // ---- life cycle -----------------------------------------------------------------------

        internal static void ComponentAdded(Component c)
        {
            if (c is MonoBehaviour b && c.gameObject.activeInHierarchy) Wake(b);
            else if (c is ParticleSystem p && c.gameObject.activeInHierarchy) Wake(p);
        }

        static void Wake(ParticleSystem p)
        {
            if (building == 0 && p.gameObject.inScene) p.Awaken();
        }

        static void Wake(MonoBehaviour b)
        {
            if (building > 0 || !b.gameObject.inScene) return;
            if (!b.awoken) { b.awoken = true; Call(b, "Awake"); }
            if (b.enabled && !b.destroyed && b.gameObject.activeInHierarchy) Call(b, "OnEnable");
        }

        internal static void ActiveChanged(GameObject g, bool nowActive)
        {
            foreach (Transform t in g.transform.SelfAndDescendants().ToList())
            {
                bool reached = true;
                for (Transform u = t; u != g.transform; u = u.parent) reached &= u.gameObject.activeSelfValue;
                if (!reached) continue;
                foreach (ParticleSystem p in t.gameObject.components.OfType<ParticleSystem>())
                    if (nowActive) Wake(p); else p.Asleep();
                foreach (MonoBehaviour b in t.gameObject.components.OfType<MonoBehaviour>().ToList())
                {
                    if (nowActive) Wake(b);
                    else
                    {
                        StopCoroutines(b, c => true);
                        if (b.enabled && b.awoken) Call(b, "OnDisable");
                    }
                }
            }
        }

        internal static void EnabledChanged(MonoBehaviour b, bool enabled)
        {
            if (enabled) Wake(b);
            else if (b.awoken) Call(b, "OnDisable");
        }

        static bool Live(MonoBehaviour b) => !b.destroyed && b.enabled && b.gameObject != null && b.gameObject.activeInHierarchy;

        /// <summary>Runs one frame: Start, FixedUpdate, Update, invokes, coroutines, LateUpdate, destruction, scene loads.</summary>
        public static void Step()
        {
            FrameCount++;
            Time.BeginFrame();
            List<MonoBehaviour> all = Objects.ToList().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
            foreach (MonoBehaviour b in all)
                if (!b.started && b.awoken && Live(b)) { b.started = true; Call(b, "Start"); }
            // FixedUpdate runs exactly once per frame here; Unity runs it as many times as fixed
            // steps fit in the elapsed time, possibly none.
            foreach (MonoBehaviour b in all) if (b.started && Live(b)) Call(b, "FixedUpdate");
            foreach (MonoBehaviour b in all) if (b.started && Live(b)) Call(b, "Update");
            RunInvokes();
            RunCoroutines();
            foreach (MonoBehaviour b in all) if (b.started && Live(b)) Call(b, "LateUpdate");
            Time.EndFrame();
            Input.EndFrame();
            foreach (var d in pendingDestroy.ToList())
                if (d.time <= Time.time) { pendingDestroy.Remove(d); DestroyNow(d.obj); }
            if (pendingLoad != null && pendingLoad.allowSceneActivation)
            {
                AsyncOperation op = pendingLoad;
                pendingLoad = null;
                LoadSceneNow(op.sceneName);
                op.Done();
            }
        }

        /// <summary>OnApplicationQuit on every behaviour; PlayerPrefs are written, as the engine does on exit.</summary>
        public static void Quit()
        {
            // Only OnApplicationQuit is sent here; on exit Unity also tears the objects down,
            // calling OnDisable and OnDestroy.
            foreach (MonoBehaviour b in Objects.ToList().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList())
                Call(b, "OnApplicationQuit");
            PlayerPrefs.Save();
        }

        // ---- Invoke -------------------------------------------------------------------------

        internal static void AddInvoke(MonoBehaviour b, string method, float delay, float repeat) =>
            invokes.Add(new InvokeEntry { target = b, method = method, time = Time.time + delay, repeat = repeat });
        internal static void CancelInvoke(MonoBehaviour b, string method) => invokes.RemoveAll(i => i.target == (object)b && (method == null || i.method == method));

        static void RunInvokes()
        {
            foreach (InvokeEntry i in invokes.Where(i => i.time <= Time.time).OrderBy(i => i.time).ToList())
            {
                if (!invokes.Contains(i)) continue;
                if (i.target.destroyed) { invokes.Remove(i); continue; }
                if (i.repeat > 0) i.time += i.repeat; else invokes.Remove(i);
                if (i.repeat > 0 && !Live(i.target)) continue;
                Call(i.target, i.method);
            }
        }

        // ---- coroutines ---------------------------------------------------------------------

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string method)
        {
            var c = new Coroutine { owner = owner, routine = routine, method = method };
            if (routine == null) { c.done = true; return c; }
            Advance(c);
            if (!c.done) coroutines.Add(c);
            return c;
        }

        internal static void StopCoroutines(MonoBehaviour owner, Func<Coroutine, bool> which)
        {
            foreach (Coroutine c in coroutines.Where(c => c.owner == (object)owner && which(c)).ToList()) { c.done = true; coroutines.Remove(c); }
        }

        static void RunCoroutines()
        {
            foreach (Coroutine c in coroutines.ToList())
            {
                if (c.done || c.owner.destroyed) { coroutines.Remove(c); continue; }
                if (c.Waiting()) continue;
                Advance(c);
                if (c.done) coroutines.Remove(c);
            }
        }

        static void Advance(Coroutine c)
        {
            try
            {
                if (!c.routine.MoveNext()) { c.done = true; return; }
            }
            catch (Exception ex) { Debug.LogException(ex); c.done = true; return; }
            object y = c.routine.Current;
            c.wait = y;
            c.waitUntil = y is WaitForSeconds w ? Time.time + w.seconds : 0;
            if (y is IEnumerator nested) c.wait = StartCoroutine(c.owner, nested, null);
        }

        // ---- destruction and cloning ----------------------------------------------------------

        internal static void Destroy(Object obj, float delay)
        {
            if (ReferenceEquals(obj, null)) return;
            pendingDestroy.Add((obj, Time.time + delay));
        }

        internal static void DestroyNow(Object obj)
        {
            if (ReferenceEquals(obj, null) || obj.destroyed) return;
            if (obj is GameObject g)
            {
                foreach (Transform child in g.transform.children.ToList()) DestroyNow(child.gameObject);
                bool wasActive = g.activeInHierarchy;
                foreach (Component c in g.components.ToList())
                {
                    if (c is MonoBehaviour b && b.awoken)
                    {
                        if (wasActive && b.enabled) Call(b, "OnDisable");
                        Call(b, "OnDestroy");
                    }
                    c.destroyed = true;
                }
                g.destroyed = true;
                g.transform.parent?.children.Remove(g.transform);
                Objects.Remove(g);
            }
            else if (obj is Transform) DestroyNow(((Transform)obj).gameObject);
            else if (obj is Component comp)
            {
                if (comp is MonoBehaviour b && b.awoken)
                {
                    if (b.enabled && b.gameObject.activeInHierarchy) Call(b, "OnDisable");
                    Call(b, "OnDestroy");
                }
                comp.destroyed = true;
                comp.gameObject?.components.Remove(comp);
            }
            else obj.destroyed = true;
        }

        internal static Object Clone(Object original, Transform parent)
        {
            if (original is GameObject || original is Component)
            {
                GameObject source = original is GameObject g ? g : ((Component)original).gameObject;
                var map = new Dictionary<Object, Object>();
                GameObject copy = CopyTree(source, map);
                copy.name = source.name + "(Clone)";
                foreach (var pair in map.Where(p => p.Key is Component))
                    CopyFields(pair.Key, pair.Value, map);
                foreach (var pair in map.Where(p => p.Key is Transform))
                {
                    var from = (Transform)pair.Key; var to = (Transform)pair.Value;
                    to.localPosition = from.localPosition; to.localRotation = from.localRotation; to.localScale = from.localScale;
                }
                copy.transform.SetParent(parent, false);
                if (parent == null) { copy.transform.position = source.transform.position; copy.transform.rotation = source.transform.rotation; }
                foreach (Transform t in copy.transform.SelfAndDescendants().ToList()) Register(t.gameObject);
                if (copy.activeInHierarchy) ActiveChanged(copy, true);
                return original is GameObject ? copy : map[original];
            }
            var plain = (Object)Activator.CreateInstance(original.GetType(), true);
            CopyFields(original, plain, new Dictionary<Object, Object>());
            plain.name = original.name + "(Clone)";
            return plain;
        }

        static GameObject CopyTree(GameObject source, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(source.name, false) { tag = source.tag, layer = source.layer, activeSelfValue = source.activeSelfValue };
            if (source.transform is RectTransform) copy.AddComponent(typeof(RectTransform));
            map[source] = copy;
            map[source.transform] = copy.transform;
            foreach (Component c in source.components.Skip(1))
            {
                var cc = (Component)Activator.CreateInstance(c.GetType(), true);
                cc.gameObject = copy;
                copy.components.Add(cc);
                map[c] = cc;
            }
            foreach (Transform child in source.transform.children)
            {
                GameObject cg = CopyTree(child.gameObject, map);
                cg.transform.SetParent(copy.transform, false);
            }
            return copy;
        }

        /// <summary>Copies the fields the inspector would save (public or [SerializeField]), remapping references into the copied tree.</summary>
        static void CopyFields(object from, object to, Dictionary<Object, Object> map)
        {
            for (Type t = from.GetType(); t != null && t != typeof(Component) && t != typeof(Object); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    bool saved = (f.IsPublic && !f.IsNotSerialized) || f.IsDefined(typeof(SerializeField), true) || from is Behaviour && f.Name == "_enabled";
                    if (!saved || f.IsInitOnly) continue;
                    f.SetValue(to, CopyValue(f.GetValue(from), map));
                }
            }
        }

        static object CopyValue(object v, Dictionary<Object, Object> map)
        {
            switch (v)
            {
                case null: return null;
                case Object o: return map.TryGetValue(o, out Object m) ? m : o;
                case string _: return v;
                case Array a:
                    var arr = (Array)a.Clone();
                    for (int i = 0; i < arr.Length; i++) arr.SetValue(CopyValue(a.GetValue(i), map), i);
                    return arr;
                case IList list when v.GetType().IsGenericType:
                    var nl = (IList)Activator.CreateInstance(v.GetType());
                    foreach (object e in list) nl.Add(CopyValue(e, map));
                    return nl;
            }
            Type type = v.GetType();
            if (type.IsValueType || !type.IsSerializable || type.IsSubclassOf(typeof(Delegate))) return v;
            object copy = Activator.CreateInstance(type, true);
            // Every field of a nested serializable object is copied, private ones included;
            // Unity's serializer keeps only public or [SerializeField] fields.
            foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                if (!f.IsInitOnly) f.SetValue(copy, CopyValue(f.GetValue(v), map));
            return copy;
        }
    }

    public partial class YieldInstruction { }
    public partial class CustomYieldInstruction : IEnumerator
    {
        public virtual bool keepWaiting => false;
        public object Current => null;
        public bool MoveNext() => keepWaiting;
        public void Reset() { }
    }
    public sealed partial class WaitForSeconds : YieldInstruction { internal float seconds; public WaitForSeconds(float seconds) { this.seconds = seconds; } }

    public sealed partial class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal string method;
        internal bool done;
        internal object wait;
        internal float waitUntil;

        internal bool Waiting()
        {
            switch (wait)
            {
                case WaitForSeconds _: return Time.time < waitUntil;
                case Coroutine c: return !c.done;
                case AsyncOperation op: return !op.isDone;
                case WWW www: return !www.isDone;
                default: return false;
            }
        }
    }

    public partial class AsyncOperation : YieldInstruction
    {
        internal readonly string sceneName;
        internal AsyncOperation(string scene) { sceneName = scene; }
        internal void Done() { isDone = true; }
        public bool isDone { get; private set; }
        /// <summary>
        /// A load finishes within one Step, so progress sits at 0.9 until done; in Unity it rises
        /// from 0 while loading.
        /// </summary>
        public float progress => isDone ? 1f : 0.9f;
        public bool allowSceneActivation { get; set; } = true;
    }
}
