/*
 * Puts a group of boxes and this object back in their starting places when this object touches an
 * object named Water. Start records this object's position and the position and rotation of each
 * child under ReSetBox's parent. The reset writes these back by child index, so the child count
 * and order must stay as recorded. After the boxes are placed, this object is moved to its start,
 * given identity rotation and joined to ReSetBox with a new breakable FixedJoint.
 */
using UnityEngine;

public class stage2ReSetBox : MonoBehaviour {

    public GameObject ReSetBox;
    Vector3 StartPosition;
    Vector3[] ReSetBoxVector;
    Quaternion[] ReSetBoxRotation;

    void Start()
    {
        StartPosition = GetComponent<Transform>().position;

        ReSetBoxVector = new Vector3[ReSetBox.transform.parent.childCount];
        ReSetBoxRotation = new Quaternion[ReSetBox.transform.parent.childCount];

        for (int count = 0; count < ReSetBox.transform.parent.childCount; ++count)
        {
            ReSetBoxVector[count] = ReSetBox.transform.parent.GetChild(count).GetComponent<Transform>().position;
            ReSetBoxRotation[count] = ReSetBox.transform.parent.GetChild(count).GetComponent<Transform>().rotation;
        }
    }
    void OnTriggerEnter(Collider collider)
    {
        // Trigger and collision contact with an object named Water both schedule a reset 0.1 s
        // later; contacts within that time share one reset.
        if (collider.name == "Water")
        {
            CancelInvoke("ReSetting");
            Invoke("ReSetting", 0.1f);
        }
        
        
    }
    void OnCollisionEnter(Collision collider)
    {

        if (collider.gameObject.name == "Water")
        {
            CancelInvoke("ReSetting");
            Invoke("ReSetting", 0.1f);
        }
    }
    void ReSetting()
    {
        // ReSetBox is itself one of these children, so it is put back with the rest before the
        // joint is added.
        GameObject boxParent = (ReSetBox.transform.parent).gameObject;

        for (int count = 0; count < boxParent.transform.childCount; ++count)
        {
            // Every child needs a Rigidbody; its velocity and spin are zeroed so it does not keep
            // moving after being placed.
            boxParent.transform.GetChild(count).GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 0);
            boxParent.transform.GetChild(count).GetComponent<Rigidbody>().angularVelocity = new Vector3(0, 0, 0);
            boxParent.transform.GetChild(count).GetComponent<Transform>().position = ReSetBoxVector[count];
            boxParent.transform.GetChild(count).GetComponent<Transform>().rotation = ReSetBoxRotation[count];
        }
        RealReSetting();
    }



    void RealReSetting()
    {
        // Gravity is off while the body is moved and joined, then turned back on at the end.
        GetComponent<Rigidbody>().useGravity = false;
        GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 0);
        GetComponent<Rigidbody>().angularVelocity = new Vector3(0, 0, 0);
        GetComponent<Transform>().position = StartPosition;

        // A new joint is added on each reset, and it breaks under a force or torque above 15.
        FixedJoint tempJoint = ReSetBox.AddComponent<FixedJoint>();
         
        GetComponent<Transform>().rotation = Quaternion.identity;
        GetComponent<Transform>().rotation.eulerAngles.Set(0,0,0);

        tempJoint.connectedBody = GetComponent<Rigidbody>();
        tempJoint.breakForce = 15.0f;
        tempJoint.breakTorque = 15.0f;
        tempJoint.enableCollision = false;
        tempJoint.enablePreprocessing = true;
        GetComponent<Rigidbody>().useGravity = true;
    }
}
