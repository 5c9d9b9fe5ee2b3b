/*
 * Rewrites the text of inspector-assigned UI Text labels in one of four languages, chosen from the
 * stored user language. LanguagemgrChange reads UserData.GetUserLanguage() and calls at most one
 * of four filler methods. Each filler assigns a literal string to fixed indices of the fifteen
 * Text arrays, so a given array slot means the same label in all four methods. Nothing is read
 * back from the labels and the fillers share no state beyond these arrays, so calling it again
 * simply overwrites whatever text the previous call left.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_LanguageMgr : MonoBehaviour
{
    /// <summary>
    /// Quit prompt: index 0 is the question, and 1 and 2 are the two answers. It needs at least 3
    /// elements; a shorter array makes a filler throw IndexOutOfRangeException partway through,
    /// leaving the labels before it already changed.
    /// </summary>
    public Text[] setting_Quit;
    /// <summary>
    /// Needs at least 12 elements. Slots 0/1 and 2/3 are pairs that get the same save and load
    /// caption, 4 to 6 form the save confirmation, 7 to 10 form the load confirmation with its
    /// overwrite warning at 8, and 11 is a lone confirm button.
    /// </summary>
    public Text[] setting_Cloud;
    /// <summary>
    /// Needs at least 5 elements: 0 is the heading, and 1/2 and 3/4 are pairs for the joystick and
    /// button options, whose strings keep a leading space in every language.
    /// </summary>
    public Text[] setting_Controller;
    /// <summary>
    /// Needs at least 4 elements, one per chapter in order; the Korean and English fillers both
    /// write the same English names, while the two Chinese fillers translate them.
    /// </summary>
    public Text[] chapter_ChapterName;
    /// <summary>
    /// Needs at least 12 elements, in pairs per chapter. Pairs 0/1, 4/5 and 8/9 carry the
    /// all-chapters offer, and 2/3, 6/7 and 10/11 carry the star price for chapters 2, 3 and 4
    /// (150, 200 and 200 stars).
    /// </summary>
    public Text[] chapter_Lock;
    /// <summary>
    /// Needs at least 3 elements: 0 and 1 both get the back caption, and 2 gets the skin button,
    /// which is two lines in the Korean and Chinese fillers but one word in English.
    /// </summary>
    public Text[] chapter_UI;
    /// <summary>
    /// Needs at least 3 elements: 0 is the offer text, 1 the button naming the 40-star reward, and
    /// 2 the button that starts at once.
    /// </summary>
    public Text[] chapter_Ads;
    /// <summary>
    /// Needs at least 3 elements: 0 is the appeal text, 1 the write-review button and 2 the later
    /// button.
    /// </summary>
    public Text[] chapter_Review;
    /// <summary>
    /// Only index 0 is used, so it needs at least 1 element; it gets the word for free in each
    /// language.
    /// </summary>
    public Text[] store_UI;
    /// <summary>
    /// Needs at least 6 elements. Slots 0 and 1 are the not-enough-stars message and hint, 2 and 3
    /// are the same pair for bulbs, and 4 and 5 ask for the previous chapter or previous skin to be
    /// bought first.
    /// </summary>
    public Text[] error_ErrorUI;
    /// <summary>
    /// Needs at least 3 elements: 0 is the headline, 1 the three-line explanation and 2 the OK
    /// button.
    /// </summary>
    public Text[] adsError_AdsError;
    /// <summary>
    /// Only index 0 is used, and every filler sets it to an empty string, so any text placed on it
    /// in the scene is cleared.
    /// </summary>
    public Text[] shop_UI;
    /// <summary>
    /// These three arrays need at least 10 elements each, one per skin level in order. Skin names
    /// carry their Lv1 to Lv10 prefix inside the literal, while the life and light labels repeat
    /// one word across all ten slots.
    /// </summary>
    public Text[] shop_skinName;
    public Text[] shop_Life;
    public Text[] shop_Light;

    /// <summary>
    /// Picks a filler by comparing the stored language with four UserData.Language members cast to
    /// int, re-reading the stored value for each test. A value matching none of them leaves every
    /// label as it was. Example: if GetUserLanguage returns the int of ChineseSimplified, the first
    /// two tests fail, the third matches and ChineseSimplified() runs.
    /// </summary>
    public void LanguagemgrChange()
    {
        if (UserData.GetUserLanguage() == (int)UserData.Language.AMERICAN)
        {
            EnglishStart();
        }
        else if (UserData.GetUserLanguage() == (int)UserData.Language.KOREAN)
        {
            KoreaStart();
        }
        else if (UserData.GetUserLanguage() == (int)UserData.Language.ChineseSimplified)
        {
            ChineseSimplified();
        }
        else if (UserData.GetUserLanguage() == (int)UserData.Language.ChineseTraditional)
        {
            ChineseTraditional();
        }
    }

    /// <summary>
    /// Korean filler. Assignments run in field order with no checks, so a null element or short
    /// array stops the method with an exception at that point. Labels before it keep their new
    /// Korean text, and the rest keep the previous language.
    /// </summary>
    void KoreaStart()
    {
        setting_Quit[0].text = "종료하시겠습니까?";
        setting_Quit[1].text = "예";
        setting_Quit[2].text = "아니오";
        setting_Cloud[0].text = "저장하기";
        setting_Cloud[1].text = "저장하기";
        setting_Cloud[2].text = "불러오기";
        setting_Cloud[3].text = "불러오기";
        setting_Cloud[4].text = "현재 데이터를 클라우드 서버에 저장합니다.";
        setting_Cloud[5].text = "예";
        setting_Cloud[6].text = "아니오";
        setting_Cloud[7].text = "클라우드 서버에 저장되어 있는 데이터를 로드합니다.";
        setting_Cloud[8].text = "(현재 데이터에 덮어쓰여집니다.)";
        setting_Cloud[9].text = "예";
        setting_Cloud[10].text = "아니오";
        setting_Cloud[11].text = "확인";
        setting_Controller[0].text = "조작 타입";
        setting_Controller[1].text = " 조이스틱";
        setting_Controller[2].text = " 조이스틱";
        setting_Controller[3].text = " 버튼";
        setting_Controller[4].text = " 버튼";
        // Chapter names stay in English here, matching EnglishStart.
        chapter_ChapterName[0].text = "MINE";
        chapter_ChapterName[1].text = "CRYSTAL CAVE";
        chapter_ChapterName[2].text = "GRAVE";
        chapter_ChapterName[3].text = "ANCIENT REMAINS";
        // The all-chapters offer starts with a newline so it sits on the second line, as the
        // two-line star price entries beside it do.
        chapter_Lock[0].text = "\n모든챕터 구매 + 광고제거";
        chapter_Lock[1].text = "\n모든챕터 구매 + 광고제거";
        chapter_Lock[2].text = "별 150개\n2 챕터 구매";
        chapter_Lock[3].text = "별 150개\n2 챕터 구매";
        chapter_Lock[4].text = "\n모든챕터 구매 + 광고제거";
        chapter_Lock[5].text = "\n모든챕터 구매 + 광고제거";
        chapter_Lock[6].text = "별 200개\n3 챕터 구매";
        chapter_Lock[7].text = "별 200개\n3 챕터 구매";
        chapter_Lock[8].text = "\n모든챕터 구매 + 광고제거";
        chapter_Lock[9].text = "\n모든챕터 구매 + 광고제거";
        chapter_Lock[10].text = "별 200개\n4 챕터 구매";
        chapter_Lock[11].text = "별 200개\n4 챕터 구매";
        chapter_UI[0].text = "뒤로가기";
        chapter_UI[1].text = "뒤로가기";
        chapter_UI[2].text = "스킨\n구매";
        // The 40-star amount in slot 1 is only displayed text and the reward itself is not set
        // here, so changing the number means editing all four fillers.
        chapter_Ads[0].text = "시작하기 전 짧은 영상을 감상하고\n챕터 구매에 필요한 별을 지급받으세요!";
        chapter_Ads[1].text = "별 40개 획득 후 시작";
        chapter_Ads[2].text = "바로시작";
        chapter_Review[0].text = "여러분들의 응원이\n인디게임개발에 큰 힘이 됩니다.";
        chapter_Review[1].text = "리뷰 쓰기";
        chapter_Review[2].text = "나중에 쓰기";
        store_UI[0].text = "무료";
        error_ErrorUI[0].text = "별이 부족합니다.";
        error_ErrorUI[1].text = "(광고시청을 통해 무료로 지급 받을 수 있습니다)";
        error_ErrorUI[2].text = "전구가 부족합니다.";
        error_ErrorUI[3].text = "(별을 이용해 전구를 구매하세요)";
        error_ErrorUI[4].text = "이전 챕터를 먼저 구매하세요.";
        error_ErrorUI[5].text = "이전 스킨을 먼저 구매하세요.";
        adsError_AdsError[0].text = "현재 광고를 시청 할 수 없습니다.";
        adsError_AdsError[1].text = "광고를 모두 소진 하였거나,\n인터넷 연결이 불안정 한 상태입니다.\n나중에 다시 시도하세요.";
        adsError_AdsError[2].text = "확인";
        shop_UI[0].text = string.Empty;
        // Skin names run Lv1 to Lv10 at indices 0 to 9. The level prefix is part of each literal
        // and its separator differs between fillers: " : " here and a plain space in English.
        shop_skinName[0].text = "Lv1 : 백색의 사도";
        shop_skinName[1].text = "Lv2 : 홍염의 사도";
        shop_skinName[2].text = "Lv3 : 천공의 사도";
        shop_skinName[3].text = "Lv4 : 금광의 사도";
        shop_skinName[4].text = "Lv5 : 물결의 사도";
        shop_skinName[5].text = "Lv6 : 사랑의 사도";
        shop_skinName[6].text = "Lv7 : 혼돈의 사도";
        shop_skinName[7].text = "Lv8 : 순백의 사도";
        shop_skinName[8].text = "Lv9 : 새벽의 사도";
        shop_skinName[9].text = "Lv10 : 맹독의 사도";
        // The same word is written to all ten slots, one per skin row; the shop_Light block below
        // does the same.
        shop_Life[0].text = "목숨";
        shop_Life[1].text = "목숨";
        shop_Life[2].text = "목숨";
        shop_Life[3].text = "목숨";
        shop_Life[4].text = "목숨";
        shop_Life[5].text = "목숨";
        shop_Life[6].text = "목숨";
        shop_Life[7].text = "목숨";
        shop_Life[8].text = "목숨";
        shop_Life[9].text = "목숨";
        shop_Light[0].text = "생명력";
        shop_Light[1].text = "생명력";
        shop_Light[2].text = "생명력";
        shop_Light[3].text = "생명력";
        shop_Light[4].text = "생명력";
        shop_Light[5].text = "생명력";
        shop_Light[6].text = "생명력";
        shop_Light[7].text = "생명력";
        shop_Light[8].text = "생명력";
        shop_Light[9].text = "생명력";
    }

    /// <summary>
    /// English filler, with the same indices and counts as the others. Its strings show each slot's
    /// role most plainly, so it is the quickest place to see what an index means.
    /// </summary>
    void EnglishStart()
    {
        setting_Quit[0].text = "Do you want to quit?";
        setting_Quit[1].text = "Yes";
        setting_Quit[2].text = "No";
        setting_Cloud[0].text = "SAVE";
        setting_Cloud[1].text = "SAVE";
        setting_Cloud[2].text = "LOAD";
        setting_Cloud[3].text = "LOAD";
        setting_Cloud[4].text = "Do you want to overwrite saved data?";
        setting_Cloud[5].text = "Yes";
        setting_Cloud[6].text = "No";
        setting_Cloud[7].text = "Load saved data";
        setting_Cloud[8].text = "(Caution. Data Overwritten)";
        setting_Cloud[9].text = "Yes";
        setting_Cloud[10].text = "No";
        setting_Cloud[11].text = "OK";
        setting_Controller[0].text = "Control Type";
        setting_Controller[1].text = " JoyStick";
        setting_Controller[2].text = " JoyStick";
        setting_Controller[3].text = " Button";
        setting_Controller[4].text = " Button";
        chapter_ChapterName[0].text = "MINE";
        chapter_ChapterName[1].text = "CRYSTAL CAVE";
        chapter_ChapterName[2].text = "GRAVE";
        chapter_ChapterName[3].text = "ANCIENT REMAINS";
        // Same layout as the Korean filler: a leading newline on the offer pairs, and the star
        // count on the first line of the price pairs.
        chapter_Lock[0].text = "\nPurchase All Chapters + Remove Ads";
        chapter_Lock[1].text = "\nPurchase All Chapters + Remove Ads";
        chapter_Lock[2].text = "150 Stars\nPurchase Chapter2";
        chapter_Lock[3].text = "150 Stars\nPurchase Chapter2";
        chapter_Lock[4].text = "\nPurchase All Chapters + Remove Ads";
        chapter_Lock[5].text = "\nPurchase All Chapters + Remove Ads";
        chapter_Lock[6].text = "200 Stars\nPurchase Chapter3";
        chapter_Lock[7].text = "200 Stars\nPurchase Chapter3";
        chapter_Lock[8].text = "\nPurchase All Chapters + Remove Ads";
        chapter_Lock[9].text = "\nPurchase All Chapters + Remove Ads";
        chapter_Lock[10].text = "200 Stars\nPurchase Chapter4";
        chapter_Lock[11].text = "200 Stars\nPurchase Chapter4";
        chapter_UI[0].text = "Back";
        chapter_UI[1].text = "Back";
        chapter_UI[2].text = "Skin";
        chapter_Ads[0].text = "Before you begin\nwatch a short video and receive free stars!";
        chapter_Ads[1].text = "Get 40 Stars";
        chapter_Ads[2].text = "Start";
        chapter_Review[0].text = "Your support is a big help\nin the development of indie games.";
        chapter_Review[1].text = "Write Review";
        chapter_Review[2].text = "Later";
        store_UI[0].text = "Free";
        error_ErrorUI[0].text = "Not enough stars.";
        error_ErrorUI[1].text = "(You can get some stars for free through ads)";
        error_ErrorUI[2].text = "No more bulbs.";
        error_ErrorUI[3].text = "(You can buy bulbs in store)";
        error_ErrorUI[4].text = "Purchase previous chapter first";
        error_ErrorUI[5].text = "Purchase previous skin first";
        adsError_AdsError[0].text = "Unable to watch ads.";
        // This uses a typographic apostrophe rather than the ASCII one, so the font on this Text
        // needs that glyph.
        adsError_AdsError[1].text = "You’ve either run out of ads to watch\nor the internet connection is unstable.\nTry again later";
        adsError_AdsError[2].text = "OK";
        shop_UI[0].text = string.Empty;
        shop_skinName[0].text = "Lv1 White Champion";
        shop_skinName[1].text = "Lv2 Red Champion";
        shop_skinName[2].text = "Lv3 Sky Champion";
        shop_skinName[3].text = "Lv4 Golden Champion";
        shop_skinName[4].text = "Lv5 Wave Champion";
        shop_skinName[5].text = "Lv6 Cupid Champion";
        shop_skinName[6].text = "Lv7 Chaos Champion";
        shop_skinName[7].text = "Lv8 Pure Champion";
        shop_skinName[8].text = "Lv9 Dawn Champion";
        shop_skinName[9].text = "Lv10 Poison Champion";
        shop_Life[0].text = "Life";
        shop_Life[1].text = "Life";
        shop_Life[2].text = "Life";
        shop_Life[3].text = "Life";
        shop_Life[4].text = "Life";
        shop_Life[5].text = "Life";
        shop_Life[6].text = "Life";
        shop_Life[7].text = "Life";
        shop_Life[8].text = "Life";
        shop_Life[9].text = "Life";
        shop_Light[0].text = "Gauge";
        shop_Light[1].text = "Gauge";
        shop_Light[2].text = "Gauge";
        shop_Light[3].text = "Gauge";
        shop_Light[4].text = "Gauge";
        shop_Light[5].text = "Gauge";
        shop_Light[6].text = "Gauge";
        shop_Light[7].text = "Gauge";
        shop_Light[8].text = "Gauge";
        shop_Light[9].text = "Gauge";
    }

    /// <summary>
    /// Simplified Chinese filler, parallel to the others index for index; unlike the Korean and
    /// English fillers it also translates the chapter names.
    /// </summary>
    void ChineseSimplified()
    {
        setting_Quit[0].text = "您确定要退出游戏吗";
        setting_Quit[1].text = "是";
        setting_Quit[2].text = "不是";
        setting_Cloud[0].text = "保存";
        setting_Cloud[1].text = "保存";
        setting_Cloud[2].text = "召唤";
        setting_Cloud[3].text = "召唤";
        setting_Cloud[4].text = "保存数据";
        setting_Cloud[5].text = "是";
        setting_Cloud[6].text = "不是";
        setting_Cloud[7].text = "载入数据";
        setting_Cloud[8].text = "(覆盖现有数据)";
        setting_Cloud[9].text = "是";
        setting_Cloud[10].text = "不是";
        setting_Cloud[11].text = "确认";
        setting_Controller[0].text = "操作类型";
        setting_Controller[1].text = " 游戏杆";
        setting_Controller[2].text = " 游戏杆";
        setting_Controller[3].text = " 键盘";
        setting_Controller[4].text = " 键盘";
        // The four chapter names are translated here, in the same chapter order as the other
        // fillers.
        chapter_ChapterName[0].text = "深矿";
        chapter_ChapterName[1].text = "水晶洞穴";
        chapter_ChapterName[2].text = "坟墓";
        chapter_ChapterName[3].text = "古代遗迹";
        chapter_Lock[0].text = "\n购买所有的篇章+去除广告";
        chapter_Lock[1].text = "\n购买所有的篇章+去除广告";
        chapter_Lock[2].text = "150个星星\n购买第2篇章";
        chapter_Lock[3].text = "150个星星\n购买第2篇章";
        chapter_Lock[4].text = "\n购买所有的篇章+去除广告";
        chapter_Lock[5].text = "\n购买所有的篇章+去除广告";
        chapter_Lock[6].text = "200个星星\n购买第3篇章";
        chapter_Lock[7].text = "200个星星\n购买第3篇章";
        chapter_Lock[8].text = "\n购买所有的篇章+去除广告";
        chapter_Lock[9].text = "\n购买所有的篇章+去除广告";
        chapter_Lock[10].text = "200个星星\n购买第4篇章";
        chapter_Lock[11].text = "200个星星\n购买第4篇章";
        chapter_UI[0].text = "返回";
        chapter_UI[1].text = "返回";
        chapter_UI[2].text = "购买\n皮肤";
        chapter_Ads[0].text = "观看开始前的短片\n得到购买篇章所需要的星星";
        chapter_Ads[1].text = "获得40个星星后开始";
        chapter_Ads[2].text = "马上开始";
        chapter_Review[0].text = "各位的支持\n会成为游戏发展的巨大力量";
        chapter_Review[1].text = "填写评论";
        chapter_Review[2].text = "下次填写";
        store_UI[0].text = "免费";
        error_ErrorUI[0].text = "您的星星不够";
        // Commas inside these hints are written literally as part of each string, together with
        // the surrounding brackets.
        error_ErrorUI[1].text = "(通过观看广告,可以免费获得星星)";
        error_ErrorUI[2].text = "没有足够的灯泡";
        error_ErrorUI[3].text = "(利用星星购买灯泡)";
        error_ErrorUI[4].text = "请先购买之前的篇章";
        error_ErrorUI[5].text = "请先购买之前的皮肤";
        adsError_AdsError[0].text = "现在没有办法观看广告";
        adsError_AdsError[1].text = "请你先观看完广告\n互联网连接状态不稳定\n请稍后再尝试";
        adsError_AdsError[2].text = "确认";
        shop_UI[0].text = string.Empty;
        shop_skinName[0].text = "Lv1 : 白色使徒";
        shop_skinName[1].text = "Lv2 : 红炎使徒";
        shop_skinName[2].text = "Lv3 : 天空使徒";
        shop_skinName[3].text = "Lv4 : 金光使徒";
        shop_skinName[4].text = "Lv5 : 波浪使徒";
        shop_skinName[5].text = "Lv6 : 爱情使徒";
        shop_skinName[6].text = "Lv7 : 混沌使徒";
        shop_skinName[7].text = "Lv8 : 纯白使徒";
        shop_skinName[8].text = "Lv9 : 黎明使徒";
        shop_skinName[9].text = "Lv10: 致命使徒";
        shop_Life[0].text = "生命券";
        shop_Life[1].text = "生命券";
        shop_Life[2].text = "生命券";
        shop_Life[3].text = "生命券";
        shop_Life[4].text = "生命券";
        shop_Life[5].text = "生命券";
        shop_Life[6].text = "生命券";
        shop_Life[7].text = "生命券";
        shop_Life[8].text = "生命券";
        shop_Life[9].text = "生命券";
        shop_Light[0].text = "生命值";
        shop_Light[1].text = "生命值";
        shop_Light[2].text = "生命值";
        shop_Light[3].text = "生命值";
        shop_Light[4].text = "生命值";
        shop_Light[5].text = "生命值";
        shop_Light[6].text = "生命值";
        shop_Light[7].text = "生命值";
        shop_Light[8].text = "生命值";
        shop_Light[9].text = "生命值";
    }

    /// <summary>
    /// Traditional Chinese filler, parallel to ChineseSimplified index for index; it writes every
    /// slot the others write.
    /// </summary>
    void ChineseTraditional()
    {
        setting_Quit[0].text = "您確定退出遊戲嗎";
        setting_Quit[1].text = "是";
        setting_Quit[2].text = "不是";
        setting_Cloud[0].text = "保存";
        setting_Cloud[1].text = "保存";
        setting_Cloud[2].text = "召喚";
        setting_Cloud[3].text = "召喚";
        setting_Cloud[4].text = "保存數據。";
        setting_Cloud[5].text = "是";
        setting_Cloud[6].text = "不是";
        setting_Cloud[7].text = "載入數據。";
        setting_Cloud[8].text = "(覆蓋現有數據)";
        setting_Cloud[9].text = "是";
        setting_Cloud[10].text = "不是";
        setting_Cloud[11].text = "確認";
        setting_Controller[0].text = "操作類型";
        setting_Controller[1].text = " 遊戲桿";
        setting_Controller[2].text = " 遊戲桿";
        setting_Controller[3].text = " 鍵盤";
        setting_Controller[4].text = " 鍵盤";
        chapter_ChapterName[0].text = "深礦";
        chapter_ChapterName[1].text = "水晶洞穴";
        chapter_ChapterName[2].text = "墳墓";
        chapter_ChapterName[3].text = "古代遺跡";
        chapter_Lock[0].text = "\n購買所有的篇章+去除廣告";
        chapter_Lock[1].text = "\n購買所有的篇章+去除廣告";
        chapter_Lock[2].text = "150個星星\n購買第2篇章";
        chapter_Lock[3].text = "150個星星\n購買第2篇章";
        chapter_Lock[4].text = "\n購買所有的篇章+去除廣告";
        chapter_Lock[5].text = "\n購買所有的篇章+去除廣告";
        chapter_Lock[6].text = "200個星星\n購買第3篇章";
        chapter_Lock[7].text = "200個星星\n購買第3篇章";
        chapter_Lock[8].text = "\n購買所有的篇章+去除廣告";
        chapter_Lock[9].text = "\n購買所有的篇章+去除廣告";
        chapter_Lock[10].text = "200個星星\n購買第4篇章";
        chapter_Lock[11].text = "200個星星\n購買第4篇章";
        chapter_UI[0].text = "返回";
        chapter_UI[1].text = "返回";
        chapter_UI[2].text = "購買\n皮膚";
        chapter_Ads[0].text = "觀看開始前的短片\n得到購買篇章所需要的星星";
        chapter_Ads[1].text = "獲得40個星星後開始";
        chapter_Ads[2].text = "馬上開始";
        chapter_Review[0].text = "各位的支持\n會成為遊戲發展的巨大力量";
        chapter_Review[1].text = "填寫評論";
        chapter_Review[2].text = "下次填寫";
        store_UI[0].text = "免費";
        error_ErrorUI[0].text = "您的星星不夠";
        error_ErrorUI[1].text = "(通過收看廣告,\u00A0可以免費得到星星)";
        error_ErrorUI[2].text = "沒有更多的燈泡";
        error_ErrorUI[3].text = "(利用星星,\u00A0購買燈泡)";
        error_ErrorUI[4].text = "請購買前面的章節。";
        error_ErrorUI[5].text = "請先購買之前的皮膚";
        adsError_AdsError[0].text = "現在沒有辦法觀看廣告";
        adsError_AdsError[1].text = "請你先觀看完廣告\n互聯網連接狀態不穩定\n請稍後再嘗試";
        // Slot 2 gets the English OK here, whereas the Simplified filler writes a translated word.
        adsError_AdsError[2].text = "OK";
        shop_UI[0].text = string.Empty;
        shop_skinName[0].text = "Lv1 : 白色使徒";
        shop_skinName[1].text = "Lv2 : 紅炎使徒";
        shop_skinName[2].text = "Lv3 : 天空使徒";
        shop_skinName[3].text = "Lv4 : 金光使徒";
        shop_skinName[4].text = "Lv5 : 波浪使徒";
        shop_skinName[5].text = "Lv6 : 愛情使徒";
        shop_skinName[6].text = "Lv7 : 混噸使徒";
        shop_skinName[7].text = "Lv8 : 純白使徒";
        shop_skinName[8].text = "Lv9 : 黎明使徒";
        shop_skinName[9].text = "Lv10 : 致命使徒";
        shop_Life[0].text = "生命券";
        shop_Life[1].text = "生命券";
        shop_Life[2].text = "生命券";
        shop_Life[3].text = "生命券";
        shop_Life[4].text = "生命券";
        shop_Life[5].text = "生命券";
        shop_Life[6].text = "生命券";
        shop_Life[7].text = "生命券";
        shop_Life[8].text = "生命券";
        shop_Life[9].text = "生命券";
        shop_Light[0].text = "生命值";
        shop_Light[1].text = "生命值";
        shop_Light[2].text = "生命值";
        shop_Light[3].text = "生命值";
        shop_Light[4].text = "生命值";
        shop_Light[5].text = "生命值";
        shop_Light[6].text = "生命值";
        shop_Light[7].text = "生命值";
        shop_Light[8].text = "生命值";
        // Adding a label means adding a line at the same index in all four fillers; a filler that
        // lacks it leaves that label showing its previous text.
        shop_Light[9].text = "生命值";
    }


}
