using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace Example
{
    /// <summary>Small helpers for building scene objects the way a scene or prefab holds them.</summary>
    public static class Kit
    {
        public static GameObject Obj(string name, Transform parent = null, bool active = true)
        {
            GameObject g = Engine.NewObject(name, parent);
            g.SetActive(active);
            return g;
        }

        public static GameObject Obj(string name, GameObject parent, bool active = true) => Obj(name, parent.transform, active);

        /// <summary>A UI object (with a RectTransform).</summary>
        public static GameObject Ui(string name, GameObject parent, bool active = true)
        {
            GameObject g = Obj(name, parent?.transform, active);
            g.AddComponent<RectTransform>();
            return g;
        }

        public static Text Label(string name, GameObject parent, string text = "", bool active = true)
        {
            Text t = Ui(name, parent, active).AddComponent<Text>();
            t.text = text;
            return t;
        }

        public static Text[] Labels(GameObject parent, string prefix, int count) =>
            Enumerable.Range(0, count).Select(i => Label(prefix + i, parent)).ToArray();

        public static GameObject[] Uis(GameObject parent, string prefix, int count, bool active = true) =>
            Enumerable.Range(0, count).Select(i => Ui(prefix + i, parent, active)).ToArray();

        public static T Add<T>(this GameObject g) where T : Component => g.AddComponent<T>();

        /// <summary>The scene's camera, tagged as the main one.</summary>
        public static GameObject MainCamera()
        {
            var camera = Obj("Main Camera");
            camera.tag = "MainCamera";
            camera.Add<Camera>();
            return camera;
        }

        /// <summary>The one sound manager, with a source for music, effects, boss sounds and looping effects.</summary>
        public static NewSoundMgr SoundManager()
        {
            var sound = Obj("SoundManager");
            var mgr = sound.Add<NewSoundMgr>();
            mgr.bgmSource = Obj("BgmSource", sound).Add<AudioSource>();
            mgr.efxSource = Obj("EfxSource", sound).Add<AudioSource>();
            mgr.bossSource = Obj("BossSource", sound).Add<AudioSource>();
            mgr.efxLoopSource = Obj("EfxLoopSource", sound).Add<AudioSource>();
            return mgr;
        }

        /// <summary>A blank asset (art, sound) standing in for the real one.</summary>
        public static T Asset<T>(string name) where T : Object, new() => new T { name = name };

        public static T[] Assets<T>(string name, int count) where T : Object, new() =>
            Enumerable.Range(0, count).Select(i => Asset<T>(name + i)).ToArray();

        /// <summary>A text file shipped with the game (src/Resources), copied beside the program.</summary>
        public static TextAsset TextFile(string relativePath)
        {
            string path = Path.Combine(AppContext.BaseDirectory, "Resources", relativePath);
            return new TextAsset(File.ReadAllText(path)) { name = Path.GetFileNameWithoutExtension(path) };
        }
    }
}
