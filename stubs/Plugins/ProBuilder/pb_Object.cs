// Stand-in for ProBuilder's pb_Object: there is no mesh to rebuild, so Verify does nothing.
using UnityEngine;

public class pb_Object : MonoBehaviour
{
    /// <summary>Would rebuild the mesh when it is missing or stale; true as if it was fine.</summary>
    public bool Verify() => true;
}
