// Engine stand-in (UnityEngine): the members LampChageAddCom copies from the lamp's template parts.
// Plain: the values are held, nothing is simulated.
namespace UnityEngine
{
    public enum RigidbodyInterpolation { None = 0, Interpolate = 1, Extrapolate = 2 }
    public enum CollisionDetectionMode { Discrete = 0, Continuous = 1, ContinuousDynamic = 2 }
    public enum AnimatorUpdateMode { Normal = 0, AnimatePhysics = 1, UnscaledTime = 2 }
    public enum AnimatorCullingMode { AlwaysAnimate = 0, CullUpdateTransforms = 1, CullCompletely = 2 }

    public partial class Avatar : Object { }

    public partial class Rigidbody
    {
        public RigidbodyInterpolation interpolation;
        public CollisionDetectionMode collisionDetectionMode;
    }

    public partial class Animator
    {
        public Avatar avatar;
        public AnimatorUpdateMode updateMode;
        public AnimatorCullingMode cullingMode;
    }
}
