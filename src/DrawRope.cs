using UnityEngine;

public class DrawRope : MonoBehaviour {
    private LineRenderer RopeLine;
    public GameObject[] RopeObj;
    public int RopeObjNum;
	// Use this for initialization
	void Start () {
        RopeLine = GetComponent<LineRenderer>();
        // RopeObjNum must be at least RopeObj.Length, since Update sets one vertex per object.
        RopeLine.SetVertexCount(RopeObjNum);
	}
	
	// Update is called once per frame
	void Update () {
	    for(int i=0; i< RopeObj.Length; ++i)
        {
            RopeLine.SetPosition(i, RopeObj[i].transform.position);
        }
	}
}
