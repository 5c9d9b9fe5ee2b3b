using UnityEngine;

/// <summary>
/// Empty behaviour; attaching it adds nothing.
/// </summary>
public class StroyTeller1 : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
