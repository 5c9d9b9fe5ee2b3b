using UnityEngine;

public class LampLifeManager  : MonoBehaviour
{
    public LampLifeManager()
    {
    }
}
