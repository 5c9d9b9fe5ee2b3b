/*
 * Scrolls the textures of five renderers vertically to fake motion. Setting isStartScroll once
 * turns on two effects and ramps speed from 0 toward 6. Each frame, Update advances the shared
 * offset by speed while isStopScroll is false. Otherwise it hides the effects. ScrollEnd ramps
 * speed back down, but it leaves isStopScroll unchanged.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MoveScroll : MonoBehaviour {

    public bool isStopScroll = true;
    public bool isStartScroll;

    public GameObject[] ScrollEffect;
    public GameObject scrollObject1, scrollObject2, scrollObject3, scrollObject4, scrollObject5;

	float offset;

    public float speed;
    public float maxSpeed;


    void Start () {
    }

    // Update is called once per frame
    void Update () {

        // A one-shot trigger: clearing it immediately ensures the ramp coroutine starts only once
        // per request.
        if (isStartScroll)
        {
            isStartScroll = false;
            isStopScroll = false;
            ScrollEffect[0].SetActive(true);
            ScrollEffect[1].SetActive(true);
            StartCoroutine(ScrollGo(6f));
        }

        if (!isStopScroll)
        {
            ScrollStart();
        }

        else
        {
            ScrollEffect[0].SetActive(false);
            ScrollEffect[1].SetActive(false);
        }
    }


    /// <summary>
    /// Starts from the maxSpeed field and lowers speed by 0.02 per frame. The effects turn off once
    /// speed falls to 1 or below.
    /// </summary>
    public IEnumerator ScrollEnd()
    {
        float i = maxSpeed;
        while (i >= 0)
        {
            speed = i;
            if (i <= 1)
            {
                ScrollEffect[0].SetActive(false);
                ScrollEffect[1].SetActive(false);
            }
            yield return 0;
            i -= 0.02f;
        }
    }

    /// <summary>
    /// The parameter shadows the maxSpeed field. With 6, speed rises by 0.05 per frame and reaches
    /// about 5.95 after roughly 120 frames.
    /// </summary>
    IEnumerator ScrollGo(float maxSpeed)
    {
        float i = 0;
        while(i < maxSpeed)
        {
            speed = i;
            yield return 0;
            i += 0.05f;
        }
    }

    void ScrollStart()
    {
        // offset accumulates without wrapping. The fourth object scrolls in the opposite direction
        // from the others.
        offset += Time.deltaTime * speed;
        scrollObject1.GetComponent<Renderer>().material.mainTextureOffset = new Vector2(0, -offset);
        scrollObject2.GetComponent<Renderer>().material.mainTextureOffset = new Vector2(0, -offset);
        scrollObject3.GetComponent<Renderer>().material.mainTextureOffset = new Vector2(0, -offset);
        scrollObject4.GetComponent<Renderer>().material.mainTextureOffset = new Vector2(0, offset);
        scrollObject5.GetComponent<Renderer>().material.mainTextureOffset = new Vector2(0, -offset);
    }
}
