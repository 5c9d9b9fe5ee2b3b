/// <summary>
/// Serializable group of three HP integers, so Unity can save and show them.
/// </summary>
[System.Serializable]
public struct BossData
{
    public int Hp;
    public int OneStateHp;
    public int TowStateHp;
}
