// Stand-in for the iTween plug-in: tweens run on the engine stand-in's game time. Each tween is an
// iTween component on the tweened object, advanced by its Update on Time.deltaTime; when it ends it
// removes itself and sends oncomplete. Argument keys are matched without regard to case.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Launch adds a component that holds the arguments, and its Update waits out the delay before
/// Begin reads the start pose. Begin stops older running tweens of the same group (moves, or
/// rotations) on the object, and where a speed is given it sets the time from the distance. Each
/// frame the eased share of progress goes to Apply, and looping tweens restart with oncomplete sent
/// after every round. MoveUpdate moves the object directly and keeps no state. Stop, Pause and
/// Resume act on the components they find.
/// </summary>
public class iTween : MonoBehaviour
{
    public enum EaseType
    {
        easeInQuad, easeOutQuad, easeInOutQuad, easeInCubic, easeOutCubic, easeInOutCubic, easeInQuart, easeOutQuart,
        easeInOutQuart, easeInQuint, easeOutQuint, easeInOutQuint, easeInSine, easeOutSine, easeInOutSine, easeInExpo,
        easeOutExpo, easeInOutExpo, easeInCirc, easeOutCirc, easeInOutCirc, linear, spring, bounce, easeInBounce,
        easeOutBounce, easeInOutBounce, easeInBack, easeOutBack, easeInOutBack, elastic, easeInElastic, easeOutElastic,
        easeInOutElastic, punch,
    }
    public enum LoopType { none, loop, pingPong }

    enum Kind { MoveTo, MoveBy, RotateAdd }

    Kind kind;
    Dictionary<string, object> args;
    float time = 1f, delay, elapsed;
    EaseType ease = EaseType.easeOutExpo;
    LoopType loop;
    bool local, realTime, running, paused, done, reverse;
    Vector3 from, to, amount;
    Quaternion fromRot;
    Vector3[] path;

    // ---- the calls ------------------------------------------------------------------------

    /// <summary>Pairs of key and value into a Hashtable.</summary>
    public static Hashtable Hash(params object[] args)
    {
        var h = new Hashtable(args.Length / 2);
        if (args.Length % 2 != 0) { Debug.LogError("Tween Error: Hash requires an even number of arguments!"); return h; }
        for (int i = 0; i < args.Length; i += 2) h[args[i]] = args[i + 1];
        return h;
    }

    public static void MoveTo(GameObject target, Hashtable args) => Launch(target, Kind.MoveTo, args);
    public static void MoveBy(GameObject target, Hashtable args) => Launch(target, Kind.MoveBy, args);
    public static void RotateAdd(GameObject target, Hashtable args) => Launch(target, Kind.RotateAdd, args);

    /// <summary>Called every frame: moves the object part of the way toward the target, at once, without a component.</summary>
    public static void MoveUpdate(GameObject target, Hashtable args)
    {
        if (target == null) return;
        Dictionary<string, object> a = Clean(args);
        Transform t = target.transform;
        bool isLocal = Bool(a, "islocal");
        Vector3 cur = isLocal ? t.localPosition : t.position;
        Vector3 goal = Goal(a, cur, isLocal);
        float smooth = a.ContainsKey("time") ? F(a["time"]) : 1f;
        Vector3 v = cur + (goal - cur) * (smooth <= 0 ? 1f : Mathf.Clamp01(Time.deltaTime / smooth));
        if (isLocal) t.localPosition = v; else t.position = v;
    }

    public static void Stop() { foreach (iTween t in FindObjectsOfType<iTween>()) t.Kill(); }
    public static void Stop(GameObject target) { if (target != null) foreach (iTween t in target.GetComponents<iTween>()) t.Kill(); }
    public static void Pause(GameObject target) { if (target != null) foreach (iTween t in target.GetComponents<iTween>()) t.paused = true; }
    public static void Resume(GameObject target) { if (target != null) foreach (iTween t in target.GetComponents<iTween>()) t.paused = false; }

    // ---- set-up ---------------------------------------------------------------------------

    static void Launch(GameObject target, Kind kind, Hashtable hash)
    {
        if (target == null) return;
        iTween t = target.AddComponent<iTween>();
        t.kind = kind;
        t.args = Clean(hash);
        object v;
        if (t.args.TryGetValue("time", out v)) t.time = F(v);
        if (t.args.TryGetValue("delay", out v)) t.delay = F(v);
        if (t.args.TryGetValue("easetype", out v)) t.ease = v is EaseType e ? e : Enum.TryParse(v.ToString(), true, out e) ? e : EaseType.spring;
        if (t.args.TryGetValue("looptype", out v)) t.loop = v is LoopType l ? l : Enum.TryParse(v.ToString(), true, out l) ? l : LoopType.none;
        t.local = Bool(t.args, "islocal");
        t.realTime = Bool(t.args, "ignoretimescale");
    }

    static Dictionary<string, object> Clean(Hashtable h)
    {
        var d = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        if (h != null) foreach (DictionaryEntry e in h) d[e.Key.ToString()] = e.Value;
        return d;
    }
    static float F(object o) => Convert.ToSingle(o);
    static bool Bool(Dictionary<string, object> a, string key) => a.TryGetValue(key, out object v) && v != null && Convert.ToBoolean(v);

    /// <summary>The target of a move: "position" (Vector3 or Transform), then x, y, z over it.</summary>
    static Vector3 Goal(Dictionary<string, object> a, Vector3 cur, bool isLocal)
    {
        Vector3 g = cur;
        if (a.TryGetValue("position", out object p))
        {
            if (p is Transform tr) g = isLocal ? tr.localPosition : tr.position;
            else if (p is Vector3 v) g = v;
        }
        if (a.ContainsKey("x")) g.x = F(a["x"]);
        if (a.ContainsKey("y")) g.y = F(a["y"]);
        if (a.ContainsKey("z")) g.z = F(a["z"]);
        return g;
    }

    static Vector3 Amount(Dictionary<string, object> a)
    {
        Vector3 v = a.TryGetValue("amount", out object o) && o is Vector3 am ? am : Vector3.zero;
        if (a.ContainsKey("x")) v.x = F(a["x"]);
        if (a.ContainsKey("y")) v.y = F(a["y"]);
        if (a.ContainsKey("z")) v.z = F(a["z"]);
        return v;
    }

    /// <summary>Starts the tween (after its delay): older running tweens of the same sort on the object stop.</summary>
    void Begin()
    {
        foreach (iTween other in GetComponents<iTween>())
            if (other != this && other.running && !other.done && (other.kind == Kind.RotateAdd) == (kind == Kind.RotateAdd)) other.Kill();
        running = true;
        Callback("onstart");
        float distance;
        switch (kind)
        {
            case Kind.MoveTo:
                from = local ? transform.localPosition : transform.position;
                path = Path();
                if (path != null)
                {
                    distance = 0;
                    for (int i = 1; i <= 20 * path.Length; i++)
                        distance += Vector3.Distance(PathPoint((i - 1) / (20f * path.Length)), PathPoint(i / (20f * path.Length)));
                }
                else { to = Goal(args, from, local); distance = Vector3.Distance(from, to); }
                break;
            case Kind.MoveBy:
                from = transform.position;
                to = from + transform.rotation * Amount(args);
                distance = Vector3.Distance(from, to);
                break;
            default:
                fromRot = transform.localRotation;
                amount = Amount(args);
                distance = amount.magnitude;
                break;
        }
        if (args.TryGetValue("speed", out object s) && F(s) > 0) time = distance / F(s);
    }

    Vector3[] Path()
    {
        if (!args.TryGetValue("path", out object p) || p == null) return null;
        var pts = new List<Vector3>();
        if (p is Vector3[] vs) pts.AddRange(vs);
        else if (p is Transform[] ts) foreach (Transform t in ts) pts.Add(local ? t.localPosition : t.position);
        else return null;
        if ((!args.TryGetValue("movetopath", out object m) || Convert.ToBoolean(m)) && (pts.Count == 0 || pts[0] != from)) pts.Insert(0, from);
        return pts.Count > 0 ? pts.ToArray() : null;
    }

    /// <summary>A Catmull-Rom curve through the path's points, each section taking an equal share of the tween.</summary>
    Vector3 PathPoint(float u)
    {
        int n = path.Length;
        if (n == 1) return path[0];
        u = Mathf.Clamp01(u);
        int sections = n - 1, i = Mathf.Min((int)Mathf.Floor(u * sections), sections - 1);
        float t = u * sections - i;
        Vector3 a = path[Mathf.Max(i - 1, 0)], b = path[i], c = path[i + 1], d = path[Mathf.Min(i + 2, n - 1)];
        return 0.5f * ((-1f * a + 3f * b - 3f * c + d) * (t * t * t) + (2f * a - 5f * b + 4f * c - d) * (t * t) + (c - a) * t + 2f * b);
    }

    // ---- running --------------------------------------------------------------------------

    void Update()
    {
        if (args == null) { Kill(); return; }   // a copy made by Instantiate carries no tween
        if (done || paused) return;
        float dt = realTime ? Time.unscaledDeltaTime : Time.deltaTime;
        if (!running)
        {
            if (delay > 0) { delay -= dt; return; }
            Begin();
        }
        elapsed += dt;
        bool end = elapsed >= time - 1e-4f;
        float pct = end ? 1f : elapsed / time;
        Apply(Ease(ease, reverse ? 1f - pct : pct), reverse ? 1f - pct : pct);
        Callback("onupdate");
        if (!end || done) return;
        if (loop == LoopType.none)
        {
            Kill();
            Callback("oncomplete");
            return;
        }
        elapsed = 0;
        if (loop == LoopType.pingPong) reverse = !reverse;
        Callback("oncomplete");
    }

    void Apply(float e, float pct)
    {
        Transform t = transform;
        switch (kind)
        {
            case Kind.MoveTo:
                Vector3 v = path != null ? PathPoint(e) : from + (to - from) * e;
                if (Bool(args, "orienttopath"))
                {
                    Vector3 ahead = path != null ? PathPoint(e + (args.TryGetValue("lookahead", out object la) ? F(la) : 0.05f)) : to;
                    t.LookAt(local && t.parent != null ? t.parent.TransformPoint(ahead) : ahead);
                }
                if (local) t.localPosition = v; else t.position = v;
                break;
            case Kind.MoveBy: t.position = from + (to - from) * e; break;
            default: t.localRotation = fromRot * Quaternion.Euler(amount * e); break;
        }
    }

    void Kill()
    {
        if (done) return;
        done = true;
        Destroy(this);
    }

    /// <summary>Sends the callback named under key to key+"target" (default this object) with key+"params".</summary>
    void Callback(string key)
    {
        if (!args.TryGetValue(key, out object m) || !(m is string method)) return;
        GameObject target = args.TryGetValue(key + "target", out object t) && t is GameObject g ? g : gameObject;
        args.TryGetValue(key + "params", out object p);
        if (target != null) target.SendMessage(method, p, SendMessageOptions.DontRequireReceiver);
    }

    // ---- easing ---------------------------------------------------------------------------

    static float Ease(EaseType type, float t)
    {
        // The spring and elastic types (and any type whose name ends in none of the families
        // tested below) get a plain smooth step here, whereas iTween has dedicated spring and
        // elastic curves for them.
        if (type == EaseType.linear) return t;
        string n = type.ToString();
        Func<float, float> f;   // the ease-in shape of the family
        if (n.EndsWith("Quad")) f = x => x * x;
        else if (n.EndsWith("Cubic")) f = x => x * x * x;
        else if (n.EndsWith("Quart")) f = x => x * x * x * x;
        else if (n.EndsWith("Quint")) f = x => x * x * x * x * x;
        else if (n.EndsWith("Sine")) f = x => 1f - Mathf.Cos(x * Mathf.PI / 2f);
        else if (n.EndsWith("Expo")) f = x => x <= 0 ? 0 : Mathf.Pow(2f, 10f * (x - 1f));
        else if (n.EndsWith("Circ")) f = x => 1f - Mathf.Sqrt(Mathf.Max(0, 1f - x * x));
        else if (n.EndsWith("Back")) f = x => x * x * (2.70158f * x - 1.70158f);
        else if (n.EndsWith("Bounce")) f = x => 1f - BounceOut(1f - x);
        else return Mathf.SmoothStep(0, 1, t);   // spring, elastic, punch and the rest: a smooth curve
        if (n.StartsWith("easeInOut")) return t < 0.5f ? f(2f * t) / 2f : 1f - f(2f - 2f * t) / 2f;
        if (n.StartsWith("easeIn")) return f(t);
        return 1f - f(1f - t);
    }

    static float BounceOut(float x)
    {
        if (x < 1f / 2.75f) return 7.5625f * x * x;
        if (x < 2f / 2.75f) { x -= 1.5f / 2.75f; return 7.5625f * x * x + 0.75f; }
        if (x < 2.5f / 2.75f) { x -= 2.25f / 2.75f; return 7.5625f * x * x + 0.9375f; }
        x -= 2.625f / 2.75f; return 7.5625f * x * x + 0.984375f;
    }
}
