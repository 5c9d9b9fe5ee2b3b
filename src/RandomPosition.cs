/*
 * Hides its own mesh and returns random points within a box centred on itself, sized by its local
 * scale, recomputed on every call.
 */
using UnityEngine;

public class RandomPosition : MonoBehaviour 
{
    private float Xoffset;
    private float Yoffset;
    private float Zoffset;

    [Tooltip("Fixed된 좌표축은 랜덤 범위를 더하지 않고 현재 위치로 고정한다.")]
    public bool FixedX;
    [Tooltip("Fixed된 좌표축은 랜덤 범위를 더하지 않고 현재 위치로 고정한다.")]
    public bool FixedY;
    [Tooltip("Fixed된 좌표축은 랜덤 범위를 더하지 않고 현재 위치로 고정한다.")]
    public bool FixedZ;
    private Transform tran;

    void Start()
    {
        tran = transform;
        GetComponent<MeshRenderer>().enabled = false;
    }
    /// <summary>
    /// tran is cached in Start, so this must not be called before Start has run.
    /// </summary>
    public Vector3 GetRandomPos()
    {
        SetOffset();
        return new Vector3(Random.Range(-Xoffset, Xoffset), Random.Range(-Yoffset, Yoffset), Random.Range(-Zoffset, Zoffset)) + tran.position;

    }
    void SetOffset()
    {
        Xoffset = transform.localScale.x * 0.5f;
        Yoffset = transform.localScale.y * 0.5f;
        Zoffset = transform.localScale.z * 0.5f;
    }
}
