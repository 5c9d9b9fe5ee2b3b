// Engine stand-in (UnityEngine): members the stage gimmicks call, plain. A joint holds its values;
// nothing is simulated.
namespace UnityEngine
{
    public partial class FixedJoint : Component
    {
        public Rigidbody connectedBody;
        public float breakForce = float.PositiveInfinity;
        public float breakTorque = float.PositiveInfinity;
        public bool enableCollision;
        public bool enablePreprocessing = true;
    }
}
