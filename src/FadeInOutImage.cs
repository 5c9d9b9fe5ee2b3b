/*
 * Fades the alpha of this GameObject's Image between 0 and 1 one step per frame, keeping at most
 * one fade coroutine at a time; each start call stops the current fade first, and Start hides the
 * image.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public  class FadeInOutImage : MonoBehaviour {
    Image MyImage;
    Coroutine MyCoroutine;
    /// <summary>
    /// Alpha change per frame; at 0.013 a full fade takes about 77 frames.
    /// </summary>
    public float AlpCount = 0.013f;

    // Use this for initialization
    void Start () {
        MyImage = GetComponent<Image>();
        MyCoroutine = null;
        MyImage.color = new Color(MyImage.color.r, MyImage.color.g, MyImage.color.b, 0);


    }

    public void ReSetting()
    {
        if (MyImage == null)
        {
            // Fetched here too so ReSetting works if called before Start.
            MyImage = GetComponent<Image>();
        }
        MyImage.color = new Color(MyImage.color.r, MyImage.color.g, MyImage.color.b, 0);
    }

    public void StartFadeIn() {       
        if (MyCoroutine != null) StopCoroutine(MyCoroutine);
        if (MyImage.color.a != 1)
        { MyCoroutine=StartCoroutine(FadeIn()); }       
    }

    public void StartFadeOut() {
        if (MyCoroutine != null) StopCoroutine(MyCoroutine);
        if (MyImage.color.a != 0)
        { MyCoroutine=StartCoroutine(FadeOut()); }
    }

    IEnumerator FadeIn() {

        Color col = MyImage.color;
        // Starts from the current alpha, so an interrupted fade continues from where it stopped.
        for (float i = col.a; i< 1.0f; i+= AlpCount)
        {
            col = new Color(col.r, col.g, col.b, i);
            MyImage.color = col;
            yield return 0;
        }
        // The loop ends before writing 1, so the final value is set exactly here.
        MyImage.color = new Color(col.r,col.g,col.b, 1);
    }

    IEnumerator FadeOut() {

        Color col = MyImage.color;
        for (float i = col.a; i > 0f; i -=  AlpCount) //フェードアウト処理
        {
            col = new Color(col.r, col.g, col.b, i);
            MyImage.color = col;
            yield return 0;
        }
        MyImage.color = new Color(col.r, col.g, col.b,0);
    }
}
