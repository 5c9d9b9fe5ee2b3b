// Stand-in for FXMaker's NcRotation effect: turns its transform each frame by m_vRotationValue degrees
// per second of game time, about its own axes or the world's.
using UnityEngine;

public class NcRotation : MonoBehaviour
{
    public bool m_bWorldSpace;
    public Vector3 m_vRotationValue = new Vector3(0, 360, 0);

    void Update() => transform.Rotate(m_vRotationValue * Time.deltaTime, m_bWorldSpace ? Space.World : Space.Self);
}
