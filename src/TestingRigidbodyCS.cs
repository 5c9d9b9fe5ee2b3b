/*
 * On start, turns Sphere1 -90 degrees about the z axis, then after one second moves it to (2,0,7),
 * repeating endlessly.
 */
using UnityEngine;

public class TestingRigidbodyCS : MonoBehaviour
{
    GameObject ball1;

    void Start()
    {

        ball1 = GameObject.Find("Sphere1");
        LeanTween.rotateAround(ball1, Vector3.forward, -90, 1f);
        LeanTween.move(ball1, new Vector3(2f, 0f, 7f), 1f).setDelay(1f).setRepeat(-1);
    }

    void Update()
    {

    }
}
