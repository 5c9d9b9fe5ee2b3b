/*
 * Drives one falling attack. On Start it picks a travel time, aims straight down past the lamp's
 * height and shows a marker there. After DelayTime it removes the marker, tweens linearly to the
 * target and destroys itself on arrival.
 */
using UnityEngine;
using System.Collections;

public class BatBossAttack : MonoBehaviour
{

    public float MinMoveTime = 1.5f;
    public float MaxMoveTime = 2.0f;

    public float DelayTime = 0.5f;

    public GameObject Locations;
    GameObject Lamp;

    Vector3 MoveVector;

    GameObject Marker;

    float MoveTime = 0.0f;
    // Use this for initialization
    void Start()
    {
        MoveTime = UnityEngine.Random.Range(MinMoveTime, MaxMoveTime);

        if (GameObject.Find("Lamp"))
        {
            Lamp = GameObject.Find("Lamp");
        }

        // The target keeps the attack's own x and lies 1 unit below the lamp, so the attack falls
        // past the lamp's height.
        MoveVector = new Vector3(transform.position.x, Lamp.transform.position.y - 1.0f, Lamp.transform.position.z);
        Marker = (GameObject)Instantiate(Locations);
        Marker.transform.parent = GameObject.Find("AttackObject").transform;

        Marker.transform.position = new Vector3(transform.position.x, Lamp.transform.position.y, Lamp.transform.position.z);
        Marker.transform.rotation = Quaternion.identity;

        transform.LookAt(MoveVector);

        // Keeps the yaw from LookAt but negates its pitch and roll angles.
        transform.rotation = Quaternion.Euler(-1.0f * transform.eulerAngles.x, transform.eulerAngles.y, -1.0f * transform.eulerAngles.z);

        Invoke("MoveObject", DelayTime);
    }


    void MoveObject()
    {
        DestroyObject(Marker);

        Hashtable hash = new Hashtable();

        hash.Add("position", MoveVector);
        hash.Add("easetype", iTween.EaseType.linear);
        hash.Add("time", MoveTime);
        // On completion iTween calls EndMove on this same object.
        hash.Add("oncompletetarget", gameObject);
        hash.Add("oncomplete", "EndMove");
        iTween.MoveTo(gameObject, hash);
    }

    void EndMove()
    {
        DestroyObject(gameObject);
    }
}
