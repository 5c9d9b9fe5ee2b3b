// Engine stand-in (UnityEngine): the built-in components and assets, plain. They hold the values the
// scripts set; nothing is rendered, played or simulated. Physics contacts come from the host
// (Engine.Contact).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum ForceMode { Force = 0, Acceleration = 5, Impulse = 1, VelocityChange = 2 }
    [Flags]
    public enum RigidbodyConstraints
    {
        None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8, FreezeRotationX = 16, FreezeRotationY = 32,
        FreezeRotationZ = 64, FreezePosition = 14, FreezeRotation = 112, FreezeAll = 126,
    }

    public partial class Rigidbody : Component
    {
        public Vector3 velocity;
        public Vector3 angularVelocity;
        public float mass = 1f;
        public float drag;
        public float angularDrag = 0.05f;
        public bool useGravity = true;
        public bool isKinematic;
        public RigidbodyConstraints constraints;
        public bool sleeping { get; private set; }
        public Vector3 position { get => transform.position; set => transform.position = value; }
        public void AddForce(Vector3 force) => AddForce(force, ForceMode.Force);
        public void AddForce(float x, float y, float z) => AddForce(new Vector3(x, y, z), ForceMode.Force);
        public void AddForce(Vector3 force, ForceMode mode)
        {
            if (isKinematic) return;
            switch (mode)
            {
                // Velocity changes at once here; in Unity an added force only takes effect at the
                // next physics step.
                case ForceMode.Force: velocity += force / mass * Time.fixedDeltaTime; break;
                case ForceMode.Acceleration: velocity += force * Time.fixedDeltaTime; break;
                case ForceMode.Impulse: velocity += force / mass; break;
                default: velocity += force; break;
            }
            sleeping = false;
        }
        /// <summary>
        /// The position is ignored, so no torque results; Unity also turns the body when the point
        /// is off its centre of mass.
        /// </summary>
        public void AddForceAtPosition(Vector3 force, Vector3 position, ForceMode mode = ForceMode.Force) => AddForce(force, mode);
        public void AddExplosionForce(float force, Vector3 position, float radius, float upwards = 0, ForceMode mode = ForceMode.Force)
        {
            Vector3 d = transform.position - position;
            // Every body within the radius gets the full force here; Unity weakens it with
            // distance from the centre.
            if (d.magnitude <= radius) AddForce((d.normalized + Vector3.up * upwards) * force, mode);
        }
        public void Sleep() { sleeping = true; velocity = Vector3.zero; angularVelocity = Vector3.zero; }
        public void WakeUp() { sleeping = false; }
    }

    public partial class PhysicMaterial : Object
    {
    }

    public partial class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
        public PhysicMaterial material;
    }
    public partial class BoxCollider : Collider { }
    public partial class SphereCollider : Collider { public Vector3 center; public float radius = 0.5f; }

    /// <summary>A collision as delivered to OnCollisionEnter/Stay/Exit.</summary>
    public partial class Collision
    {
        public Collision(Collider other) { collider = other; }
        public Collider collider { get; }
        public GameObject gameObject => collider.gameObject;
        public Transform transform => collider.transform;
    }

    public partial class Shader : Object
    {
        /// <summary>
        /// Any name gives a new shader here; Unity returns null when no shader has that name.
        /// </summary>
        public static Shader Find(string name) => new Shader { name = name };
    }
    public partial class Texture : Object { }
    public partial class Texture2D : Texture { public Texture2D() { } }
    public partial class Sprite : Object { }
    public partial class TextAsset : Object
    {
        public TextAsset() { }
        public TextAsset(string text) { this.text = text; }
        public string text { get; set; } = "";
    }
    public partial class AudioClip : Object { }

    public partial class Material : Object
    {
        readonly Dictionary<string, object> props = new Dictionary<string, object>();
        public Material() { }
        public Shader shader;
        public Color color = Color.white;
        public Vector2 mainTextureOffset;
        public void SetColor(string n, Color c) { if (n == "_Color") color = c; props[n] = c; }
        public Color GetColor(string n) => n == "_Color" ? color : props.TryGetValue(n, out object v) ? (Color)v : Color.black;
    }

    public partial class Renderer : Component
    {
        public bool enabled = true;
        Material _material;
        public Material material { get => _material ?? (_material = new Material()); set => _material = value; }
    }
    public partial class MeshRenderer : Renderer { }
    public partial class SpriteRenderer : Renderer { public Color color = Color.white; }
    public partial class LineRenderer : Renderer
    {
        readonly List<Vector3> points = new List<Vector3>();
        public int positionCount { get => points.Count; set { while (points.Count < value) points.Add(Vector3.zero); while (points.Count > value) points.RemoveAt(points.Count - 1); } }
        public void SetVertexCount(int n) => positionCount = n;
        public void SetPosition(int i, Vector3 p) => points[i] = p;
    }

    public partial class Mesh : Object
    {
        public Vector3[] vertices = new Vector3[0];
        public Vector3[] normals = new Vector3[0];
        public Vector2[] uv = new Vector2[0];
        public int[] triangles = new int[0];
        public void Clear() { vertices = new Vector3[0]; normals = new Vector3[0]; uv = new Vector2[0]; triangles = new int[0]; }
    }
    public partial class MeshFilter : Component
    {
        Mesh _mesh;
        public Mesh mesh { get => _mesh ?? (_mesh = new Mesh()); set => _mesh = value; }
        /// <summary>
        /// Both properties share one mesh here; in Unity, reading mesh gives the object its own
        /// copy, apart from sharedMesh.
        /// </summary>
        public Mesh sharedMesh { get => mesh; set => mesh = value; }
    }

    public enum LightType { Spot, Directional, Point, Area }
    public partial class Light : Behaviour
    {
        public float intensity = 1f;
    }

    public partial class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool mute;
        public bool loop;
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = clip != null; }
        public void Stop() { isPlaying = false; }
    }
    public partial class AudioListener : Behaviour { }

    /// <summary>Holds its parameters; the last trigger and Play are kept as the current state.</summary>
    public partial class Animator : Behaviour
    {
        readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
        public RuntimeAnimatorController runtimeAnimatorController;
        public bool applyRootMotion;
        public string currentState { get; private set; } = "";
        public void SetBool(string n, bool v) => parameters[n] = v;
        public bool GetBool(string n) => parameters.TryGetValue(n, out object v) && (bool)v;
        public void SetInteger(string n, int v) => parameters[n] = v;
        public void SetTrigger(string n) { parameters[n] = true; currentState = n; }
        public void Play(string state) => currentState = state;
        public void Stop() { }
    }
    public partial class RuntimeAnimatorController : Object { }

    public enum WrapMode { Default = 0, Once = 1, Loop = 2, PingPong = 4, ClampForever = 8 }
    public partial class AnimationState { public float speed = 1f; }

    /// <summary>The legacy animation component: Play marks a clip as playing until Stop.</summary>
    public partial class Animation : Behaviour, IEnumerable
    {
        readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        public WrapMode wrapMode;
        public string playing { get; private set; }
        /// <summary>
        /// Any name plays and gives true here; Unity returns false for a clip the component lacks.
        /// </summary>
        public bool Play(string n) { playing = n; return true; }
        public bool IsPlaying(string n) => playing == n;
        public void Stop() { playing = null; }
        public void Stop(string n) { if (playing == n) playing = null; }
        public IEnumerator GetEnumerator() => states.Values.GetEnumerator();
    }
    public partial class Camera : Behaviour
    {
        public float fieldOfView = 60f;
        public float orthographicSize = 5f;
        public bool orthographic;
        public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();
        /// <summary>A screen point in pixels, z its distance ahead of the camera, to the world (the camera views the whole screen).</summary>
        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            float h = orthographic ? orthographicSize : p.z * Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
            float w = h * Screen.width / Screen.height;
            return transform.position + transform.rotation * new Vector3((p.x / Screen.width * 2f - 1f) * w, (p.y / Screen.height * 2f - 1f) * h, p.z);
        }
    }

    public partial class ParticleSystem : Component
    {
        public Color startColor = Color.white;
        public float startLifetime = 1f, duration = 1f;
        public bool loop = true;
        public bool enableEmission = true;
        public bool playOnAwake = true;
        bool playing;
        internal bool awoken;
        /// <summary>Engine: its object became active; one set to play on awake starts.</summary>
        internal void Awaken() { if (awoken) return; awoken = true; if (playOnAwake) Play(true); }
        /// <summary>Engine: its object went inactive; it stops and plays on awake again when reactivated.</summary>
        internal void Asleep() { awoken = false; playing = false; }
        public void Play() => Play(true);
        float playedAt;
        public void Play(bool withChildren) { playing = true; playedAt = Time.time; }
        public void Stop() => Stop(true);
        public void Stop(bool withChildren) { playing = false; }
        public void Clear() { }
        public void Clear(bool withChildren) { }
        /// <summary>
        /// With no particles simulated, a played system counts as alive while looping, or until
        /// duration plus startLifetime after Play. Unity counts it alive while it emits or has live
        /// particles.
        /// </summary>
        public bool IsAlive(bool withChildren) => playing && (loop || Time.time < playedAt + duration + startLifetime);
    }

    // The legacy particle system.
    public partial class ParticleEmitter : Component
    {
        public float minSize, maxSize;
    }
    public partial class EllipsoidParticleEmitter : ParticleEmitter { }
    public partial class ParticleAnimator : Component { public Color[] colorAnimation = new Color[5]; }
    public partial class ParticleRenderer : Renderer { public float maxParticleSize; }

    public partial class RectTransform : Transform
    {
        /// <summary>
        /// This is the local position; Unity's anchored position equals it only when the anchors
        /// meet at the parent's pivot.
        /// </summary>
        public Vector2 anchoredPosition { get => localPosition; set => localPosition = new Vector3(value.x, value.y, localPosition.z); }
        public Vector2 offsetMin, offsetMax;
    }

    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

    public static partial class GUI
    {
        public static void Label(Rect r, string text) { }
        public static void Label(Rect r, string text, GUIStyle style) { }
        /// <summary>
        /// Never reports a click and draws nothing; Unity gives true in the frame the button is
        /// clicked.
        /// </summary>
        public static bool Button(Rect r, string text) => false;
    }
    public partial class GUIStyle { }
}
