using UnityEngine;

public class ShopRotation : MonoBehaviour {

    public bool isRotate;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        if (isRotate)
        {
            transform.Rotate(new Vector3(1, 0, 0) * (1.5f));
        }
	}
    
    
}
