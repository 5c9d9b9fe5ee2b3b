/*
 * Three seconds after it starts, spawns the small light prefab here under the Stage6(Clone)
 * object, then destroys this object.
 */
using UnityEngine;

public class CreateSmallLight : MonoBehaviour {
    public GameObject smallLight;

    void Start() {
        Invoke("Create",3);
    }
    void Create() {
        GameObject newLight = (GameObject)Instantiate(smallLight,transform.position,Quaternion.identity);
        newLight.transform.parent = GameObject.Find("Stage6(Clone)").transform;
        Destroy(gameObject);
    }
}
