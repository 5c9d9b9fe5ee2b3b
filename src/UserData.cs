/*
 * Holds the player's progress, currency, purchases and settings in one persistent object and
 * mirrors them into a serializable record that is stored in PlayerPrefs and, on request, in cloud
 * storage. Static setters change a live field and call SetSave, which copies every persisted field
 * into the record and writes it out. At start, LoadData restores the record from PlayerPrefs, then
 * GetLoad either builds first-run defaults or copies the record back into the live fields and
 * starts the coin and ad timers. Cloud save and load go through the same record, and results are
 * reported to a scene object found by name.
 */
using UnityEngine;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using Trollpants.CloudOnce;

public class UserData : MonoBehaviour
{
    static UserData _userdata = null;
    public int userControllerType;

    /// <summary>
    /// These values are stored as ints in userLanguage and in the save record, so the numbering
    /// must stay stable for saved data to load back to the same language.
    /// </summary>
    public enum Language
    {
        AMERICAN = 0,
        KOREAN = 1,
        ChineseSimplified=2,
        ChineseTraditional=3,
    }

    public int userLanguage;
    public bool isFirstUser;
    public bool isAds;
    public int userStar;
    public int userCoin;
    /// <summary>
    /// Set to 5 in Start; UserTimeData checks its own cap of 5 rather than reading this field.
    /// </summary>
    public int userMaxCoin;
    public int userLevel;
    public int userLevelSelected;
    public int userChapterBuyList;
    public bool inAppChapterBuy;

    public int userNowChapter;
    public int userNowStage;
    public int titleStartType;
    public bool isShop;
    /// <summary>
    /// Set only in memory by SetInAppChapterBuy; SetSave does not copy it into the record, so it is
    /// not restored on load.
    /// </summary>
    public bool isInAppChapterBuy;
    public bool TestLoad;
    public bool isCoupon_01;

    public bool isReviewCheak;

    public bool isInAppSkin_01;
    public bool isInAppSkin_02;
    public bool isInAppSkin_03;
    public int InAppSkinType;
    public bool isTestVer = false;
    /// <summary>
    /// Serialized record written to storage. Both 23-entry arrays must match the live arrays'
    /// length, because SetSave and GetLoad copy them index by index over the live array length.
    /// </summary>
    [System.Serializable]
    public class U_Data
    {
        public int saveUserControllerType;

        public int saveUserLanguage;

        /// <summary>
        /// Acts as a has-saved marker: a freshly constructed record holds false, and SetSave always
        /// writes true.
        /// </summary>
        public bool saveisFirstUser;
        public bool saveisAds;
        public int saveUserStar;
        public int saveCoin;
        public int saveLevel;
        public int saveLevelSelected;
        public int saveChapterBuyList;
        public bool saveInAppChapterBuy;

        public bool saveisCoupon_01;

        public bool saveisReviewCheck;

        public int[] saveLastClearStage = new int[23];
        public int[] saveStageClearScore = new int[23];

        public bool saveInAppSkin_01;
        public bool saveInAppSkin_02;
        public bool saveInAppSkin_03;
        public int saveInAppSkinType;

    }

    /// <summary>
    /// Restricts BinaryFormatter to a single expected type. BindToType returns it only when the
    /// stream names that exact full type name and otherwise throws SerializationException, which
    /// stops deserialization.
    /// </summary>
    internal class SaveDataBinder : System.Runtime.Serialization.SerializationBinder
    {
        readonly System.Type allowedType;

        public SaveDataBinder(System.Type type)
        {
            allowedType = type;
        }

        public override System.Type BindToType(string assemblyName, string typeName)
        {
            if (typeName == allowedType.FullName)
            {
                return allowedType;
            }
            throw new System.Runtime.Serialization.SerializationException("Unexpected type: " + typeName);
        }
    }

    /// <summary>
    /// GetUserLanguage returns this value. It is set by LanguageCheck, SetUserLanguage and GetLoad,
    /// and is never read back from userLanguage.
    /// </summary>
    static Language _NowLanguage;
    public U_Data _saveData = new U_Data();
    public int[] userLastClearStage = new int[23];
    public int[] userStageClearScore = new int[23];

    public bool isOpening = true;

    /// <summary>
    /// Returns the instance set in Awake; the object cast compares the raw reference rather than
    /// going through Unity's overloaded equality.
    /// </summary>
    public static UserData Instance
    {
        get
        {
            if ((object)_userdata == null)
            {
                _userdata = new UserData();

            }
            return _userdata;
        }
    }
    /// <summary>
    /// Maps the device language to Korean or one of the two Chinese variants and falls back to
    /// AMERICAN for every other language, storing both the enum and its int.
    /// </summary>
    static void LanguageCheck()
    {
        Debug.Log("LanguageCheck");
        switch (Application.systemLanguage)
        {
            case SystemLanguage.Korean:
                _NowLanguage = Language.KOREAN;
                Instance.userLanguage = (int)_NowLanguage;
                break;
            case SystemLanguage.ChineseSimplified:
                _NowLanguage = Language.ChineseSimplified;
                Instance.userLanguage = (int)_NowLanguage;
                break;
            case SystemLanguage.ChineseTraditional:
                _NowLanguage = Language.ChineseTraditional;
                Instance.userLanguage = (int)_NowLanguage;
                break;
            default:
                _NowLanguage = Language.AMERICAN;
                Instance.userLanguage = (int)_NowLanguage;
                break;
        }
    }
    /// <summary>
    /// Unlike LightObjectData, Awake does not check for an existing instance; the latest one to
    /// wake becomes Instance.
    /// </summary>
    void Awake()
    {
        _userdata = this;
        DontDestroyOnLoad(this.gameObject);
    }
    /// <summary>
    /// Loading runs in Start, so other objects that read UserData in their own Awake still see the
    /// fields' initial values. The cloud handlers are attached only after the local load.
    /// </summary>
    void Start()
    {
        userMaxCoin = 5;
        LoadData();
        Cloud.OnCloudLoadComplete += OnCloudLoadComplete;
        Cloud.OnCloudSaveComplete += OnCloudSaveComplete;
    }

    /// <summary>
    /// Starts Google sign-in with Login as the callback; Login runs the achievement checks
    /// regardless of the result flag.
    /// </summary>
    public void GoogleLogin()
    {
        GoogleSaveMgr.Init(Login);
    }
    public void Login(bool isLogin)
    {

        AchievementsCheak();
    }
    void AchievementsCheak()
    {
        AchievementsManager.NormalClearAchievements();
        AchievementsManager.HardClearAchievements();
        AchievementsManager.BuySkinAchievements();
        AchievementsManager.InAppAchievements();
    }
    public static void SetUserController(int controller)
    {
        Instance.userControllerType = controller;
        Instance.SetSave();
    }
    public static int GetUserController()
    {
        return Instance.userControllerType;
    }

    public static void SetUserLanguage(int language)
    {
        Instance.userLanguage = language;
        _NowLanguage = (Language)Instance.userLanguage;
        Instance.SetSave();
    }
    public static int GetUserLanguage()
    {
        return (int)_NowLanguage;
    }

    public static void SetUserIsAds(bool Ads)
    {
        Instance.isAds = Ads;
        Instance.SetSave();
    }
    public static bool GetUserIsAds()
    {
        return Instance.isAds;
    }

    /// <summary>
    /// Adds star to the balance instead of replacing it; pass a negative amount to spend.
    /// </summary>
    public static void SetUserStar(int star)
    {
        Instance.userStar += star;
        Instance.SetSave();

    }
    public static int GetUserStar()
    {
        return Instance.userStar;
    }

    /// <summary>
    /// Also additive and not capped by userMaxCoin; the timer code checks the cap before each
    /// grant.
    /// </summary>
    public static void SetUserCoin(int coin)
    {
        Instance.userCoin += coin;
        Instance.SetSave();
    }
    public static int GetUserCoin()
    {
        return Instance.userCoin;
    }

    public static void SetUserLevel(int level)
    {
        Instance.userLevel = level;
        Instance.SetSave();
    }
    public static int GetUserLevel()
    {
        return Instance.userLevel;
    }

    public static void SetUserLevelSelected(int levelNum)
    {
        Instance.userLevelSelected = levelNum;
        Instance.SetSave();
    }
    public static int GetUserLevelSelected()
    {
        return Instance.userLevelSelected;
    }

    public static void SetUserChapterBuyList(int chapterNum)
    {
        Instance.userChapterBuyList = chapterNum;
        Instance.SetSave();
    }
    public static int GetUserChapterBuyList()
    {
        return Instance.userChapterBuyList;
    }

    /// <summary>
    /// stage is 1-based here: SetLastClearStage(1, 1) writes index 0, so valid stages are 1 to 23.
    /// </summary>
    public static void SetLastClearStage(int stage, int isClear)
    {
        Instance.userLastClearStage[stage - 1] = isClear;
        Instance.SetSave();
    }
    /// <summary>
    /// Takes a 0-based index from 0 to 22, unlike the setter, which takes stage 1 to 23.
    /// </summary>
    public static int GetLastClearStage(int stage)
    {
        return Instance.userLastClearStage[stage];
    }

    public static void SetStageClearScore(int stage, int score)
    {
        Instance.userStageClearScore[stage - 1] = score;
        Instance.SetSave();
    }
    public static int GetStageClearScore(int stage)
    {
        return Instance.userStageClearScore[stage - 1];
    }

    /// <summary>
    /// The current chapter, stage and title start type are kept in memory only; these setters do
    /// not call SetSave.
    /// </summary>
    public static void SetNowStage(int stage)
    {
        Instance.userNowStage = stage;
    }
    public static int GetNowStage()
    {
        return Instance.userNowStage;
    }

    public static void SetNowChapter(int chapter)
    {
        Instance.userNowChapter = chapter;
    }
    public static int GetNowChapter()
    {
        return Instance.userNowChapter;
    }

    public static void SetTitleStartType(int type)
    {
        Instance.titleStartType = type;
    }
    public static int GetTitleStartType()
    {
        return Instance.titleStartType;
    }

    public static void SetInAppChapterBuy(bool isbuy)
    {
        Instance.inAppChapterBuy = isbuy;
        Instance.SetSave();
        Instance.isInAppChapterBuy = true; //무조건 true로 바꿔버린다.
    }
    public static bool GetInAppChapterBuy()
    {
        return Instance.inAppChapterBuy;
    }

    #region 클라우드 새이브
    /// <summary>
    /// Shows the cloud loading UI, serializes the record as last written by SetSave rather than the
    /// live fields, Base64-encodes it into the cloud variable, and starts a cloud save.
    /// OnCloudSaveComplete reports the outcome.
    /// </summary>
    public void InAppChapterBuyCloudSave()
    {
        GameObject.Find("CloudManager").GetComponent<GoolePlayButtonManager>().CloudLodingOn("Save");
        var formatter = new BinaryFormatter();
        var dataStream = new MemoryStream();
        formatter.Serialize(dataStream, Instance._saveData);
        string temp = System.Convert.ToBase64String(dataStream.GetBuffer());

        //변수에 저장하기
        CloudVariables.UserData = temp;
        //세이브 전진!
        Cloud.Storage.Save();
    }

    /// <summary>
    /// Success is reported at once; failure is reported through DelaySaveFailed two seconds later.
    /// </summary>
    private void OnCloudSaveComplete(bool success)
    {
        if (success)
        {
            GameObject.Find("CloudManager").GetComponent<GoolePlayButtonManager>().CloudEventResult("Save", true);
        }
        else
        {
            Invoke("DelaySaveFailed", 2f);
        }
    }
    private void DelaySaveFailed()
    {
        GameObject.Find("CloudManager").GetComponent<GoolePlayButtonManager>().CloudEventResult("Save", false);
    }

    private void DelayLoadFailed()
    {
        GameObject.Find("CloudManager").GetComponent<GoolePlayButtonManager>().CloudEventResult("Load", false);
    }
    public void CloudLoadButton()
    {
        GameObject.Find("CloudManager").GetComponent<GoolePlayButtonManager>().CloudLodingOn("Load");
        Cloud.Storage.Load();
    }
    /// <summary>
    /// On success, the cloud string replaces the record through CloudGetLoad before the success
    /// result is shown; failure is reported two seconds later through DelayLoadFailed.
    /// </summary>
    private void OnCloudLoadComplete(bool success)
    {
        if (success)
        {

            //리턴된 값에서 회원정보 가져와서 넣기
            string temp = CloudVariables.UserData;
            CloudGetLoad(temp);
            GameObject.Find("CloudManager").GetComponent<GoolePlayButtonManager>().CloudEventResult("Load", true);
        }
        else
        {
            Invoke("DelayLoadFailed", 2f);
        }
    }
    /// <summary>
    /// Decodes with the same U_Data-only binder as the local load. GetLoad(false) copies the record
    /// into the live fields without restarting the timers, and its closing SetSave also writes the
    /// cloud data into PlayerPrefs. A record whose first-user marker is false resets the profile to
    /// defaults.
    /// </summary>
    void CloudGetLoad(string tempData)
    {
        var formatter = new BinaryFormatter();
        formatter.Binder = new SaveDataBinder(typeof(U_Data));
        var dataStream = new MemoryStream(System.Convert.FromBase64String(tempData));
        _saveData = (U_Data)formatter.Deserialize(dataStream);
        GetLoad(false);
    }
    #endregion [클라우드 새이브]

    #region [쿠폰로직]
    /// <summary>
    /// Only coupon 1 is recorded; any other number changes nothing but still triggers a save, and
    /// GetCouponSign returns false for it.
    /// </summary>
    public static void SetCouponSign(int couponNum)
    {
        if (couponNum.Equals(1))
        {
            Instance.isCoupon_01 = true;
        }
        Instance.SetSave();
    }

    public static bool GetCouponSign(int couponNum)
    {
        if (couponNum.Equals(1))
        {
            return Instance.isCoupon_01;
        }
        return false;
    }

    public static void SetReviewCheak(bool isReview)
    {
        Instance.isReviewCheak = isReview;
        Instance.SetSave();
    }
    public static bool GetReviewCheak()
    {
        return Instance.isReviewCheak;
    }
    #endregion [쿠폰로직 부분]

    /// <summary>
    /// Types 1 to 3 mark the matching skin as bought; any other value still saves but sets nothing,
    /// and GetInAppSkinBuy returns false for it.
    /// </summary>
    public static void SetInAppSkinBuy(int type)
    {
        if (type == 1)
        {
            Instance.isInAppSkin_01 = true;
        }
        else if (type == 2)
        {
            Instance.isInAppSkin_02 = true;
        }
        else if (type == 3)
        {
            Instance.isInAppSkin_03 = true;
        }
        Instance.SetSave();
    }

    public static bool GetInAppSkinBuy(int type)
    {
        if (type == 1)
        {
            return Instance.isInAppSkin_01;
        }
        else if (type == 2)
        {
            return Instance.isInAppSkin_02;
        }
        else if (type == 3)
        {
            return Instance.isInAppSkin_03;
        }
        return false;
    }

    public static void SetInAppSkinType(int type)
    {
        Instance.InAppSkinType = type;
        Instance.SetSave();
    }
    public static int GetInAppSkinType()
    {
        return Instance.InAppSkinType;
    }

    /// <summary>
    /// Builds first-run defaults: stage 1 unlocked (index 0 set to 1, the rest 0), 5 coins, no
    /// stars, ads on, chapter buy list 1, and the device language. When isTestVer is set,
    /// TestVerDataSetting runs instead.
    /// </summary>
    public void FirstDataSetting()
    {
        if (isTestVer)
        {
            TestVerDataSetting();
            return;
        }
        userControllerType = 1;

        isCoupon_01 = false;

        isReviewCheak = false;

        Debug.Log("초기데이터성공");
        isFirstUser = true;
        isAds = true;
        inAppChapterBuy = false;
        userStar = 0;
        userCoin = 5;
        userLevel = 0;
        userLevelSelected = 0;
        userChapterBuyList = 1;
        for (int i = 0; i < userLastClearStage.Length; i++)
        {
            if (i == 0)
            {
                userLastClearStage[i] = 1;
            }
            else
            {
                userLastClearStage[i] = 0;
            }
        }

        for (int i = 0; i < userStageClearScore.Length; i++)
        {
            userStageClearScore[i] = 0;
        }
        LanguageCheck();

        isInAppSkin_01 = false;
        isInAppSkin_02 = false;
        isInAppSkin_03 = false;
        InAppSkinType = 0;
        SetSave();
    }
    /// <summary>
    /// Resets progress, currency and purchases to the same values as a first run, except that the
    /// controller type becomes 0 instead of 1 and the language is left unchanged.
    /// </summary>
    public void DataReset()
    {
        userControllerType = 0;

        isCoupon_01 = false;

        isReviewCheak = false;

        _saveData.saveisFirstUser = false;
        isFirstUser = false;
        isAds = true;
        inAppChapterBuy = false;
        userStar -= userStar;
        userCoin = 5;
        userLevel = 0;
        userLevelSelected = 0;
        userChapterBuyList = 1;
        for (int i = 0; i < userLastClearStage.Length; i++)
        {
            if (i == 0)
            {
                userLastClearStage[i] = 1;
            }
            else
            {
                userLastClearStage[i] = 0;
            }
        }

        for (int i = 0; i < userStageClearScore.Length; i++)
        {
            userStageClearScore[i] = 0;
        }

        isInAppSkin_01 = false;
        isInAppSkin_02 = false;
        isInAppSkin_03 = false;
        InAppSkinType = 0;
        SetSave();
    }

    /// <summary>
    /// Copies every persisted live field into the record, forces the first-user marker to true,
    /// then writes the record with SaveData. Every static setter relies on this, so a new persisted
    /// field needs a line here and a matching line in GetLoad.
    /// </summary>
    void SetSave()
    {
        _saveData.saveUserControllerType = userControllerType;

        _saveData.saveisCoupon_01 = isCoupon_01;

        _saveData.saveisReviewCheck = isReviewCheak;

        _saveData.saveInAppChapterBuy = inAppChapterBuy;


        _saveData.saveUserLanguage = userLanguage;

        _saveData.saveisFirstUser = true;
        _saveData.saveisAds = isAds;
        _saveData.saveUserStar = userStar;
        _saveData.saveCoin = userCoin;
        _saveData.saveLevel = userLevel;
        _saveData.saveLevelSelected = userLevelSelected;
        _saveData.saveChapterBuyList = userChapterBuyList;
        for (int i = 0; i < userLastClearStage.Length; i++)
        {
            _saveData.saveLastClearStage[i] = userLastClearStage[i];
        }

        for (int i = 0; i < userStageClearScore.Length; i++)
        {
            _saveData.saveStageClearScore[i] = userStageClearScore[i];
        }

        _saveData.saveInAppSkin_01 = isInAppSkin_01;
        _saveData.saveInAppSkin_02 = isInAppSkin_02;
        _saveData.saveInAppSkin_03 = isInAppSkin_03;
        _saveData.saveInAppSkinType = InAppSkinType;

        SaveData();
    }
    /// <summary>
    /// Serializes the record with BinaryFormatter and stores it as a Base64 string under the
    /// SaveData key, flushing PlayerPrefs to disk on each call.
    /// </summary>
    void SaveData()
    {
        var formatter = new BinaryFormatter();
        var dataStream = new MemoryStream();
        formatter.Serialize(dataStream, _saveData);

        PlayerPrefs.SetString("SaveData", System.Convert.ToBase64String(dataStream.GetBuffer()));
        PlayerPrefs.Save();
        Debug.Log("저장 완료");
    }
    /// <summary>
    /// The record's marker picks the branch. A record that was never saved gets defaults, and its
    /// timers start fresh through Setting. A saved record is copied back, and its timers resume
    /// through TimeStart, which credits time spent away. Passing false for isTimeSet skips both
    /// timer calls, as the cloud path does.
    /// </summary>
    void GetLoad(bool isTimeSet = true)
    {
        Debug.Log("초기값 : " + _saveData.saveisFirstUser);
        if (!_saveData.saveisFirstUser)
        {
            FirstDataSetting();
            if (isTimeSet)
            {
                UserTimeData.Instance.Setting();
                AdsTimeData.Instance.Setting();
            }
            TestLoad = true;
            SetSave();
        }
        else
        {
            // These assignments go through Instance, which is this object once Awake has run.
            Instance.userControllerType = _saveData.saveUserControllerType;

            Instance.isCoupon_01 = _saveData.saveisCoupon_01;

            Instance.isReviewCheak = _saveData.saveisReviewCheck;

            Instance.inAppChapterBuy = _saveData.saveInAppChapterBuy;

            Instance.userLanguage = _saveData.saveUserLanguage;
            _NowLanguage = (Language)Instance.userLanguage;
            Debug.Log(_NowLanguage);
            Instance.userStar = _saveData.saveUserStar;
            Instance.isAds = _saveData.saveisAds;
            Instance.userCoin = _saveData.saveCoin;
            Instance.userLevel = _saveData.saveLevel;
            Instance.userLevelSelected = _saveData.saveLevelSelected;
            Instance.userChapterBuyList = _saveData.saveChapterBuyList;
            for (int i = 0; i < userLastClearStage.Length; i++)
            {
                Instance.userLastClearStage[i] = _saveData.saveLastClearStage[i];
            }

            for (int i = 0; i < userStageClearScore.Length; i++)
            {
                Instance.userStageClearScore[i] = _saveData.saveStageClearScore[i];
            }
            Debug.Log("로드 완료");
            // The timers start after userCoin is restored, which matters because TimeStart's
            // offline credit compares the coin balance with the cap.
            if (isTimeSet)
            {
                UserTimeData.Instance.TimeStart();
                AdsTimeData.Instance.TimeStart();
            }

            Instance.isInAppSkin_01 = _saveData.saveInAppSkin_01;
            Instance.isInAppSkin_02 = _saveData.saveInAppSkin_02;
            Instance.isInAppSkin_03 = _saveData.saveInAppSkin_03;
            Instance.InAppSkinType = _saveData.saveInAppSkinType;
            // Saving right after loading rewrites PlayerPrefs with the values just restored.
            SetSave();
        }
    }
    /// <summary>
    /// A missing or empty key leaves the default record, whose false marker sends GetLoad down the
    /// first-run branch. A string that is not valid Base64 or not a U_Data graph throws here before
    /// GetLoad runs.
    /// </summary>
    void LoadData()
    {
        string temp = PlayerPrefs.GetString("SaveData");
        Debug.Log(PlayerPrefs.GetString("SaveData"));
        if (!string.IsNullOrEmpty(temp))
        {
            if (temp.Length > 0)
            {
                var formatter = new BinaryFormatter();
                formatter.Binder = new SaveDataBinder(typeof(U_Data));
                var dataStream = new MemoryStream(System.Convert.FromBase64String(temp));
                _saveData = (U_Data)formatter.Deserialize(dataStream);
            }
        }
        GetLoad();
    }
    /// <summary>
    /// Works like the cloud handler but reads raw serialized bytes from a stream, and it passes
    /// through GetLoad with the timers on.
    /// </summary>
    public void CloudLoad(MemoryStream data)
    {
        var formatter = new BinaryFormatter();
        formatter.Binder = new SaveDataBinder(typeof(U_Data));
        _saveData = (U_Data)formatter.Deserialize(data);
        GetLoad();
    }
    /// <summary>
    /// Writes the live fields out once more on quit.
    /// </summary>
    private void OnApplicationQuit()
    {
        SetSave();
    }

    /// <summary>
    /// Test profile: large star and coin balances, every stage marked cleared (both branches store
    /// 1), all three skins owned with skin 2 selected, and ads off.
    /// </summary>
    void TestVerDataSetting()
    {
        userControllerType = 1;

        isCoupon_01 = false;

        isReviewCheak = true;

        Debug.Log("초기데이터성공");
        isFirstUser = true;
        isAds = false;
        inAppChapterBuy = false;
        userStar = 99999;
        userCoin = 999;
        userLevel = 6;
        userLevelSelected = 8;
        userChapterBuyList = 4;
        for (int i = 0; i < userLastClearStage.Length; i++)
        {
            if (i == 0)
            {
                userLastClearStage[i] = 1;
            }
            else
            {
                userLastClearStage[i] = 1;
            }
        }

        for (int i = 0; i < userStageClearScore.Length; i++)
        {
            userStageClearScore[i] = 0;
        }
        LanguageCheck();

        isInAppSkin_01 = true;
        isInAppSkin_02 = true;
        isInAppSkin_03 = true;
        InAppSkinType = 2;
        SetSave();
    }
}
