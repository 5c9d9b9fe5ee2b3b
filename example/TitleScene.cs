/*
 * Builds the Title scene in code: a camera and sound manager, a canvas holding the title panels,
 * four chapter pages with their stage buttons, the store and skin shop, and the opening sequence,
 * with assets requested by name. Build first creates objects in groups and keeps them in locals,
 * then assigns those locals into the fields of the title manager components, so the wiring
 * sections depend on every creation group above them. The counts set here (chapters of 6, 7, 5 and
 * 5 stages, ten skins, three chapter locks, four error children) fix the lengths of the arrays the
 * managers receive. Finally the panels are handed to Host.Watch.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using static Example.Kit;

namespace Example
{
    /// <summary>
    /// The scene "Title": every object the title scripts find by name or hold in their fields, as the
    /// scene holds them. Art, sounds, video and prefabs are blank placeholders.
    /// </summary>
    public static class TitleScene
    {
        /// <summary>
        /// Order matters here. The creation groups fill locals that the wiring sections near the
        /// end read, and some steps rely on components added earlier, such as fetching the language
        /// panel's Animator.
        /// </summary>
        public static void Build()
        {
            MainCamera();
            SoundManager();

            // The 3D lamp rolling on the title screen.
            var lamp3d = Obj("3DLamp");
            lamp3d.Add<AudioSource>();

            // Most panels are parented to this canvas, but the opening's panels hang under
            // OpeningSystem instead.
            var canvas = Ui("Canvas", null);
            // Thirteen title components share this one TitleSystem object. AdMobManager is added
            // without being kept, and nothing below refers to it.
            var title = Obj("TitleSystem");
            var mainTitle = title.Add<MainTitleManager>();
            var setting = title.Add<SettingPanelManager>();
            var chapter = title.Add<ChapterManager>();
            var coupon = title.Add<CouponManager>();
            var error = title.Add<ErrorPanelManager>();
            var store = title.Add<StoreManager>();
            var shop = title.Add<ShopManager>();
            var getStar = title.Add<GetStarPanelManager>();
            var swipe = title.Add<AnySwipe>();
            var userDataMgr = title.Add<UserDataMgr>();
            var language = title.Add<UI_LanguageMgr>();
            var adsMgr = title.Add<AdsMgr>();
            title.Add<AdMobManager>();
            // Each of these three managers gets its own named object rather than joining
            // TitleSystem.
            var inApp = Obj("InAppStore").Add<InAppStoreManager>();
            var cloud = Obj("CloudManager").Add<GoolePlayButtonManager>();
            var pelritix = Obj("PelritixAdsManager").Add<PelritixAds>();

            // ---- title panels ----
            var titlePanel = Ui("TitlePanel", canvas, false);
            var playButton = Ui("PlayButton", titlePanel);
            playButton.Add<MeshRenderer>();
            var settingUi = Ui("SettingUI", canvas, false);
            var soundButton = Ui("SoundButton", settingUi);
            // This Image sits on the object given to setting.soundButton, next to the soundOn and
            // soundOff sprites assigned to the same manager.
            soundButton.Add<Image>();
            var languagePanel = Ui("LanguagePanel", settingUi);
            languagePanel.Add<Animator>();
            // Four language entries are created, each with its own Selected child, and the array
            // goes to setting.languageEvent.
            var languageEvent = Uis(languagePanel, "Language", 4);
            foreach (var l in languageEvent) Ui("Selected", l, false);
            var credit = Ui("CreditPanel", canvas, false);
            var quit = Ui("QuitPanel", canvas, false);
            quit.Add<Quit_Button>();
            var cloudPanel = Ui("CloudPanel", canvas, false);
            var cloudSave = Ui("CloudSavePanel", cloudPanel, false);
            var cloudLoad = Ui("CloudLoadPanel", cloudPanel, false);
            var cloudLoading = Ui("CloudLoadingPanel", canvas, false);
            var cloudLoadingBox = Ui("Box", cloudLoading);
            var saveLoad = Label("Busy", cloudLoadingBox);
            Label("Result", cloudLoadingBox, "", false);
            Ui("OkButton", cloudLoadingBox, false);
            var controllerPanel = Ui("ControllerSetting", canvas, false);
            // Add returns the Toggle components, which go straight into MainTitleManager's
            // joyStickToggle and ButtonToggle fields.
            var joyStickToggle = Ui("JoyStickToggle", controllerPanel).Add<Toggle>();
            var buttonToggle = Ui("ButtonToggle", controllerPanel).Add<Toggle>();
            var couponPanel = Ui("CouponPanel", canvas, false);
            var coupon01 = Ui("Coupon01", couponPanel);

            // ---- loading, chapters, stages ----
            var loadingPanel = Ui("LoadingPanel", canvas, false);
            var tip = loadingPanel.Add<LoadingTipRandom>();
            // Loading_Text takes the label's GameObject, not the label component itself.
            tip.Loading_Text = Label("Tip", loadingPanel).gameObject;
            var chapterAnimation = Ui("ChapterAnimationPanel", canvas, false);
            var chapterRaw = Ui("RawImage", chapterAnimation);
            chapterRaw.Add<RawImage>();
            chapterRaw.Add<Animator>();
            var chapterPanel = Ui("ChapterPanel", canvas, false);
            var chapterBackground = Ui("ChapterBackground", chapterPanel);
            chapterBackground.Add<Animator>();
            chapterBackground.Add<RawImage>();
            // These are the stages per chapter. They size each chapter's button array and also
            // offset the stage numbering, 23 stages in all.
            int[] stageCounts = { 6, 7, 5, 5 };
            var chapters = new GameObject[4];
            var stageManagers = new StageButtonManager[4];
            var adsPanel = Ui("AdsPanel", canvas, false);
            Ui("Ask", adsPanel);
            Ui("Wait", adsPanel, false);
            var adsErrorPanel = Ui("AdsErrorPanel", canvas, false);
            var errorPanel = Ui("ErrorPanel", canvas, false);
            // Four error children are created. Their Text labels feed error_ErrorUI, and each
            // child is also passed to Host.Watch.
            var errors = Uis(errorPanel, "Error", 4, false);
            var getStarPanel = Ui("GetStarPanel", canvas, false);
            // StarCount sits under an inner Panel child, and the same label becomes
            // getStar.starCount.
            var starCountText = Label("StarCount", Ui("Panel", getStarPanel));
            for (int c = 0; c < 4; c++)
            {
                // Chapter objects are named from one, Chapter1 to Chapter4, while c counts from
                // zero.
                chapters[c] = Ui("Chapter" + (c + 1), chapterPanel, false);
                var buttons = Ui("StageButton", chapters[c]);
                var stageButtons = new GameObject[stageCounts[c]];
                for (int i = 0; i < stageButtons.Length; i++)
                {
                    // Stage numbers run on across chapters. For c = 2 the first two chapters add 6
                    // + 7 = 13, so the five buttons become Stage14 to Stage18.
                    stageButtons[i] = Ui("Stage" + (stageCounts.Take(c).Sum() + i + 1), buttons);
                    Ui("Number", stageButtons[i]).Add<Image>();
                    for (int s = 1; s <= 3; s++) Ui("Star" + s, stageButtons[i], false);
                }
                // The manager sits on its chapter object and is also kept in stageManagers, which
                // becomes chapter.stageStart.
                var manager = stageManagers[c] = chapters[c].Add<StageButtonManager>();
                // The zero-based chapter index is cast straight to the enum, so the enum's value
                // order has to follow chapter order.
                manager.stage = (StageButtonManager.STAGE)c;
                manager.mainTitleMgr = mainTitle;
                manager.errorMgr = error;
                manager.GetStarPanel = getStarPanel;
                manager.adsPanel = adsPanel;
                manager.stageButtons = stageButtons;
                manager.sounds = Assets<AudioClip>("StageSound", 2);
                // Both sprite arrays are requested with the chapter's button count, giving one
                // plain and one cleared numbered sprite per stage button.
                manager.noClearNumButton = Assets<Sprite>("StageNumber", stageButtons.Length);
                manager.ClearNumButton = Assets<Sprite>("StageNumberClear", stageButtons.Length);
            }
            // Range(2, 3) yields 2, 3 and 4, so locks holds Lock2 to Lock4 at indexes 0 to 2.
            // There is no Lock1.
            var locks = Enumerable.Range(2, 3).Select(c => Ui("Lock" + c, chapterPanel, false)).ToArray();
            var rightLeft = new[] { Ui("LeftButton", chapterPanel), Ui("RightButton", chapterPanel) };
            var pelritixPopup = Ui("PelritixAdsPopup", canvas, false);
            var reviewPanel = Ui("ReviewPanel", canvas, false);

            // ---- store and skin shop ----
            var storePanel = Ui("StorePanel", canvas, false);
            var restoreLoading = Ui("RestoreLoading", storePanel, false);
            // Each Pushed call yields a pair. The first item fills that circle button's UnPush
            // field and the second fills its Push field.
            var bulbStore = storePanel.Add<BulbStore_Mgr>();
            (bulbStore.UnPush_OneCircle, bulbStore.Push_OneCircle) = MainScene.Pushed(storePanel, "OneCircle");
            (bulbStore.UnPush_ThreeCircle, bulbStore.Push_ThreeCircle) = MainScene.Pushed(storePanel, "ThreeCircle");
            (bulbStore.UnPush_FiveCircle, bulbStore.Push_FiveCircle) = MainScene.Pushed(storePanel, "FiveCircle");
            var shopPanel = Ui("ShopPanel", canvas, false);
            var shopBackground = Ui("ShopBackground", canvas, false);
            // These are three parallel arrays indexed by skin 0 to 9, and index i in each refers
            // to the same skin.
            var skinItems = new GameObject[10];
            var skinLevelData = new GameObject[10];
            var buyTexts = new Text[10];
            // One instance of each effect prefab is created and shared by all ten ShopLampMove
            // components.
            var lightEff = Engine.Prefab("LightEff");
            var jumpEff = Engine.Prefab("JumpEff");
            var objectHit = Engine.Prefab("ObjectHit");
            for (int i = 0; i < 10; i++)
            {
                // Each skin gets its own holder under the shop panel, with the skin as the
                // holder's child.
                var holder = Obj("SkinHolder" + i, shopPanel);
                skinItems[i] = Obj("Skin" + i, holder, false);
                skinItems[i].Add<Rigidbody>();
                var move = skinItems[i].Add<ShopLampMove>();
                move.LightEff = lightEff;
                move.JumpEff = jumpEff;
                move.ObjectHit = objectHit;
                skinLevelData[i] = Ui("SkinLevel" + i, shopPanel, false);
                skinLevelData[i].transform.localPosition = new Vector3(1280, 0, 0);
                // The buy button's Text label is stored in buyTexts, which becomes
                // shop.skinLevelBuyButtonText.
                var buyButton = Ui("BuyButton", skinLevelData[i]);
                buyButton.Add<Image>();
                buyTexts[i] = Label("Text", buyButton);
                Ui("ApplyButton", skinLevelData[i], false);
            }

            // ---- the opening ----
            var opening = Obj("OpeningManager").Add<OpeningManager>();
            var openingSystem = Obj("OpeningSystem");
            var logo = Ui("PlayGroundLogo", openingSystem, false);
            var openingUi = Ui("OpeningUI", openingSystem, false);
            // Three fading story images, StoryImage1 to StoryImage3, are created here and later
            // copied into story.ImageList.
            var images = Enumerable.Range(1, 3).Select(i => StoryImage("StoryImage" + i, openingUi)).ToArray();
            var videoPanel = Ui("OpeningVideoPanel", openingSystem, false);
            var media = videoPanel.Add<MediaPlayerCtrl>();
            media.m_strFileName = "Opening.mp4";
            var connect = Obj("ConnectStory", openingSystem).Add<ConnectStory>();
            connect.StoryText = TextFile("Story/Opening.txt");
            var loding = Ui("Loding", canvas, false);
            // The caption panel is built under OpeningSystem, beside the opening's other panels.
            var story = StoryTellerCanvas(openingSystem);
            story.ImageList = images.ToArray();
            story.ImageList1 = new GameObject[2];

            // The UserData prefab carries the three data components and is handed to
            // opening.userData.
            var userData = Engine.Prefab("UserData");
            userData.Add<UserData>();
            userData.Add<UserTimeData>();
            userData.Add<AdsTimeData>();

            opening.userData = userData;
            opening.openingSystem = openingSystem;
            opening.titleSystem = mainTitle;
            opening.playGroundLogo = logo;
            opening.scrMedia = media;
            opening.openingSounds = Assets<AudioClip>("OpeningSound", 5);
            opening._connectStory = connect;
            opening.openingUI = openingUi;
            opening.openingVideoPanel = videoPanel;
            opening.loding = loding;
            opening.languageMgr = language;

            // ---- wiring of the title managers ----
            mainTitle.t_SettingUIPanel = new[] { titlePanel, settingUi };
            mainTitle.t_LoadingUIPanel = loadingPanel;
            mainTitle.t_ChpterAnimationPanel = chapterAnimation;
            mainTitle.t_ChpterUIPanel = chapterPanel;
            mainTitle.t_ShopUIPanel = new[] { shopPanel, shopBackground };
            mainTitle.getStarPanel = getStarPanel;
            mainTitle.adsPanel = adsPanel;
            mainTitle.adsErrorPanel = adsErrorPanel;
            mainTitle.reviewPanel = reviewPanel;
            // errorPanel is passed as its Transform here, while ErrorPanelManager receives the
            // GameObject.
            mainTitle.errorPanel = errorPanel.transform;
            mainTitle.loadingTime = 2f;
            mainTitle.titleBGM = Asset<AudioClip>("TitleBGM");
            mainTitle.controllerSetting = controllerPanel;
            mainTitle.joyStickToggle = joyStickToggle;
            mainTitle.ButtonToggle = buttonToggle;
            // The rolling 3D lamp is shared by MainTitleManager, SettingPanelManager and the cloud
            // manager.
            mainTitle._3dLamp = lamp3d;
            mainTitle._adsMgr = adsMgr;
            mainTitle.PelritixAds = pelritixPopup;

            setting.settingPanel = settingUi;
            setting.playButton = playButton;
            // The setting panel's Animator is created here. It and the language Animator both
            // start disabled.
            setting.optionAnimation = settingUi.Add<Animator>();
            setting.optionAnimation.enabled = false;
            // GetComponent finds the Animator added to the language panel during creation. Moving
            // this above that step would leave it null.
            setting.LanguagePannel = languagePanel.GetComponent<Animator>();
            setting.LanguagePannel.enabled = false;
            setting.soundButton = soundButton;
            setting.soundOff = Asset<Sprite>("SoundOff");
            setting.soundOn = Asset<Sprite>("SoundOn");
            setting.CreditPannel = credit;
            setting.QuitText = quit;
            setting.clickSound = Asset<AudioClip>("Click");
            setting.languageEvent = languageEvent;
            setting.languageMgr = language;
            setting.cloudPannel = cloudPanel;
            setting.controllerSetting = controllerPanel;
            setting.couponPanel = couponPanel;
            setting._3dLamp = lamp3d;

            chapter.chapterBackGround = chapterBackground;
            chapter.chapterObjects = chapters;
            // The three lock objects, Lock2 to Lock4, go to rockObjcets in that order.
            chapter.rockObjcets = locks;
            chapter.RightLeftButton = rightLeft;
            chapter.chapterPagingSound = Asset<AudioClip>("Paging");
            chapter.anySwipe = swipe;
            chapter.storeUIPanel = storePanel;
            chapter.stageStart = stageManagers;
            chapter.adsPanel = adsPanel;
            chapter.sounds = Assets<AudioClip>("ChapterSound", 2);
            chapter.PelritixAds = pelritixPopup;

            coupon.coupon01 = coupon01;
            // Coupon01 gets two values: 50 for its star field and 10 for its maximum count.
            coupon.coupon01_STAR = 50;
            coupon.coupon01_MaxCount = 10;
            coupon.couponButtonEff1 = Engine.Prefab("CouponEffect");
            // The effect position object is a child of the coupon01 button itself.
            coupon.couponButtonPos1 = Ui("CouponEffectPos", coupon01);

            error.errorPanel = errorPanel;
            getStar.getStarPanel = getStarPanel;
            getStar.starCount = starCountText;

            store.storePanel = storePanel;
            store.sounds = Assets<AudioClip>("StoreSound", 3);
            store.adsErrorPanel = adsErrorPanel;

            shop.userStar = Label("UserStar", shopPanel);
            shop.userCoin = Label("UserCoin", shopPanel);
            shop.skinItem = skinItems;
            // Ten effect children are created, one per skin, matching the other ten-slot shop
            // arrays.
            shop.skinItemEff = Uis(shopPanel, "SkinEffect", 10, false);
            shop.skinLevelData = skinLevelData;
            shop.skinLevelBuyButtonText = buyTexts;
            shop.skinLockEffectLight = Obj("SkinLockLight", shopPanel).Add<Light>();
            shop.buttonImageOn = Asset<Sprite>("ButtonOn");
            shop.buttonImageOff = Asset<Sprite>("ButtonOff");
            shop.sounds = Assets<AudioClip>("ShopSound", 4);
            shop.leftButton = Ui("ShopLeftButton", shopPanel);
            shop.rightButton = Ui("ShopRightButton", shopPanel);
            shop.skinCount = Label("SkinCount", shopPanel);
            shop.skinLevelCheck = Label("SkinLevelCheck", shopPanel);
            // The Facebook-like button lives only in the second skin's level panel,
            // skinLevelData[1].
            shop.level2FackBookLike = Ui("FacebookLike", skinLevelData[1]);

            var balances = Ui("Balances", canvas);
            // These balance labels sit on the canvas. The store panel gets its own star, bulb and
            // timer copies below.
            userDataMgr.starCount = Label("Stars", balances);
            userDataMgr.coinCount = Label("Bulbs", balances);
            userDataMgr.timerCount = Label("BulbTimer", balances);
            userDataMgr.shopTimeerCount = Label("StoreBulbTimer", storePanel);
            userDataMgr.starCount2 = Label("StoreStars", storePanel);
            userDataMgr.coinCount2 = Label("StoreBulbs", storePanel);
            userDataMgr.adsTimeCount = Label("AdsTimer", balances);

            // Each call requests the given count of Text labels under a panel, and these counts
            // fix the lengths of the language manager's arrays.
            language.setting_Quit = Labels(quit, "Text", 3);
            language.setting_Cloud = Labels(cloudPanel, "Text", 12);
            language.setting_Controller = Labels(controllerPanel, "Text", 5);
            language.chapter_ChapterName = chapters.Select(c => Label("Name", c)).ToArray();
            // Twelve lock labels are made, four per lock. i / 4 picks the lock and i % 4 the
            // label, so i = 5 gives Text1 under locks[1], which is Lock3.
            language.chapter_Lock = Enumerable.Range(0, 12).Select(i => Label("Text" + i % 4, locks[i / 4])).ToArray();
            language.chapter_UI = Labels(chapterPanel, "Text", 3);
            language.chapter_Ads = Labels(adsPanel, "Text", 3);
            language.chapter_Review = Labels(reviewPanel, "Text", 3);
            language.store_UI = Labels(storePanel, "Text", 1);
            // The label counts per error child are 2, 2, 1 and 1. They are joined in error order
            // into six labels.
            language.error_ErrorUI = Labels(errors[0], "Text", 2).Concat(Labels(errors[1], "Text", 2))
                .Concat(Labels(errors[2], "Text", 1)).Concat(Labels(errors[3], "Text", 1)).ToArray();
            language.adsError_AdsError = Labels(adsErrorPanel, "Text", 3);
            language.shop_UI = Labels(shopPanel, "Text", 1);
            // Name, Life and Light labels are taken from each skin level panel in skin order, ten
            // of each.
            language.shop_skinName = skinLevelData.Select(s => Label("Name", s)).ToArray();
            language.shop_Life = skinLevelData.Select(s => Label("Life", s)).ToArray();
            language.shop_Light = skinLevelData.Select(s => Label("Light", s)).ToArray();

            inApp.chapterMgr = chapter;
            inApp.storeMgr = store;
            inApp.shopMgr = shop;
            inApp.restoreLoading = restoreLoading;

            // The cloud manager's Objects array is given no objects.
            cloud.Objects = new GameObject[0];
            cloud.cloudPanel = cloudPanel;
            cloud.cloudSavePanel = cloudSave;
            cloud.cloudLoadPanel = cloudLoad;
            cloud.cloudLoadingPanel = cloudLoading;
            cloud.save_load = saveLoad;
            cloud._3dLamp = lamp3d;
            cloud.reviewPanel = reviewPanel;

            pelritix.PelritixAdsObject = pelritixPopup;

            // The listed panels, then each error child and each chapter page, are handed to
            // Host.Watch.
            foreach (var panel in new[] { logo, openingUi, videoPanel, loding, titlePanel, settingUi, loadingPanel, chapterPanel,
                         shopPanel, storePanel, errorPanel, getStarPanel, adsPanel, adsErrorPanel, reviewPanel, credit, quit,
                         cloudPanel, cloudLoading, controllerPanel, pelritixPopup, restoreLoading })
                Host.Watch(panel);
            foreach (var e in errors) Host.Watch(e);
            foreach (var c in chapters) Host.Watch(c);
        }

        /// <summary>
        /// Makes a story image: an Image plus a FadeInOutImage on one UI object under the given
        /// parent.
        /// </summary>
        static GameObject StoryImage(string name, GameObject parent)
        {
            var image = Ui(name, parent);
            image.Add<Image>();
            image.Add<FadeInOutImage>();
            return image;
        }

        /// <summary>The caption panel: an animated panel whose first child holds the caption text, and a skip button.</summary>
        public static StoryTeller StoryTellerCanvas(GameObject parent)
        {
            var canvas = Ui("StoryTellerCanvas", parent);
            var teller = canvas.Add<StoryTeller>();
            var panel = Ui("StoryTellerPanel", canvas, false);
            panel.Add<Animator>();
            // The caption label is made inline and handed to Host.WatchText. No StoryTeller field
            // refers to it.
            Host.WatchText(Label("Text", panel));
            teller.storyTellerPanel = panel;
            teller.SkipObject = Ui("SkipButton", panel);
            return teller;
        }
    }
}
