using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
    /// <summary>
    /// The engine's part: registers the scene builders, runs frames, turns typed commands into the
    /// player's input and prints what the screen shows (panels that open or close, captions).
    /// </summary>
    public static class Host
    {
        static readonly Dictionary<GameObject, bool> watched = new Dictionary<GameObject, bool>();
        static readonly Dictionary<Text, string> captions = new Dictionary<Text, string>();

        /// <summary>Starts afresh: engine and game state reset, scenes registered, the scene built (none for null).</summary>
        public static void Start(string scene)
        {
            Engine.Reset();
            ResetStatics();
            watched.Clear();
            captions.Clear();
            Engine.AddScene("Title", TitleScene.Build);
            Engine.AddScene("Main", MainScene.Build);
            OldScenes.Register();
            if (scene != null) Engine.LoadSceneNow(scene);
        }

        static List<(FieldInfo field, object value)> firstStatics;

        /// <summary>
        /// Static fields of the game and of the plug-in stand-ins back to their first values, as in a
        /// new process (the engine's own state is reset by Engine.Reset).
        /// </summary>
        static void ResetStatics()
        {
            if (firstStatics == null)
            {
                firstStatics = new List<(FieldInfo, object)>();
                var types = typeof(UserData).Assembly.GetTypes().Concat(typeof(Engine).Assembly.GetTypes());
                foreach (Type t in types.Where(t => !t.IsGenericTypeDefinition && t != typeof(Engine)))
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (!f.IsLiteral) firstStatics.Add((f, f.GetValue(null)));
            }
            foreach (var (field, value) in firstStatics)
            {
                if (!field.IsInitOnly) field.SetValue(null, value is Array a ? a.Clone() : value);
                else if (value != null && !(value is Array)) value.GetType().GetMethod("Clear", Type.EmptyTypes)?.Invoke(value, null);
            }
        }

        /// <summary>The screen shows when this object opens or closes.</summary>
        public static void Watch(GameObject panel) => watched[panel] = panel.activeInHierarchy;
        /// <summary>The screen shows what this text says when it changes.</summary>
        public static void WatchText(Text text) => captions[text] = text.text;

        public static void Frames(float seconds)
        {
            int frames = (int)Math.Round(seconds / Engine.FrameTime);
            for (int i = 0; i < frames; i++) Frame();
        }

        /// <summary>One frame; an exception in it is logged, as the engine does, and play goes on.</summary>
        public static void Frame()
        {
            try { Engine.Step(); }
            catch (Exception ex) { Debug.LogException(ex); }
            foreach (GameObject g in watched.Keys.ToList())
            {
                bool now = g && g.activeInHierarchy;
                if (now != watched[g]) Console.WriteLine("[screen] " + g.name + (now ? " shown" : " hidden"));
                watched[g] = now;
            }
            foreach (Text t in captions.Keys.ToList())
            {
                if (!t || t.text == captions[t]) continue;
                captions[t] = t.text;
                if (t.gameObject.activeInHierarchy && !string.IsNullOrEmpty(t.text)) Console.WriteLine("[caption] " + t.text.Replace("\n", " / "));
            }
        }

        /// <summary>An object by path from a root ("Canvas/TitlePanel"), active or not.</summary>
        public static GameObject Find(string path)
        {
            string[] parts = path.Trim('/').Split('/');
            foreach (GameObject g in Engine.AllObjects.Where(g => g.transform.parent == null && g.name == parts[0]))
            {
                Transform t = parts.Length == 1 ? g.transform : g.transform.Find(string.Join("/", parts.Skip(1)));
                if (t != null) return t.gameObject;
            }
            return null;
        }

        /// <summary>Plays one typed command; false on quit.</summary>
        public static bool Execute(string line)
        {
            string[] w = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (w.Length == 0) return true;
            switch (w[0])
            {
                case "quit": return false;
                case "wait": Frames(float.Parse(w[1], CultureInfo.InvariantCulture)); break;
                case "click": Click(w[1], w[2], w.Length > 3 ? string.Join(" ", w.Skip(3)) : null); Frame(); break;
                case "key":
                    if (Enum.TryParse(w[1], true, out KeyCode key)) { Input.PressKey(key); Frame(); }
                    else Console.WriteLine("no key " + w[1]);
                    break;
                case "swipe": Swipe(float.Parse(w[1], CultureInfo.InvariantCulture), float.Parse(w[2], CultureInfo.InvariantCulture)); break;
                case "enter": case "exit": case "stay": Contact(w[1], w[2], char.ToUpper(w[0][0]) + w[0].Substring(1)); break;
                case "show": Show(w[1]); break;
                default: Console.WriteLine("unknown command: " + w[0]); break;
            }
            return true;
        }

        public static void Quit()
        {
            Engine.Quit();
        }

        /// <summary>Methods that only a paid purchase reaches (InAppStoreManager's routing): no button calls them.</summary>
        static readonly string[] purchaseOnly = { "StoreManager.StarBuy", "ShopManager.InAppBuySkin", "ChapterManager.InAppChapterBuy",
            "ShopManager.InAppSkinButtonLockClear" };

        /// <summary>
        /// As a UI button: the public method on the behaviours of the object, else of its parents, with an int,
        /// float, bool or text argument. A button not shown, or whose Graphic takes no touch, is not pressed.
        /// </summary>
        public static void Click(string path, string method, string argument)
        {
            GameObject g = Find(path);
            if (g == null) { Console.WriteLine("no object " + path); return; }
            if (!g.activeInHierarchy) { Console.WriteLine("not pressed: " + path + " is not shown"); return; }
            Graphic graphic = g.GetComponentInChildren<Graphic>();
            if (graphic != null && !graphic.raycastTarget) { Console.WriteLine("not pressed: " + path + " takes no touch"); return; }
            for (Transform t = g.transform; t != null; t = t.parent)
                foreach (MonoBehaviour b in t.GetComponents<MonoBehaviour>())
                {
                    MethodInfo m = b.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance)
                        .FirstOrDefault(x => x.Name == method && x.GetParameters().Length == (argument == null ? 0 : 1));
                    if (m == null) continue;
                    if (purchaseOnly.Contains(b.GetType().Name + "." + method))
                    {
                        Console.WriteLine("not pressed: " + method + " is reached only by a paid purchase, no button calls it");
                        return;
                    }
                    if (method == "InAppSkinApply" && !UserData.GetInAppSkinBuy(int.Parse(argument)))
                    {
                        Console.WriteLine("not pressed: an in-app skin's apply button is shown only once it is bought");
                        return;
                    }
                    // A move button is held from its "...ButtonOn" to its "...ButtonOff": the finger (mouse 0) stays down.
                    if (method.EndsWith("MoveButtonOn") || method.EndsWith("MoveButtonOff")) Input.SetMouse(0, method.EndsWith("On"), Input.mousePosition);
                    object[] args = argument == null ? new object[0] : new[] { Parse(argument, m.GetParameters()[0].ParameterType) };
                    try
                    {
                        object result = m.Invoke(b, args);
                        if (result is System.Collections.IEnumerator routine) b.StartCoroutine(routine);
                    }
                    catch (TargetInvocationException ex) { Debug.LogException(ex.InnerException); }
                    return;
                }
            Console.WriteLine("no method " + method + " on " + path);
        }

        static object Parse(string s, Type type)
        {
            if (type == typeof(string)) return s;
            if (type.IsEnum) return Enum.Parse(type, s, true);
            return Convert.ChangeType(s, type, CultureInfo.InvariantCulture);
        }

        /// <summary>A mouse press moved by (dx, dy) pixels over a few frames and released.</summary>
        public static void Swipe(float dx, float dy)
        {
            var start = new Vector3(Screen.width / 2f, Screen.height / 2f, 0);
            Input.SetMouse(0, true, start);
            Frame();
            for (int i = 1; i <= 4; i++)
            {
                Input.mousePosition = start + new Vector3(dx, dy, 0) * (i / 4f);
                Frame();
            }
            Input.SetMouse(0, false, start + new Vector3(dx, dy, 0));
            Frame();
        }

        public static void Contact(string path, string otherPath, string phase)
        {
            GameObject a = Find(path), b = Find(otherPath);
            if (a == null || b == null) { Console.WriteLine("no object " + (a == null ? path : otherPath)); return; }
            Engine.Contact(a, b, phase);
            Frame();
        }

        /// <summary>Prints whether the object is active, its position, its Rigidbody's velocity (if any) and the texts under it.</summary>
        public static void Show(string path)
        {
            GameObject g = Find(path);
            if (g == null) { Console.WriteLine(path + ": no such object"); return; }
            Rigidbody body = g.GetComponent<Rigidbody>();
            Console.WriteLine(path + ": " + (g.activeInHierarchy ? "active" : "inactive") + ", position " + g.transform.position
                + (body != null ? ", velocity " + body.velocity : ""));
            foreach (Component c in g.GetComponentsInChildren<Component>(true))
            {
                string text = TextOf(c);
                if (!string.IsNullOrEmpty(text))
                    Console.WriteLine("  " + RelativePath(c.transform, g.transform) + (c.gameObject.activeInHierarchy ? "" : " (inactive)") + ": " + text.Replace("\n", " / "));
            }
        }

        static string TextOf(Component c)
        {
            if (c is Text t) return t.text;
            if (c.GetType().Name != "UILabel") return null;
            object v = c.GetType().GetProperty("text")?.GetValue(c) ?? c.GetType().GetField("text")?.GetValue(c);
            return v as string;
        }

        static string RelativePath(Transform t, Transform root)
        {
            var names = new List<string>();
            for (; t != null && t != root; t = t.parent) names.Insert(0, t.name);
            return names.Count == 0 ? "." : string.Join("/", names);
        }
    }
}
