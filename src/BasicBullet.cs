using UnityEngine;


public class BasicBullet : MonoBehaviour
{
    private Vector3 Force = new Vector3(0.0f, 0.0f, 0.00005f);

    // Use this for initialization
    void Start()
    {
        // A one-time push along world z; nothing keeps it moving afterwards.
        GetComponent<Rigidbody>().AddForce(Force);
    }

    void OnCollisionEnter(Collision col)
    {
        // Hits between bullets are ignored; anything else removes this bullet.
        if (col.gameObject.tag != "Bullet")
        {
            Destroy(gameObject);
        }
    }

    // Update is called once per frame
    void Update()
    {
    }
}
