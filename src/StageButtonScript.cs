using UnityEngine;
using System.Collections;

/// <summary>
/// One stage button of the older NGUI stage select. StageSelectMgr shows and hides the open ones per
/// chapter; StageSeleteButton fades its labels out and in on a chapter move, as StageNameFade does
/// for the chapter name beside it. Pressed, an open one shows the loading panel and starts its stage.
/// </summary>
public class StageButtonScript : MonoBehaviour {

    // 스테이지 번호 (0부터, UserData.GetLastClearStage 의 인덱스)
    public int NowStage;

    // 열린 스테이지인지
    public bool Open;

    private bool Check = true;

    // 저장된 데이터를 읽기 전에는 열리지 않은 것으로 봄
    public void NoOpen()
    {
        Open = false;
        SetAlpha(0);
    }

    // 잠긴 스테이지: 흐리게 보임
    public void Setting()
    {
        Open = false;
        Check = false;
        SetAlpha(0);
    }

    // 열린 스테이지
    public void SettingOk()
    {
        Open = true;
        Check = true;
        SetAlpha(0);
    }

    // 눌렸을 때: 열린 스테이지면 로딩을 띄우고 그 스테이지로 들어감 (타이틀의 StageButtonManager.StageStart 와 같이)
    public void StageStart()
    {
        if (!Open)
        {
            return;
        }
        GetComponentInParent<StageSelectMgr>()._Loading.SetActive(true);

        UserData.SetNowStage(NowStage + 1);
        SettingValue.GetData.startStage = UserData.GetNowStage();
        StartCoroutine(InGameSetActive());
    }

    // 로딩을 보여주는 동안 게임씬을 읽음
    IEnumerator InGameSetActive()
    {
        AsyncOperation async = Application.LoadLevelAsync("Main");
        async.allowSceneActivation = false;

        yield return new WaitForSeconds(3);

        async.allowSceneActivation = true;
    }

    public void NextPadeClearButton()
    {
        foreach (UILabel label in GetComponentsInChildren<UILabel>(true))
        {
            StartCoroutine(ClearButton(label, Check ? 1f : 0.3f));
        }
    }

    public void NextPadeReButton()
    {
        foreach (UILabel label in GetComponentsInChildren<UILabel>(true))
        {
            StartCoroutine(ReButton(label, Check ? 1f : 0.3f));
        }
    }

    public void Stop()
    {
        StopAllCoroutines();
    }

    void SetAlpha(float a)
    {
        foreach (UILabel label in GetComponentsInChildren<UILabel>(true))
        {
            label.color = new Color(label.color.r, label.color.g, label.color.b, a);
        }
    }

    IEnumerator ClearButton(UILabel label, float _max)
    {
        for (float i = _max; i > 0; i -= 0.05f)
        {
            label.color = new Color(label.color.r, label.color.g, label.color.b, i);
            yield return null;
        }
        label.color = new Color(label.color.r, label.color.g, label.color.b, 0);
    }

    IEnumerator ReButton(UILabel label, float _max)
    {
        for (float i = 0; i < _max; i += 0.05f)
        {
            label.color = new Color(label.color.r, label.color.g, label.color.b, i);
            yield return null;
        }
        label.color = new Color(label.color.r, label.color.g, label.color.b, _max);
    }
}
