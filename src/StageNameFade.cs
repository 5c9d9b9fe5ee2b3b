/*
 * Fades a stage's level and name labels, children 0 and 1, out and back in. Each label gets its
 * own coroutine, which steps alpha by 0.05 each frame. Check picks the range: SettingOk allows
 * full fades from or to alpha 1, and Setting shortens them. Both methods hide the labels at once.
 */
using UnityEngine;
using System.Collections;

public class StageNameFade : MonoBehaviour {

    private bool Check=true;


    public void NextPadeClearButton()

    {
        UILabel LevelLabel = transform.GetChild(0).gameObject.GetComponent<UILabel>();
        UILabel StageNameLabel = transform.GetChild(1).gameObject.GetComponent<UILabel>();
        if (Check)
        {
            // From alpha 1 the fade-out takes about 20 frames; with Check off it starts from 0.1
            // and lasts about 2 frames.
            StartCoroutine(ClearButton(LevelLabel ,1f));
            StartCoroutine(ClearButton(StageNameLabel, 1f));
        }
        else
        {
            StartCoroutine(ClearButton(LevelLabel, 0.1f));
            StartCoroutine(ClearButton(StageNameLabel, 0.1f));
        }
    }

    public void Setting()
    {
        Check = false;
        transform.GetChild(0).gameObject.GetComponent<UILabel>().color = new Color(1, 1, 1, 0);
        transform.GetChild(1).gameObject.GetComponent<UILabel>().color = new Color(1, 1, 1, 0);
    }
    public void SettingOk()
    {
        Check = true;
        transform.GetChild(0).gameObject.GetComponent<UILabel>().color = new Color(1, 1, 1, 0);
        transform.GetChild(1).gameObject.GetComponent<UILabel>().color = new Color(1, 1, 1, 0);
    }


    public void NextPadeReButton()
    {
        UILabel LevelLabel = transform.GetChild(0).gameObject.GetComponent<UILabel>();
        UILabel StageNameLabel = transform.GetChild(1).gameObject.GetComponent<UILabel>();
        if (Check)
        {

            StartCoroutine(ReButton(LevelLabel, 1f));
            StartCoroutine(ReButton(StageNameLabel, 1f));
        }
        else
        {
            // With Check off, the labels only come back to alpha 0.3, which takes about 6 frames.
            StartCoroutine(ReButton(LevelLabel, 0.3f));
            StartCoroutine(ReButton(StageNameLabel, 0.3f));
        }
    }
    IEnumerator ClearButton(UILabel label, float _max)
    {
        for (float i = _max; i > 0; i -=0.05f)
        {
            // Keeps the label's current color and changes only its alpha.
            Color color = new Vector4(label.color.r, label.color.g, label.color.b, i);
            label.color = color;
            yield return null;
        }
        // Forces exactly 0, because the 0.05 float steps need not land on it.
        label.color = new Vector4(label.color.r, label.color.g, label.color.b, 0);
        
    }
    IEnumerator ReButton(UILabel label, float _max)
    {
        for (float i = 0; i < _max; i += 0.05f)
        {
            Color color = new Vector4(label.color.r, label.color.g, label.color.b, i);
            label.color = color;
            yield return null;
        }
        // Ends at exactly _max for the same reason.
        label.color = new Vector4(label.color.r, label.color.g, label.color.b, _max);
    }
}
