using Example;
using UnityEngine;

namespace Tests
{
    /// <summary>Stage objects built the way a stage prefab holds them, with the lamp the scripts look for.</summary>
    static class StageKit
    {
        /// <summary>A fresh engine with no scene built (the name is no scene); the stage comes from Engine.Build.</summary>
        public static Play Empty() => new Play(scene: null);

        public static GameObject Obj(string name, GameObject parent = null, string tag = null, float x = 0, float y = 0, bool active = true)
        {
            GameObject g = Kit.Obj(name, parent?.transform, active);
            if (tag != null) g.tag = tag;
            g.transform.position = new Vector3(x, y, 0);
            return g;
        }

        /// <summary>The lamp: "Lamp", tag Player, Rigidbody, LampInfo, LampMoveManager.</summary>
        public static GameObject Lamp()
        {
            GameObject lamp = Obj("Lamp", tag: "Player");
            lamp.Add<Rigidbody>();
            lamp.Add<LampInfo>();
            lamp.Add<LampMoveManager>();
            return lamp;
        }

        /// <summary>The light arrow a tap fires from the lamp (skin 0).</summary>
        public static GameObject LightArrow()
        {
            Host.Swipe(0, 0);
            return GameObject.Find("LightBoom0");
        }

        /// <summary>Gives the object a trigger collider, as the prefab does where the script waits for OnTrigger*.</summary>
        public static GameObject Trigger(this GameObject g)
        {
            g.Add<BoxCollider>().isTrigger = true;
            return g;
        }

        public static void Enter(GameObject a, GameObject b) => Engine.Contact(a, b, "Enter");
        public static void Run(float seconds) => Host.Frames(seconds);
    }
}
