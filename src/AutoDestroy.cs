using UnityEngine;

public class AutoDestroy : MonoBehaviour
{
    public float DestroyTime = 2.0f;
    void Start()
    {
        // The delay counts from Start; changing DestroyTime afterwards has no effect.
        Destroy(gameObject, DestroyTime);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
