/*
 * Passes fade-out, fade-in and stop calls on to the children. The child named "Background" gets
 * its StageNameFade called, and every other child must carry a StageButtonScript.
 */
using UnityEngine;

public class StageSeleteButton : MonoBehaviour {

    public void Next()
    {
        for (int a = 0; a < transform.childCount; a++)
        {
            // The match is on the exact name, so renaming that child sends it to the
            // StageButtonScript branch.
            if (transform.GetChild(a).gameObject.name == "Background")
            {
                transform.GetChild(a).gameObject.GetComponent<StageNameFade>().NextPadeClearButton();
            }
            else
            {
            transform.GetChild(a).gameObject.GetComponent<StageButtonScript>().NextPadeClearButton();
            }
        }
    }
    public void RetrunNext()
    {
        for (int a = 0; a < transform.childCount; a++)
        {
            if (transform.GetChild(a).gameObject.name == "Background")
            {
                transform.GetChild(a).gameObject.GetComponent<StageNameFade>().NextPadeReButton();
            }
            else
            {
             transform.GetChild(a).gameObject.GetComponent<StageButtonScript>().NextPadeReButton();
            }
        }
    }

    public void Stop()
    {
        // Counts to childCount-1, so the last child is not stopped; each earlier child needs a
        // StageButtonScript.
        for (int a = 0; a < transform.childCount-1; a++)
        {
            transform.GetChild(a).gameObject.GetComponent<StageButtonScript>().Stop();
        }
    }
}
