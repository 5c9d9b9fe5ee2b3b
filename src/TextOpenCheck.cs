/*
 * Holds a counter and flag that stage scripts reach through the GameManager object; Start resets
 * both.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public class TextOpenCheck : MonoBehaviour {
    public int NowCount;
    public bool OpenCheck2 = true;


    // Use this for initialization
    void Start () {
        NowCount = 0;
        OpenCheck2 = true;
}

}
