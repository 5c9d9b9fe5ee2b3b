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
        public bool freezeRotation;
        public bool detectCollisions = true;
        public RigidbodyConstraints constraints;
        public float maxAngularVelocity = 7f;
        public bool sleeping { get; private set; }
        public Vector3 position { get => transform.position; set => transform.position = value; }
        public Quaternion rotation { get => transform.rotation; set => transform.rotation = value; }
        public void AddForce(Vector3 force) => AddForce(force, ForceMode.Force);
        public void AddForce(float x, float y, float z) => AddForce(new Vector3(x, y, z), ForceMode.Force);
        public void AddForce(Vector3 force, ForceMode mode)
        {
            if (isKinematic) return;
            switch (mode)
            {
                case ForceMode.Force: velocity += force / mass * Time.fixedDeltaTime; break;
                case ForceMode.Acceleration: velocity += force * Time.fixedDeltaTime; break;
                case ForceMode.Impulse: velocity += force / mass; break;
                default: velocity += force; break;
            }
            sleeping = false;
        }
        public void AddRelativeForce(Vector3 force, ForceMode mode = ForceMode.Force) => AddForce(transform.TransformDirection(force), mode);
        public void AddForceAtPosition(Vector3 force, Vector3 position, ForceMode mode = ForceMode.Force) => AddForce(force, mode);
        public void AddExplosionForce(float force, Vector3 position, float radius, float upwards = 0, ForceMode mode = ForceMode.Force)
        {
            Vector3 d = transform.position - position;
            if (d.magnitude <= radius) AddForce((d.normalized + Vector3.up * upwards) * force, mode);
        }
        public void AddTorque(Vector3 torque, ForceMode mode = ForceMode.Force) { angularVelocity += torque; }
        public void MovePosition(Vector3 p) => transform.position = p;
        public void MoveRotation(Quaternion q) => transform.rotation = q;
        public void Sleep() { sleeping = true; velocity = Vector3.zero; angularVelocity = Vector3.zero; }
        public void WakeUp() { sleeping = false; }
        public bool IsSleeping() => sleeping;
    }

    public partial class PhysicMaterial : Object
    {
        public float bounciness, dynamicFriction, staticFriction;
    }

    public partial class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
        public PhysicMaterial material;
        public PhysicMaterial sharedMaterial;
        public Rigidbody attachedRigidbody => GetComponent<Rigidbody>();
        public Bounds bounds => new Bounds(transform.position, transform.lossyScale);
    }
    public partial class BoxCollider : Collider { public Vector3 center; public Vector3 size = Vector3.one; }
    public partial class SphereCollider : Collider { public Vector3 center; public float radius = 0.5f; }
    public partial class CapsuleCollider : Collider { public Vector3 center; public float radius = 0.5f; public float height = 2f; public int direction = 1; }
    public partial class MeshCollider : Collider { public Mesh sharedMesh; public bool convex; }

    public partial struct Bounds
    {
        public Vector3 center, size;
        public Bounds(Vector3 center, Vector3 size) { this.center = center; this.size = size; }
        public Vector3 extents => size * 0.5f;
        public Vector3 min => center - extents;
        public Vector3 max => center + extents;
    }

    public partial struct ContactPoint { public Vector3 point; public Vector3 normal; public Collider otherCollider; }

    /// <summary>A collision as delivered to OnCollisionEnter/Stay/Exit.</summary>
    public partial class Collision
    {
        public Collision(Collider other) { collider = other; }
        public Collider collider { get; }
        public GameObject gameObject => collider.gameObject;
        public Transform transform => collider.transform;
        public Rigidbody rigidbody => collider.GetComponent<Rigidbody>();
        public Vector3 relativeVelocity => rigidbody != null ? rigidbody.velocity : Vector3.zero;
        public ContactPoint[] contacts => new[] { new ContactPoint { point = collider.transform.position, normal = Vector3.up, otherCollider = collider } };
    }

    public partial class Shader : Object
    {
        public static Shader Find(string name) => new Shader { name = name };
    }
    public partial class Texture : Object { public int width, height; }
    public partial class Texture2D : Texture { public Texture2D() { } public Texture2D(int w, int h) { width = w; height = h; } }
    public partial class RenderTexture : Texture { }
    public partial class Sprite : Object { public Texture2D texture; public Rect rect; }
    public partial class TextAsset : Object
    {
        public TextAsset() { }
        public TextAsset(string text) { this.text = text; }
        public string text { get; set; } = "";
        public byte[] bytes => System.Text.Encoding.UTF8.GetBytes(text);
    }
    public partial class Font : Object { }
    public partial class AudioClip : Object { public float length; }

    public partial class Material : Object
    {
        readonly Dictionary<string, object> props = new Dictionary<string, object>();
        public Material() { }
        public Material(Shader shader) { this.shader = shader; }
        public Material(Material source) { shader = source.shader; color = source.color; mainTexture = source.mainTexture; props = new Dictionary<string, object>(source.props); }
        public Shader shader;
        public Color color = Color.white;
        public Texture mainTexture;
        public Vector2 mainTextureOffset;
        public Vector2 mainTextureScale = Vector2.one;
        public int renderQueue;
        public void SetColor(string n, Color c) { if (n == "_Color") color = c; props[n] = c; }
        public Color GetColor(string n) => n == "_Color" ? color : props.TryGetValue(n, out object v) ? (Color)v : Color.black;
        public void SetFloat(string n, float f) => props[n] = f;
        public float GetFloat(string n) => props.TryGetValue(n, out object v) ? (float)v : 0f;
        public void SetTexture(string n, Texture t) { if (n == "_MainTex") mainTexture = t; props[n] = t; }
        public Texture GetTexture(string n) => n == "_MainTex" ? mainTexture : props.TryGetValue(n, out object v) ? (Texture)v : null;
        public void SetTextureOffset(string n, Vector2 o) { if (n == "_MainTex") mainTextureOffset = o; }
        public bool HasProperty(string n) => true;
        public void EnableKeyword(string k) { }
        public void DisableKeyword(string k) { }
    }

    public partial class Renderer : Component
    {
        public bool enabled = true;
        Material _material;
        public Material material { get => _material ?? (_material = new Material()); set => _material = value; }
        public Material sharedMaterial { get => material; set => material = value; }
        public Material[] materials { get => new[] { material }; set => material = value.Length > 0 ? value[0] : null; }
        public Material[] sharedMaterials { get => materials; set => materials = value; }
        public int sortingOrder;
        public string sortingLayerName;
        public bool isVisible => enabled;
        public Bounds bounds => new Bounds(transform.position, transform.lossyScale);
    }
    public partial class MeshRenderer : Renderer { }
    public partial class SkinnedMeshRenderer : Renderer { public Mesh sharedMesh; }
    public partial class SpriteRenderer : Renderer { public Sprite sprite; public Color color = Color.white; public bool flipX, flipY; }
    public partial class TrailRenderer : Renderer { public float time; }
    public partial class LineRenderer : Renderer
    {
        readonly List<Vector3> points = new List<Vector3>();
        public int positionCount { get => points.Count; set { while (points.Count < value) points.Add(Vector3.zero); while (points.Count > value) points.RemoveAt(points.Count - 1); } }
        public int numPositions { get => positionCount; set => positionCount = value; }
        public float startWidth, endWidth;
        public Color startColor, endColor;
        public bool useWorldSpace = true;
        public void SetVertexCount(int n) => positionCount = n;
        public void SetPosition(int i, Vector3 p) => points[i] = p;
        public Vector3 GetPosition(int i) => points[i];
        public void SetPositions(Vector3[] ps) { positionCount = ps.Length; for (int i = 0; i < ps.Length; i++) points[i] = ps[i]; }
        public void SetWidth(float s, float e) { startWidth = s; endWidth = e; }
        public void SetColors(Color s, Color e) { startColor = s; endColor = e; }
    }

    public partial class Mesh : Object
    {
        public Vector3[] vertices = new Vector3[0];
        public Vector3[] normals = new Vector3[0];
        public Vector2[] uv = new Vector2[0];
        public int[] triangles = new int[0];
        public Color[] colors = new Color[0];
        public Bounds bounds;
        public int vertexCount => vertices.Length;
        public void Clear() { vertices = new Vector3[0]; normals = new Vector3[0]; uv = new Vector2[0]; triangles = new int[0]; }
        public void RecalculateNormals() { }
        public void RecalculateBounds() { }
        public void SetVertices(List<Vector3> v) => vertices = v.ToArray();
        public void SetTriangles(int[] t, int submesh) => triangles = t;
        public void MarkDynamic() { }
        public void Optimize() { }
    }
    public partial class MeshFilter : Component
    {
        Mesh _mesh;
        public Mesh mesh { get => _mesh ?? (_mesh = new Mesh()); set => _mesh = value; }
        public Mesh sharedMesh { get => mesh; set => mesh = value; }
    }

    public enum LightType { Spot, Directional, Point, Area }
    public partial class Light : Behaviour
    {
        public float intensity = 1f;
        public float range = 10f;
        public float spotAngle = 30f;
        public Color color = Color.white;
        public LightType type = LightType.Point;
        public float bounceIntensity = 1f;
        public float shadowStrength = 1f;
    }

    public partial class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public float pitch = 1f;
        public bool mute;
        public bool loop;
        public bool playOnAwake = true;
        public float time;
        public float spatialBlend;
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = clip != null; }
        public void Play(ulong delay) => Play();
        public void PlayDelayed(float delay) => Play();
        public void PlayOneShot(AudioClip c) { }
        public void PlayOneShot(AudioClip c, float volumeScale) { }
        public void Stop() { isPlaying = false; }
        public void Pause() { isPlaying = false; }
        public void UnPause() { isPlaying = clip != null; }
        public static void PlayClipAtPoint(AudioClip c, Vector3 p) { }
    }
    public partial class AudioListener : Behaviour { public static float volume = 1f; public static bool pause; }

    public partial struct AnimatorStateInfo
    {
        internal string state;
        public float normalizedTime;
        public float length;
        public bool IsName(string n) => state == n;
        public bool IsTag(string t) => false;
    }

    /// <summary>Holds its parameters; the last trigger and Play are kept as the current state.</summary>
    public partial class Animator : Behaviour
    {
        readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
        public float speed = 1f;
        public RuntimeAnimatorController runtimeAnimatorController;
        public bool applyRootMotion;
        public string currentState { get; private set; } = "";
        public void SetBool(string n, bool v) => parameters[n] = v;
        public bool GetBool(string n) => parameters.TryGetValue(n, out object v) && (bool)v;
        public void SetInteger(string n, int v) => parameters[n] = v;
        public int GetInteger(string n) => parameters.TryGetValue(n, out object v) ? (int)v : 0;
        public void SetFloat(string n, float v) => parameters[n] = v;
        public float GetFloat(string n) => parameters.TryGetValue(n, out object v) ? (float)v : 0f;
        public void SetTrigger(string n) { parameters[n] = true; currentState = n; }
        public void ResetTrigger(string n) => parameters.Remove(n);
        public void Play(string state) => currentState = state;
        public void Play(string state, int layer) => currentState = state;
        public void Play(string state, int layer, float time) => currentState = state;
        public void Rebind() { parameters.Clear(); currentState = ""; }
        public void Stop() { }
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layer) => new AnimatorStateInfo { state = currentState, normalizedTime = 1f };
    }
    public partial class RuntimeAnimatorController : Object { }

    public enum WrapMode { Default = 0, Once = 1, Loop = 2, PingPong = 4, ClampForever = 8 }
    public partial class AnimationClip : Object { public float length; public WrapMode wrapMode; }
    public partial class AnimationState { public float speed = 1f; public float time; public float normalizedTime; public float length; public WrapMode wrapMode; public string name; }

    /// <summary>The legacy animation component: Play marks a clip as playing until Stop.</summary>
    public partial class Animation : Behaviour, IEnumerable
    {
        readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        public AnimationClip clip;
        public bool playAutomatically = true;
        public WrapMode wrapMode;
        public string playing { get; private set; }
        public bool isPlaying => playing != null;
        public AnimationState this[string n] => states.TryGetValue(n, out AnimationState s) ? s : states[n] = new AnimationState { name = n };
        public bool Play() { playing = clip != null ? clip.name : ""; return true; }
        public bool Play(string n) { playing = n; return true; }
        public bool Play(string n, PlayMode mode) => Play(n);
        public void CrossFade(string n) => Play(n);
        public void CrossFade(string n, float t) => Play(n);
        public bool IsPlaying(string n) => playing == n;
        public void Stop() { playing = null; }
        public void Stop(string n) { if (playing == n) playing = null; }
        public void Rewind() { }
        public void Sample() { }
        public IEnumerator GetEnumerator() => states.Values.GetEnumerator();
    }
    public enum PlayMode { StopSameLayer = 0, StopAll = 4 }

    public enum CameraClearFlags { Skybox = 1, SolidColor = 2, Depth = 3, Nothing = 4 }
    public partial class Camera : Behaviour
    {
        public float fieldOfView = 60f;
        public float orthographicSize = 5f;
        public bool orthographic;
        public float nearClipPlane = 0.3f, farClipPlane = 1000f;
        public Color backgroundColor;
        public CameraClearFlags clearFlags;
        public int cullingMask = -1;
        public float depth;
        public Rect rect = new Rect(0, 0, 1, 1);
        public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();
        /// <summary>A screen point in pixels, z its distance ahead of the camera, to the world (the camera views the whole screen).</summary>
        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            float h = orthographic ? orthographicSize : p.z * Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
            float w = h * Screen.width / Screen.height;
            return transform.position + transform.rotation * new Vector3((p.x / Screen.width * 2f - 1f) * w, (p.y / Screen.height * 2f - 1f) * h, p.z);
        }
        public Vector3 WorldToScreenPoint(Vector3 p) => new Vector3(p.x, p.y, p.z);
        public Vector3 WorldToViewportPoint(Vector3 p) => new Vector3(p.x, p.y, p.z);
        public Vector3 ViewportToWorldPoint(Vector3 p) => new Vector3(p.x, p.y, p.z);
        public Ray ScreenPointToRay(Vector3 p) => new Ray(transform.position, Vector3.forward);
    }

    public partial class ParticleSystem : Component
    {
        public struct MinMaxGradient
        {
            public Color color;
            public MinMaxGradient(Color c) { color = c; }
            public static implicit operator MinMaxGradient(Color c) => new MinMaxGradient(c);
        }
        public struct MainModule
        {
            internal ParticleSystem system;
            public MinMaxGradient startColor { get => system.startColor; set => system.startColor = value.color; }
            public bool loop { get => system.loop; set => system.loop = value; }
            public float duration => system.duration;
        }
        public struct EmissionModule { public bool enabled { get; set; } }
        public Color startColor = Color.white;
        public float startSize = 1f, startSpeed = 1f, startLifetime = 1f, duration = 1f, emissionRate = 10f, playbackSpeed = 1f;
        public bool loop = true;
        public bool enableEmission = true;
        public bool playOnAwake = true;
        bool playing;
        internal bool awoken;
        /// <summary>Engine: its object became active; one set to play on awake starts.</summary>
        internal void Awaken() { if (awoken) return; awoken = true; if (playOnAwake) Play(true); }
        /// <summary>Engine: its object went inactive; it stops and plays on awake again when reactivated.</summary>
        internal void Asleep() { awoken = false; playing = false; }
        public MainModule main => new MainModule { system = this };
        public EmissionModule emission => new EmissionModule();
        public bool isPlaying => playing;
        public bool isStopped => !playing;
        public int particleCount => 0;
        public void Play() => Play(true);
        float playedAt;
        public void Play(bool withChildren) { playing = true; playedAt = Time.time; }
        public void Stop() => Stop(true);
        public void Stop(bool withChildren) { playing = false; }
        public void Pause() { playing = false; }
        public void Clear() { }
        public void Clear(bool withChildren) { }
        public void Emit(int count) { }
        public void Simulate(float t) { }
        public bool IsAlive() => IsAlive(true);
        public bool IsAlive(bool withChildren) => playing && (loop || Time.time < playedAt + duration + startLifetime);
    }

    // The legacy particle system.
    public partial class ParticleEmitter : Component
    {
        public bool emit = true;
        public float minSize, maxSize, minEnergy, maxEnergy, minEmission, maxEmission;
        public Vector3 localVelocity, worldVelocity, rndVelocity;
        public int particleCount => 0;
        public void Emit() { }
        public void Emit(int count) { }
        public void ClearParticles() { }
    }
    public partial class EllipsoidParticleEmitter : ParticleEmitter { public Vector3 ellipsoid; }
    public partial class ParticleAnimator : Component { public bool autodestruct; public Color[] colorAnimation = new Color[5]; public Vector3 force; }
    public partial class ParticleRenderer : Renderer { public float maxParticleSize; public float lengthScale; }

    public partial class Canvas : Behaviour { public int sortingOrder; public Camera worldCamera; }
    public partial class CanvasGroup : Component { public float alpha = 1f; public bool interactable = true; public bool blocksRaycasts = true; }

    public partial class RectTransform : Transform
    {
        public Vector2 anchoredPosition { get => localPosition; set => localPosition = new Vector3(value.x, value.y, localPosition.z); }
        public Vector3 anchoredPosition3D { get => localPosition; set => localPosition = value; }
        public Vector2 sizeDelta;
        public Vector2 anchorMin, anchorMax, pivot = new Vector2(0.5f, 0.5f);
        public Vector2 offsetMin, offsetMax;
        public Rect rect => new Rect(0, 0, sizeDelta.x, sizeDelta.y);
    }

    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
    public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }

    public static partial class Gizmos
    {
        public static Color color;
        public static void DrawLine(Vector3 a, Vector3 b) { }
        public static void DrawWireSphere(Vector3 c, float r) { }
        public static void DrawSphere(Vector3 c, float r) { }
        public static void DrawWireCube(Vector3 c, Vector3 s) { }
        public static void DrawCube(Vector3 c, Vector3 s) { }
    }

    public static partial class GUI
    {
        public static Color color = Color.white;
        public static void Label(Rect r, string text) { }
        public static void Label(Rect r, string text, GUIStyle style) { }
        public static bool Button(Rect r, string text) => false;
    }
    public partial class GUIStyle { public int fontSize; public TextAnchor alignment; public GUIStyleState normal = new GUIStyleState(); }
    public partial class GUIStyleState { public Color textColor; }
}
