/*
 * After startDelay, spawns pfObject every generateTime seconds at a random point inside a box
 * centred on this object and sized by its local scale, and parents each copy under Stage6(Clone).
 * The loop runs until the object is deactivated or destroyed.
 */
using UnityEngine;
using System.Collections;

public class PrefabGenerator : MonoBehaviour 
{
    private float Xoffset;
    private float Yoffset;
    private float Zoffset;

    public float startDelay;

    [Tooltip("생성할 오브젝트를 연결한다.")]
    public GameObject pfObject;
    private Transform tran;
    private float timer;

    [Tooltip("몇 초마다 생성할 것인지")]
    public float generateTime = 2.0f;

	// Use this for initialization
    void Start()
    {
        tran = transform;
        GetComponent<MeshRenderer>().enabled = false;

        Invoke("StartGenerate",startDelay);
    }
    public void StartGenerate()
    {
        StartCoroutine(GenerateObject());
    }
	
    IEnumerator GenerateObject()
    {
        while (true)
        {
            SetOffset();
            GameObject obj = GameObject.Instantiate(pfObject, tran.position, Quaternion.identity) as GameObject;
            // Offsets are half the scale: for example, scale (4, 2, 0) gives x within ±2, y within
            // ±1 and z fixed. The object's rotation is ignored.
            obj.transform.position = new Vector3(Random.Range(-Xoffset, Xoffset) , Random.Range(-Yoffset, Yoffset), Random.Range(-Zoffset, Zoffset)) + tran.position;
            obj.transform.parent = GameObject.Find("Stage6(Clone)").transform;
            yield return new WaitForSeconds(generateTime);
        }
    }
    void SetOffset()
    {
        Xoffset = transform.localScale.x * 0.5f;
        Yoffset = transform.localScale.y * 0.5f;
        Zoffset = transform.localScale.z * 0.5f;
    }
}
