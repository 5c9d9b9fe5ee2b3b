/// <summary>
/// Serializable spawn settings: prefabs to create plus minimum and maximum ranges for X position
/// and delay.
/// </summary>
[System.Serializable]
public struct CreateAttackObjectData
{
    public UnityEngine.GameObject[] CreateObject;

    public float MinCreateX;
    public float MaxCreateX;
    public float MinCreateTime;
    public float MaxCreateTime;
}
