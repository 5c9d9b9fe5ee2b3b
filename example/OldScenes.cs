/*
 * Registers five more scenes with Engine.AddScene, each built by a method that makes root objects
 * with Kit and sets the behaviours' fields directly. Logo and StageSelect add the shared camera
 * and sound manager, wire several managers together and pass their panels to Host.Watch, so each
 * later show or hide prints a line. Demo adds only its swipe demo and watches its result text.
 * GeneralAdvancedTechniques and TestingRigidbodyCS make a camera and the few objects their one
 * behaviour needs, and watch nothing. PushButton makes the two-state buttons that the managers
 * hold as UnPush_ and Push_ pairs.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using static Example.Kit;

namespace Example
{
    /// <summary>
    /// The older scenes: "Logo" (the older boot scene: logo, caution, opening, then it loads "Title"),
    /// "StageSelect" (the older NGUI stage select with its shop) and the plug-in demos "Demo",
    /// "GeneralAdvancedTechniques" and "TestingRigidbodyCS". The code names none of these scenes; the
    /// names are plain ones. Art, sounds, video and prefabs are blank placeholders.
    /// </summary>
    public static class OldScenes
    {
        public static void Register()
        {
            // Host.Start calls Register right after adding "Title" and "Main", so all seven names
            // are known before any scene is loaded.
            Engine.AddScene("Logo", Logo);
            Engine.AddScene("StageSelect", StageSelect);
            Engine.AddScene("Demo", Demo);
            Engine.AddScene("GeneralAdvancedTechniques", GeneralAdvancedTechniques);
            Engine.AddScene("TestingRigidbodyCS", TestingRigidbodyCS);
        }

        /// <summary>A button drawn in two states: UnPush_name (moves) and Push_name (where it moves to when pressed).</summary>
        static (GameObject unPush, GameObject push) PushButton(string name, GameObject parent)
        {
            // The holder and both states are active. For example PushButton("OkButton", movie)
            // makes "Openning/OkButton/UnPush_OkButton" and a Push_OkButton beside it, 5 units
            // lower.
            var holder = Ui(name, parent);
            var unPush = Ui("UnPush_" + name, holder);
            var push = Ui("Push_" + name, holder);
            push.transform.localPosition = new Vector3(0, -5, 0);
            return (unPush, push);
        }

        /// <summary>"Logo": LogoSceneMgr shows the logo, CautionMgr the caution, OpenningMgr the opening while "Title" loads held back.</summary>
        public static void Logo()
        {
            MainCamera();
            SoundManager();
            var canvas = Ui("Canvas", null);
            var system = Obj("LogoSystem");
            // The three managers share the LogoSystem object and reach each other only through the
            // fields set below.
            var logoMgr = system.Add<LogoSceneMgr>();
            var caution = system.Add<CautionMgr>();
            var openning = system.Add<OpenningMgr>();

            // The logo, caution and opening UI start inactive, so their first appearance is
            // printed once they are watched at the end.
            var logo = Ui("PlayGroundLogo", canvas, false);
            var cautionPanel = Ui("Caution", canvas, false);
            var openningUi = Ui("OpenningUI", canvas, false);
            // Range(1, 3) gives StoryImage1 to StoryImage3, each with an Image and a fade
            // behaviour. images[0] is StoryImage1, and the array later becomes the story's
            // ImageList.
            var images = Enumerable.Range(1, 3).Select(i =>
            {
                var image = Ui("StoryImage" + i, openningUi);
                image.Add<Image>();
                image.Add<FadeInOutImage>();
                return image;
            }).ToArray();
            // The movie panel starts inactive and holds the media player, the OK button and
            // AfterMovie_Mgr.
            var movie = Ui("Openning", canvas, false);
            var media = movie.Add<MediaPlayerCtrl>();
            var ok = PushButton("OkButton", movie);
            var afterMovie = movie.Add<AfterMovie_Mgr>();
            afterMovie.UnPush_OkButton = ok.unPush;
            afterMovie.Push_OkButton = ok.push;
            var fadeIn = Ui("TitleStartFadeIn", canvas, false);
            var connect = Obj("ConnectStory", canvas).Add<ConnectStory>();
            // TextFile reads Resources/Story/Opening.txt from beside the program; if the file is
            // missing, File.ReadAllText throws and the scene build stops here.
            connect.StoryText = TextFile("Story/Opening.txt");
            // This uses the story canvas builder from TitleScene, but here the story gets the
            // three opening images, where Main's list is empty.
            var story = TitleScene.StoryTellerCanvas(canvas);
            story.ImageList = images;
            story.ImageList1 = new GameObject[2];

            // The links run from LogoSceneMgr to the other two managers and from CautionMgr to
            // OpenningMgr, with none going back.
            logoMgr.playGroundLogo = logo;
            logoMgr.openningScript = openning;
            logoMgr.cautionScript = caution;
            caution.caution = cautionPanel;
            caution.openningScript = openning;
            // Asset gives each field a new, empty clip under the name shown.
            openning.openningBgm = Asset<AudioClip>("OpenningBgm");
            openning.bookWrite = Asset<AudioClip>("BookWrite");
            openning.startPaging = Asset<AudioClip>("StartPaging");
            openning.paging = Asset<AudioClip>("Paging");
            openning.openning = movie;
            openning.openningUI = openningUi;
            openning.connectStory = connect;
            openning.scrMedia = media;
            openning._opeing_TitleStartFadeIn = fadeIn;

            // All five panels start inactive, so each one prints "shown" when it first opens.
            foreach (var panel in new[] { logo, cautionPanel, openningUi, movie, fadeIn }) Host.Watch(panel);
        }

        /// <summary>
        /// "StageSelect": SelectStage (GameModeController) holds ChooseStage (StageSelectMgr, four chapters of
        /// stage buttons 6/7/5/5 beside a Background name) and ShopMenu; 3D_UI/ShopUI is the skin shop.
        /// </summary>
        public static void StageSelect()
        {
            MainCamera();
            SoundManager();
            // UserData sits on its own root object in this scene.
            Obj("UserData").Add<UserData>();
            Localization.knownLanguages = new[] { "English", "Korean", "Chinese", "Thai" };

            // A root object with a UILabel; nothing built here keeps a reference to it.
            var sumLight = Obj("SumLightLabel").Add<UILabel>();
            var stageCanvas = Ui("Canvas(StageSelect)", null);
            var topBar = Ui("TopBar", stageCanvas);
            var language = Ui("LanguageSelection", topBar);
            language.Add<UIPopupList>();
            language.Add<LanguageSelection>();
            // The objects are named after their components: RawImage (with an Animator) becomes
            // mgr.Back and Image becomes mgr.Fade.
            var back = Ui("RawImage", stageCanvas);
            back.Add<RawImage>();
            back.Add<Animator>();
            var fade = Ui("Image", stageCanvas);
            fade.Add<Image>();

            var selectStage = Obj("SelectStage");
            var mode = selectStage.Add<GameModeController>();
            var choose = Obj("ChooseStage", selectStage);
            var mgr = choose.Add<StageSelectMgr>();
            // WWWManager sits under the stage canvas and reaches the stage manager through its Mgr
            // field.
            var www = Obj("WWWManager", stageCanvas).Add<WWWManager>();
            www.Mgr = mgr;

            // The counter runs across chapters. Chapter1 holds Stage1–Stage6 (NowStage 0–5),
            // Chapter2 Stage7–Stage13 (6–12), Chapter3 Stage14–Stage18 (13–17) and Chapter4
            // Stage19–Stage23 (18–22). That is 23 in all, as many as Main's stage prefabs.
            int[] stages = { 6, 7, 5, 5 };
            int stage = 0;
            var chapters = new GameObject[4];
            for (int c = 0; c < 4; c++)
            {
                chapters[c] = Obj("Chapter" + (c + 1), choose);
                chapters[c].Add<StageSeleteButton>();
                // s restarts in each chapter while stage keeps counting, so button names stay
                // unique across chapters.
                for (int s = 0; s < stages[c]; s++, stage++)
                {
                    var button = Obj("Stage" + (stage + 1), chapters[c]);
                    button.Add<StageButtonScript>().NowStage = stage;
                    button.Add<BoxCollider>();
                    // The label shows the one-based number, while NowStage is zero-based: NowStage
                    // 0 shows "1".
                    Obj("Label", button).Add<UILabel>().text = (stage + 1).ToString();
                }
                // Each chapter's Background holds a "Chapter n" level label and an empty
                // stage-name label.
                var name = Obj("Background", chapters[c]);
                name.Add<StageNameFade>();
                Obj("LevelLabel", name).Add<UILabel>().text = "Chapter " + (c + 1);
                Obj("StageNameLabel", name).Add<UILabel>();
            }
            // The left and right arrows get box colliders and are also listed in HideINObject
            // below.
            var left = Obj("LeftButton", choose);
            left.Add<BoxCollider>();
            var right = Obj("RightButton", choose);
            right.Add<BoxCollider>();

            // BuyEvent and both error panels start inactive; StageLock_Mgr sits on BuyEvent.
            var buyEvent = Ui("BuyEvent", choose, false);
            var errorStars = Ui("Error_Pannel", buyEvent, false);
            var errorClear = Ui("Error_Pannel (1)", buyEvent, false);
            var locks = buyEvent.Add<StageLock_Mgr>();
            // Range(2, 3) yields 2, 3 and 4, so lockButtons[0] belongs to Lock2. Its paths run
            // like "Lock2/Lock2Button/UnPush_Lock2Button", and each Lock object starts inactive.
            var lockButtons = Enumerable.Range(2, 3).Select(n =>
            {
                var l = Ui("Lock" + n, buyEvent, false);
                return PushButton("Lock" + n + "Button", l);
            }).ToArray();
            locks.UnPush_Lock2Button = lockButtons[0].unPush; locks.Push_Lock2Button = lockButtons[0].push;
            locks.UnPush_Lock3Button = lockButtons[1].unPush; locks.Push_Lock3Button = lockButtons[1].push;
            locks.UnPush_Lock4Button = lockButtons[2].unPush; locks.Push_Lock4Button = lockButtons[2].push;
            var loading = Obj("Loading", choose, false);

            // Three costs, as many as the Lock2 to Lock4 objects above.
            mgr.BuyCost = new[] { 150, 200, 200 };
            mgr.HideINObject = new[] { left, right };
            mgr.chapterButton = chapters;
            mgr.leftButton = left;
            mgr.rightButton = right;
            mgr.Back = back;
            mgr.Fade = fade;
            mgr.BuyEvent = buyEvent;
            mgr.chapterPagingSound = Asset<AudioClip>("ChapterPaging");
            mgr._Loading = loading;
            mgr.stageLock = Obj("StageLock", choose);
            mgr.ShopButton = Obj("ShopButton", choose).Add<UIButton>();
            mgr.BackButton = Obj("BackButton", choose).Add<UIButton>();

            // ---- the shop menu (uGUI) ----
            var shopObj = Ui("ShopMenu", selectStage, false);
            // The shop, its frame and the life tab all start inactive.
            var shop = shopObj.Add<ShopMenu>();
            var shopFrame = Ui("ShopFrame", shopObj, false);
            var lifeTab = Ui("LifeTab", shopFrame, false);
            // ShopFrame appears in both StarShop and LifeShop, so the two lists share that object.
            shop.StarShop = new[] { shopFrame };
            shop.LifeShop = new[] { shopFrame, lifeTab };
            var lifePopUp = Ui("LifePopUp", shopObj, false);
            // LifePopUp[0] is the popup itself; entries 1 to 3 are the inactive Life1, Life3 and
            // Life5 panels.
            shop.LifePopUp = new[] { lifePopUp, Ui("Life1", lifePopUp, false), Ui("Life3", lifePopUp, false), Ui("Life5", lifePopUp, false) };
            // Each Life panel gets a YesButton and a NoButton under the same names, so their paths
            // differ only by the parent, as in "Life3/YesButton/UnPush_YesButton".
            var lifeButtons = lifePopUp.Add<LifePopUp_Mgr>();
            (lifeButtons.UnPush_1YesButton, lifeButtons.Push_1YesButton) = PushButton("YesButton", shop.LifePopUp[1]);
            (lifeButtons.UnPush_1NoButton, lifeButtons.Push_1NoButton) = PushButton("NoButton", shop.LifePopUp[1]);
            (lifeButtons.UnPush_3YesButton, lifeButtons.Push_3YesButton) = PushButton("YesButton", shop.LifePopUp[2]);
            (lifeButtons.UnPush_3NoButton, lifeButtons.Push_3NoButton) = PushButton("NoButton", shop.LifePopUp[2]);
            (lifeButtons.UnPush_5YesButton, lifeButtons.Push_5YesButton) = PushButton("YesButton", shop.LifePopUp[3]);
            (lifeButtons.UnPush_5NoButton, lifeButtons.Push_5NoButton) = PushButton("NoButton", shop.LifePopUp[3]);
            shop.AdsPlayPopUp = Ui("AdsPlayPopUp", shopObj, false);
            shop.NoAdsPopUp = Ui("NoAdsPopUp", shopObj, false);
            var noAds = shop.NoAdsPopUp.Add<NoAdsBuyPopUp_Mgr>();
            (noAds.UnPush_BuyButton, noAds.Push_BuyButton) = PushButton("BuyButton", shop.NoAdsPopUp);
            // These labels are active but sit under the inactive ShopMenu, so they show only once
            // it opens.
            shop.SumLightText = Label("SumLightText", shopObj);
            shop.LifeCountText = Label("LifeCountText", shopObj);
            shop.Error = Ui("Error", shopObj, false);
            var starButton = Ui("StarButton", shopObj);
            Label("Text", starButton);

            // ---- the skin shop (3D) ----
            var ui3d = Obj("3D_UI");
            // The skin shop starts inactive under the 3D_UI root.
            var shopUi = Obj("ShopUI", ui3d, false);
            var lamp = shopUi.Add<ShopLampChage>();
            // A single LightEff and a single JumpEff prefab are shared by all ten shop lamps.
            var lightEff = Engine.Prefab("LightEff");
            var jumpEff = Engine.Prefab("JumpEff");
            lamp.Item = new GameObject[10];
            lamp.itemHp = new GameObject[10];
            for (int i = 0; i < 10; i++)
            {
                var holder = Obj("LampHolder" + i, shopUi);
                lamp.Item[i] = Obj("Lamp" + i, holder, false);
                lamp.Item[i].Add<Rigidbody>();
                var move = lamp.Item[i].Add<ShopLampMove>();
                move.LightEff = lightEff;
                move.JumpEff = jumpEff;
                // Integer division: lamps 0–2 get 3 lives, 3–5 get 4, 6–8 get 5 and lamp 9 gets 6.
                move.playerLifeCount = 3 + i / 3;
                // The life objects are siblings of the holders under ShopUI, not children of the
                // lamps.
                lamp.itemHp[i] = Obj("LampHp" + i, shopUi, false);
            }
            // One price per lamp index, so lamp 0 costs nothing and lamp 9 costs 400.
            lamp.BuyMoney = new[] { 0, 30, 50, 80, 100, 150, 200, 250, 300, 400 };
            lamp.pagingButtonSound = Asset<AudioClip>("PagingButton");
            // The buy button is built by hand, not with PushButton: it has a BoxCollider, a Text
            // under its UnPush_ half, and a Push_ half left at the default position.
            var buyButton = Ui("BuyButton", shopUi);
            buyButton.Add<BoxCollider>();
            var unPushBuy = Ui("UnPush_BuyButton", buyButton);
            Label("Text", unPushBuy);
            lamp.UnPush_BuyButton = unPushBuy;
            lamp.Push_BuyButton = Ui("Push_BuyButton", buyButton);
            (lamp.UnPush_ApplyButton, lamp.Push_ApplyButton) = PushButton("ApplyButton", shopUi);
            (lamp.UnPush_RightButton, lamp.Push_RightButton) = PushButton("RightButton", shopUi);
            (lamp.UnPush_LeftButton, lamp.Push_LeftButton) = PushButton("LeftButton", shopUi);
            lamp.LampLifeCount = Label("LampLifeCount", shopUi);
            lamp.Ing = Ui("Ing", shopUi);
            lamp.Noing = Ui("Noing", shopUi);

            // The mode controller holds both the stage chooser and the shop menu.
            mode.chooseStage = mgr;
            mode.shopMenu = shop;

            // ChooseStage and the arrows start active, so their first printed change is "hidden";
            // the other seven start inactive.
            foreach (var panel in new[] { choose, left, right, buyEvent, errorStars, errorClear, shopObj, shopUi, shop.Error, loading })
                Host.Watch(panel);
        }

        /// <summary>"Demo": the AnySwipe demo, a swipe direction written to a text.</summary>
        public static void Demo()
        {
            MainCamera();
            var canvas = Ui("Canvas", null);
            // global:: is needed because inside OldScenes the name Demo means this method, not the
            // behaviour type; the same holds below.
            var demo = canvas.Add<global::Demo>();
            demo.anySwipe = Obj("AnySwipe").Add<AnySwipe>();
            demo.swipeAnim = Ui("SwipeImage", canvas).Add<Animator>();
            demo.swipeText = Label("SwipeText", canvas);
            demo.minLenghtInput = Ui("MinLenght", canvas).Add<InputField>();
            // The inputs hold text ("100" and "1"), and the slider starts at 0.8.
            demo.minLenghtInput.text = "100";
            demo.timeLimitInput = Ui("TimeLimit", canvas).Add<InputField>();
            demo.timeLimitInput.text = "1";
            demo.relevanceSlider = Ui("Relevance", canvas).Add<Slider>();
            demo.relevanceSlider.value = 0.8f;
            demo.relevanceLabel = Label("RelevanceLabel", canvas);
            // WatchText records the current empty text, so the first swipe result that differs is
            // printed.
            Host.WatchText(demo.swipeText);
        }

        /// <summary>"GeneralAdvancedTechniques": LeanTween fades a 3D avatar, a 2D avatar and a panel with their children.</summary>
        public static void GeneralAdvancedTechniques()
        {
            MainCamera();
            var script = Obj("GeneralAdvancedTechniques").Add<global::GeneralAdvancedTechniques>();
            var avatar = Obj("AvatarRecursive");
            avatar.Add<MeshRenderer>();
            Obj("Body", avatar).Add<MeshRenderer>();
            var avatar2d = Obj("Avatar2dRecursive");
            avatar2d.Add<SpriteRenderer>();
            Obj("Wing", avatar2d).Add<SpriteRenderer>();
            var canvas = Ui("Canvas", null);
            var panel = Ui("WingPersonPanel", canvas);
            panel.Add<Image>();
            Label("Text", panel, "Wing person");
            script.avatarRecursive = avatar;
            script.avatar2dRecursive = avatar2d;
            // The casts work because Ui added a RectTransform; an object made with Obj would fail
            // them.
            script.wingPersonPanel = (RectTransform)panel.transform;
            script.textField = (RectTransform)Ui("TextField", canvas).transform;
        }

        /// <summary>"TestingRigidbodyCS": LeanTween turns the ball Sphere1 and moves it to (2, 0, 7) over and over.</summary>
        public static void TestingRigidbodyCS()
        {
            MainCamera();
            // Sphere1 gets only a Rigidbody, with no collider or renderer.
            Obj("Sphere1").Add<Rigidbody>();
            Obj("TestingRigidbodyCS").Add<global::TestingRigidbodyCS>();
        }
    }
}
