using UnityEngine;

/// <summary>
/// The older stage select's mode: the stage buttons are set up when it starts, and SetShop switches
/// between the chapter view and the shop (ShopMenu.QuitSetting switches back with SetShop(false)).
/// </summary>
public class GameModeController : MonoBehaviour {

    public StageSelectMgr chooseStage;
    public ShopMenu shopMenu;

    public bool isShop;

    void Start () {
        chooseStage.Sett();
    }

    public void SetShop(bool _shop)
    {
        isShop = _shop;
        if (!_shop)
        {
            return;
        }
        // 스테이지 선택 화면을 끄고 샵을 켬 (QuitSetting 의 반대)
        chooseStage.Stop();
        chooseStage.gameObject.SetActive(false);
        GameObject canvas = GameObject.Find("Canvas(StageSelect)");
        canvas.transform.GetChild(0).gameObject.SetActive(false);
        canvas.transform.FindChild("RawImage").gameObject.GetComponent<UnityEngine.UI.RawImage>().enabled = false;
        canvas.transform.FindChild("Image").gameObject.GetComponent<UnityEngine.UI.Image>().enabled = false;
        shopMenu.gameObject.SetActive(true);
        shopMenu.StartShopUI();
    }
}
