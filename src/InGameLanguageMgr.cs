/*
 * Fills the in-game UI text with strings for the user's language, read from UserData, once at
 * Start and again whenever LanguagemgrChange is called. Each language method writes the same slots
 * in the same arrays, so every array assigned in the Inspector needs at least as many elements as
 * the highest index written. That means 7 for pause_PauseUI; 3 for the retry, death, ads-error and
 * both tutorial arrays; 2 for noBulb_PopUp and lastBossClear; and 1 for puzzleName and clear_UI. A
 * language that matches none of the four branches leaves all text as authored in the scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class InGameLanguageMgr : MonoBehaviour {
	public Text[] pause_PauseUI;
	public Text[] retry_RetryPopUp;
	public Text[] die_PopUp;
	public Text[] noBulb_PopUp;
    public Text[] puzzleName;
    public Text[] clear_UI;
    public Text[] adsError_UI;
    public Text[] lastBossClear;
    public Text[] inGame_Tutorial;
    /// <summary>
    /// Holds the same three tutorial captions in UILabel form, except that slot 0 reads Jump where
    /// inGame_Tutorial reads Brighten.
    /// </summary>
    public UILabel[] N_inGame_Tutorial;
	// Use this for initialization

    void Start () {
    
    LanguagemgrChange();

	}

    public void LanguagemgrChange(){
        // Re-reads the language for each comparison, and the first match wins, so codes are
        // checked in the order American, Korean, Simplified, Traditional.
        if(UserData.GetUserLanguage() == (int)UserData.Language.AMERICAN)EnglishStart();
        else if(UserData.GetUserLanguage() == (int)UserData.Language.KOREAN)KoreaStart();
        else if(UserData.GetUserLanguage() == (int)UserData.Language.ChineseSimplified)ChineseSimplified();
        else if(UserData.GetUserLanguage() == (int)UserData.Language.ChineseTraditional)ChineseTraditional();
	}
    /// <summary>
    /// Writes every slot. Because all four methods cover identical slots, switching language at
    /// runtime overwrites each string and leaves nothing over from the previous language.
    /// </summary>
    void EnglishStart(){
		pause_PauseUI[0].text = "P A U S E";
		pause_PauseUI[1].text = "Retry";
		pause_PauseUI[2].text = "Back";
		pause_PauseUI[3].text = "Home";
		pause_PauseUI[4].text = "Control Type";
		// The leading space before the control names is kept in every language.
		pause_PauseUI[5].text = " JoyStick";
		pause_PauseUI[6].text = " Button";

		retry_RetryPopUp[0].text = "Lose one bulb, Are you sure?";
		retry_RetryPopUp[1].text = "Yes";
		retry_RetryPopUp[2].text = "No";

 		// die_PopUp reuses the Retry and Home captions that the pause menu shows in its slots 1
 		// and 3.
 		die_PopUp[0].text = "Do you want to continue?";
		die_PopUp[1].text = "Retry";
		die_PopUp[2].text = "Home";

		noBulb_PopUp[0].text = "No more bulbs.";
		noBulb_PopUp[1].text = "Buy bulbs or get one bulb for free thorugh video ads";

        puzzleName[0].text = "The light jewel has lost its luster.";
        clear_UI[0].text = "※The star can only be received once after clearing the stage.";
        adsError_UI[0].text = "Unable to watch ads.";
        // The \n sequences split this message over three lines, and each translation keeps the
        // same three-line break.
        adsError_UI[1].text = "You’ve either run out of ads to watch\nor the internet connection is unstable.\nTry again later";
        adsError_UI[2].text = "OK";
        // lastBossClear[1] repeats the Home caption used in the pause and death popups.
        lastBossClear[0].text = "Challenge the next chapter!";
        lastBossClear[1].text = "Home";
        inGame_Tutorial[0].text = "Brighten";
        inGame_Tutorial[1].text = "Move Right";
        inGame_Tutorial[2].text = "Move Left";
        N_inGame_Tutorial[0].text = "Jump";
        N_inGame_Tutorial[1].text = "Move Right";
        N_inGame_Tutorial[2].text = "Move Left";
			
}

    /// <summary>
    /// Korean strings; each slot means the same as in EnglishStart, index for index.
    /// </summary>
    void KoreaStart(){
		pause_PauseUI[0].text = "일 시 정 지";
		pause_PauseUI[1].text = "재시작";
		pause_PauseUI[2].text = "계속하기";
		pause_PauseUI[3].text = "나가기";
		pause_PauseUI[4].text = "조작 타입";
		pause_PauseUI[5].text = " 조이스틱";
		pause_PauseUI[6].text = " 버튼";

		// Unlike the English prompt, this one is split over two lines.
		retry_RetryPopUp[0].text = "전구를 하나 잃게 됩니다.\n계속하시겠습니까?";
		retry_RetryPopUp[1].text = "예";
		retry_RetryPopUp[2].text = "아니오";

		die_PopUp[0].text = "계속 하시겠습니까?";
		die_PopUp[1].text = "재시작";
		die_PopUp[2].text = "나가기";

		noBulb_PopUp[0].text = "전구가 부족합니다.";
		noBulb_PopUp[1].text = "전구를 구매하거나 동영상 광고를 시청해 무료로 지급받으세요.";

        puzzleName[0].text = "빛을잃은보석";
        clear_UI[0].text = "※스테이지 클리어 후 별은 한번 만 받을 수 있습니다.";
        adsError_UI[0].text = "현재 광고를 시청 할 수 없습니다.";
        adsError_UI[1].text = "광고를 모두 소진 하였거나,\n인터넷 연결이 불안정 한 상태입니다.\n나중에 다시 시도하세요.";
        adsError_UI[2].text = "확인";
        lastBossClear[0].text = "다음 챕터를 도전하세요!";
        lastBossClear[1].text = "나가기";
        inGame_Tutorial[0].text = "브라이튼 버튼";
        inGame_Tutorial[1].text = "오른쪽 이동";
        inGame_Tutorial[2].text = "왼쪽 이동";
        N_inGame_Tutorial[0].text = "점프버튼";
        N_inGame_Tutorial[1].text = "오른쪽 이동";
        N_inGame_Tutorial[2].text = "왼쪽 이동";


}	
    /// <summary>
    /// Simplified Chinese strings with the same slot layout.
    /// </summary>
    void ChineseSimplified(){
		pause_PauseUI[0].text = "暂   停";
		pause_PauseUI[1].text = "重试";
		pause_PauseUI[2].text = "继续";
		pause_PauseUI[3].text = "离开";
		pause_PauseUI[4].text = "操作类型";
		pause_PauseUI[5].text = " 游戏杆";
		pause_PauseUI[6].text = " 键盘";

		retry_RetryPopUp[0].text = "您将失去一个灯泡";
		retry_RetryPopUp[1].text = "是";
		retry_RetryPopUp[2].text = "不是";

		die_PopUp[0].text = "您确定要继续吗?";
		die_PopUp[1].text = "重试";
		die_PopUp[2].text = "离开";

		noBulb_PopUp[0].text = "没有足够的灯泡";
		noBulb_PopUp[1].text = "B购买灯泡或者观看广告后获得报酬";

        puzzleName[0].text = "失去色彩的宝石";
        clear_UI[0].text = "※清除关卡后你将失去一个星星";
        adsError_UI[0].text = "现在没有办法观看广告";
        adsError_UI[1].text = "请你先观看完广告\n互联网连接状态不稳定\n请稍后再尝试";
        adsError_UI[2].text = "确认";
        lastBossClear[0].text = "挑战下一个篇章";
        lastBossClear[1].text = "离开";
        inGame_Tutorial[0].text = "变亮按钮";
        inGame_Tutorial[1].text = "向右移动";
        inGame_Tutorial[2].text = "向左移动";
        N_inGame_Tutorial[0].text = "跳跃";
        N_inGame_Tutorial[1].text = "向右移动";
        N_inGame_Tutorial[2].text = "向左移动";

		
}	
    /// <summary>
    /// Traditional Chinese strings with the same slot layout as the Simplified version.
    /// </summary>
    void ChineseTraditional(){
		pause_PauseUI[0].text = "暫  停";
		pause_PauseUI[1].text = "重試";
		pause_PauseUI[2].text = "繼續";
		pause_PauseUI[3].text = "離開";
		pause_PauseUI[4].text = "操作類型";
		pause_PauseUI[5].text = " 遊戲桿";
		pause_PauseUI[6].text = " 鍵盤";

		retry_RetryPopUp[0].text = "您將失去一個燈泡";
		retry_RetryPopUp[1].text = "是";
		retry_RetryPopUp[2].text = "不是";

		die_PopUp[0].text = "您確定要繼續嗎?";
		die_PopUp[1].text = "重試";
		die_PopUp[2].text = "離開";

		noBulb_PopUp[0].text = "沒有更多的燈泡";
		noBulb_PopUp[1].text = "購買燈泡或者觀看廣告後獲得報酬";


        puzzleName[0].text = "失去色彩的寶石";
        clear_UI[0].text = "※清除關卡後你將失去一個星星";
        adsError_UI[0].text = "現在沒有辦法觀看廣告";
        adsError_UI[1].text = "請你先觀看完廣告\n互聯網連接狀態不穩定\n請稍後再嘗試";
        adsError_UI[2].text = "確認";
        lastBossClear[0].text = "挑戰下一個篇章";
        lastBossClear[1].text = "離開";
        inGame_Tutorial[0].text = "變亮按鈕";
        inGame_Tutorial[1].text = "向右移動";
        inGame_Tutorial[2].text = "向左移動";
        N_inGame_Tutorial[0].text = "跳躍";
        N_inGame_Tutorial[1].text = "向右移動";
        N_inGame_Tutorial[2].text = "向左移動";
		
}
}
