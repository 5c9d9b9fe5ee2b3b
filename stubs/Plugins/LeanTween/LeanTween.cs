// Stand-in for the LeanTween plug-in: tweens run on the engine stand-in's game time, advanced each
// frame by a hidden driver object ("~LeanTween") that is made on the first tween and made again if it
// was destroyed or the engine was reset. Only the calls the game's scripts make.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static class LeanTween
{
    internal static readonly List<LTDescr> tweens = new List<LTDescr>();
    static LeanTweenDriver driver;

    /// <summary>Moves the object's world position to the point.</summary>
    public static LTDescr move(GameObject gameObject, Vector3 to, float time) =>
        Add(new LTDescr(gameObject.transform, time, t => t.position, (t, v) => t.position = v, to, false));

    /// <summary>Moves the UI element's anchored x.</summary>
    public static LTDescr moveX(RectTransform rectTrans, float to, float time) =>
        Add(new LTDescr(rectTrans, time, t => new Vector3(((RectTransform)t).anchoredPosition.x, 0, 0),
            (t, v) => { var r = (RectTransform)t; r.anchoredPosition = new Vector2(v.x, r.anchoredPosition.y); }, new Vector3(to, 0, 0), false));

    /// <summary>Turns the object by that many degrees about its local axis.</summary>
    public static LTDescr rotateAround(GameObject gameObject, Vector3 axis, float add, float time)
    {
        Quaternion start = Quaternion.identity;
        return Add(new LTDescr(gameObject.transform, time, t => { start = t.localRotation; return Vector3.zero; },
            (t, v) => t.localRotation = start * Quaternion.AngleAxis(v.x, axis), new Vector3(add, 0, 0), false));
    }

    /// <summary>Fades the object's renderers (their material or sprite colour).</summary>
    public static LTDescr alpha(GameObject gameObject, float to, float time) =>
        Add(new LTDescr(gameObject.transform, time, t => new Vector3(AlphaOf(t, false), 0, 0), (t, v) => { }, new Vector3(to, 0, 0), true) { ui = false });

    /// <summary>Fades the UI element's graphics.</summary>
    public static LTDescr alpha(RectTransform rectTrans, float to, float time) =>
        Add(new LTDescr(rectTrans, time, t => new Vector3(AlphaOf(t, true), 0, 0), (t, v) => { }, new Vector3(to, 0, 0), true) { ui = true });

    static float AlphaOf(Transform t, bool ui)
    {
        if (ui) { Graphic g = t.GetComponent<Graphic>(); return g != null ? g.color.a : 1f; }
        Renderer r = t.GetComponent<Renderer>();
        return r is SpriteRenderer s ? s.color.a : r != null ? r.material.color.a : 1f;
    }

    internal static void SetAlpha(Transform root, bool ui, bool recursive, float a)
    {
        if (ui)
            foreach (Graphic g in recursive ? root.GetComponentsInChildren<Graphic>(true) : root.GetComponents<Graphic>()) g.color.a = a;
        else
            foreach (Renderer r in recursive ? root.GetComponentsInChildren<Renderer>(true) : root.GetComponents<Renderer>())
                if (r is SpriteRenderer s) s.color.a = a; else r.material.color.a = a;
    }

    static LTDescr Add(LTDescr d)
    {
        if (driver == null || Array.IndexOf(UnityEngine.Object.FindObjectsOfType<LeanTweenDriver>(), driver) < 0)
        {
            var g = new GameObject("~LeanTween") { hideFlags = HideFlags.HideAndDontSave };
            UnityEngine.Object.DontDestroyOnLoad(g);
            driver = g.AddComponent<LeanTweenDriver>();
        }
        tweens.Add(d);
        return d;
    }

    internal static void Update()
    {
        foreach (LTDescr d in tweens.ToArray()) if (!d.Step(Time.deltaTime)) tweens.Remove(d);
    }
}

/// <summary>The hidden object's behaviour: advances every tween once a frame.</summary>
internal class LeanTweenDriver : MonoBehaviour
{
    void Update() => LeanTween.Update();
}

/// <summary>One tween; the setters chain.</summary>
public class LTDescr
{
    readonly Transform target;
    readonly float time;
    readonly Func<Transform, Vector3> read;
    readonly Action<Transform, Vector3> write;
    readonly Vector3 to;
    readonly bool isAlpha;
    internal bool ui;
    Vector3 from;
    float delay, passed;
    bool started, pingPong, reverse, recursive;
    int loops;   // 0: play once; n > 0: that many more times; -1: for ever

    internal LTDescr(Transform target, float time, Func<Transform, Vector3> read, Action<Transform, Vector3> write, Vector3 to, bool isAlpha)
    {
        this.target = target; this.time = time; this.read = read; this.write = write; this.to = to; this.isAlpha = isAlpha;
    }

    public LTDescr setDelay(float delay) { this.delay = delay; return this; }
    /// <summary>Plays that many times in all (-1: for ever), each time from the start.</summary>
    public LTDescr setRepeat(int repeat) { loops = repeat < 0 ? -1 : Math.Max(repeat - 1, 0); return this; }
    /// <summary>There and back, for ever.</summary>
    public LTDescr setLoopPingPong() { pingPong = true; if (loops == 0) loops = -1; return this; }
    /// <summary>Alpha tweens also fade the children.</summary>
    public LTDescr setRecursive(bool useRecursion) { recursive = useRecursion; return this; }

    /// <summary>Advances by dt; false when the tween is over (or its object is gone).</summary>
    internal bool Step(float dt)
    {
        if (target == null) return false;
        if (delay > 0) { delay -= dt; return true; }
        if (!started) { started = true; from = read(target); }
        passed += dt;
        bool end = passed >= time - 1e-4f;
        float p = end ? 1f : passed / time;
        if (reverse) p = 1f - p;
        Vector3 v = from + (to - from) * p;
        if (isAlpha) LeanTween.SetAlpha(target, ui, recursive, v.x); else write(target, v);
        if (!end) return true;
        if (loops == 0) return false;
        if (loops > 0) loops--;
        passed = 0;
        if (pingPong) reverse = !reverse;
        return true;
    }
}
