/*
 * Shows one of six localized loading tips, picked at random, in a UI Text. When something calls
 * LodaingTipTextRandomStart, it fills a six-slot array with tips in the player's stored language.
 * It then writes one random entry to the Text on Loading_Text. Start is empty, so no tip appears
 * until that method is called.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class LoadingTipRandom : MonoBehaviour
{
    /// <summary>
    /// Object whose UI Text component receives the chosen tip; it must carry a Text component or
    /// the final assignment fails.
    /// </summary>
    public GameObject Loading_Text;
    /// <summary>
    /// Each language branch fills all six indices. If the language matches no branch, the slots
    /// stay null on a fresh instance, or keep the previous call's tips.
    /// </summary>
    private string[] LoadingString_Text = new string[6];
    // Use this for initialization
	void Start ()
    {
		
	}

    public void LodaingTipTextRandomStart()
    {
        // The branches are exclusive, so at most one language fills the array per call.
        if (UserData.GetUserLanguage() == (int)UserData.Language.AMERICAN)
        {
            LoadingString_Text[0] = "Lamp has a life so consider carefully before you touch.";
            LoadingString_Text[1] = "Light up the surrounding area skillfully to solve the puzzle.";
            LoadingString_Text[2] = "You can get free stars by watching the video ads.";
            LoadingString_Text[3] = "Purchase a skin and upgrade your life and light gauge.";
            LoadingString_Text[4] = "Get 1 free Bulb every 15 minutes, Buy more Bulbs from the shop.";
            LoadingString_Text[5] = "Shine a light on all of the hidden objects in the stage to receive a high reward.";
        }
        else if (UserData.GetUserLanguage() == (int)UserData.Language.KOREAN)
        {
            LoadingString_Text[0] = "LAMP는 생명력을 가지고 있으므로 무분별한 터치는 주의하여야 합니다.";
            LoadingString_Text[1] = "Stage에는 Hide Object들이 존재합니다. 퍼즐을 해결하기 위해선 주위를 잘 밝히세요.";
            LoadingString_Text[2] = "동영상 광고를 시청하면 빛 결정을 무료로 지급받을 수 있습니다.";
            LoadingString_Text[3] = "스킨을 구매하여 LAMP 목숨과 생명력을 업그레이드를 할 수 있습니다.";
            LoadingString_Text[4] = "전구는 15분마다 지급받을 수 있으며, 상점을 통해 추가로 구입할 수 있습니다.";
            LoadingString_Text[5] = "스테이지의 Light Object를 모두 밝혀야 높은 보상을 지급받을 수 있습니다.";
        }
        else if (UserData.GetUserLanguage() == (int)UserData.Language.ChineseSimplified)
        {
            LoadingString_Text[0] = "LAMP拥有生命力的时候,注意不要轻易地触摸";
            LoadingString_Text[1] = "关卡中有隐藏秘密,想要看到的话请注意照亮周围环境";
            LoadingString_Text[2] = "观看广告就可以获得光结晶";
            LoadingString_Text[3] = "购买皮肤可以增加生命券和提高生命值";
            LoadingString_Text[4] = "每15分钟可以获得1个灯泡,也可以在商店中额外购买";
            LoadingString_Text[5] = "点亮关卡中所有的隐藏物品可以获得更高的奖励";
        }
        else if (UserData.GetUserLanguage() == (int)UserData.Language.ChineseTraditional)
        {
            LoadingString_Text[0] = "LAMP擁有生命力，所以要注意不要輕易觸摸。";
            LoadingString_Text[1] = "關卡中有隱藏秘密,想要看到的話請注意照亮周圍環境";
            LoadingString_Text[2] = "觀看廣告就可以獲得光結晶";
            LoadingString_Text[3] = "購買皮膚可以增加生命券和提高生命值";
            LoadingString_Text[4] = "每15分鐘可以獲得1個燈泡,也可以在商店中額外購買。";
            LoadingString_Text[5] = "點亮關卡中所有的隱藏物品可以獲得更高的獎勵。";
        }

        // The integer overload of Random.Range excludes the upper bound, so with Length 6 it
        // yields 0 to 5 and every tip can be chosen.
        Loading_Text.GetComponent<Text>().text = LoadingString_Text[Random.Range(0, LoadingString_Text.Length)];
    }
}
