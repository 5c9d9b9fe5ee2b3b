/*
 * Plays the older scenes through Play, which starts a scene on the host with a data folder of its
 * own and keeps everything printed to the console. Each test feeds typed commands ("wait",
 * "click", "swipe", "key"), then checks objects found by hierarchy path, component values,
 * UserData and the printed log. Tests that need a prepared profile go through StageSelectWith. It
 * writes the profile in one short StageSelect session, then starts a second session on the same
 * data folder, so the scene reads that state when it starts. InOrder checks the order of log lines
 * without requiring them to be adjacent.
 */
using System;
using Example;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    /// <summary>The older boot scene, the older NGUI stage select and shop and the plug-in demos.</summary>
    public class OldScenesTests
    {
        /// <summary>
        /// Root path of the stage select; child paths such as LeftButton, BuyEvent and Chapter1 are
        /// appended to it.
        /// </summary>
        const string Choose = "SelectStage/ChooseStage";

        /// <summary>
        /// Fails unless every part occurs in the output in the given order, with anything allowed
        /// between them.
        /// </summary>
        static void InOrder(string output, params string[] parts)
        {
            int at = 0;
            foreach (string p in parts)
            {
                // Each search starts where the previous match ended, so order matters: with output
                // "xAyB", parts ("A","B") match at 1 then 3, while ("B","A") finds B at 3 and then
                // finds no A after index 4. Ordinal comparison keeps the match independent of
                // culture.
                int i = output.IndexOf(p, at, StringComparison.Ordinal);
                Assert.True(i >= 0, "missing or out of order: " + p);
                // Moving past the whole match means a part listed twice needs two separate
                // occurrences in the output.
                at = i + p.Length;
            }
        }

        /// <summary>The stage select started again on a profile changed by <paramref name="setup"/>.</summary>
        static Play StageSelectWith(Action setup)
        {
            string data;
            using (var first = new Play("StageSelect"))
            {
                // Lets the first session start before setup writes to its profile.
                first.Do("wait 0.1");
                setup();
                // The folder is read before the session is disposed; the second Play passes it as
                // dataPath, so no fresh temporary folder is made.
                data = first.DataPath;
            }
            // The half second lets the restarted stage select finish reading the profile before
            // the caller asserts.
            return new Play("StageSelect", dataPath: data).Do("wait 0.5");
        }

        [Fact]
        public void LogoCautionAndOpeningThenTitle()
        {
            using var play = new Play("Logo");
            // Twenty seconds covers the logo, the caution screen and the start of the opening with
            // its first caption.
            play.Do("wait 20");
            InOrder(play.Output, "PlayGroundLogo shown", "PlayGroundLogo hidden", "Caution shown", "Caution hidden",
                "OpenningUI shown", "[caption] Long ago every lamp");
            // While the opening is still running, the title has not been built yet.
            Assert.Null(play.Find("TitleSystem"));
            play.Do("click Canvas/Openning ClickDown_OkButton");   // AfterMovie_Mgr: the OK button drawn pressed, then back
            Assert.Equal(new Vector3(0, -5, 0), play.Find("Canvas/Openning/OkButton/UnPush_OkButton").transform.localPosition);
            play.Do("click Canvas/Openning ClickUp_OkButton");
            Assert.Equal(Vector3.zero, play.Find("Canvas/Openning/OkButton/UnPush_OkButton").transform.localPosition);
            // Eighty more seconds let the opening finish and hand over to the title, which
            // replaces the logo system.
            play.Do("wait 80");
            Assert.NotNull(play.Find("TitleSystem"));
            Assert.Null(play.Find("LogoSystem"));
        }

        [Fact]
        public void EscapeSkipsOnlyOnceTheOpeningRuns()
        {
            using var play = new Play("Logo");
            // At six seconds, escape does not skip: the logo system is still there.
            play.Do("wait 6", "key escape", "wait 0.1");
            Assert.NotNull(play.Find("LogoSystem"));
            // Six seconds later the opening is running, and the same key now leaves for the title.
            play.Do("wait 6", "key escape", "wait 0.1");
            Assert.NotNull(play.Find("TitleSystem"));
            Assert.Null(play.Find("LogoSystem"));
        }

        [Fact]
        public void SwipeToChapterTwoAndBuyIt()
        {
            using var play = StageSelectWith(() =>
            {
                // Stages 1 to 6 are marked cleared and 200 stars given, so chapter 2 is open to
                // buy and can be afforded.
                for (int s = 1; s <= 6; s++) UserData.SetLastClearStage(s, 1);
                UserData.SetUserStar(200);
            });
            // The first chapter shows no left arrow; the arrow appearing is how the tests detect a
            // chapter change.
            Assert.False(play.Active(Choose + "/LeftButton"));
            play.Do("swipe -200 0", "wait 1.5");
            Assert.True(play.Active(Choose + "/LeftButton"));
            Assert.True(play.Active(Choose + "/BuyEvent/Lock2"));
            play.Do("click " + Choose + " BuyCh", "wait 1");
            // The purchase takes 150 stars: 200 - 150 = 50.
            Assert.Equal(50, UserData.GetUserStar());
            Assert.Equal(2, UserData.GetUserChapterBuyList());
            // Buying leaves the recorded clear of stage 6 as it was.
            Assert.Equal(1, UserData.GetLastClearStage(6));
            Assert.False(play.Active(Choose + "/BuyEvent"));
            // The star label is refreshed to the new total.
            Assert.Equal("50", play.Get<UILabel>("SumLightLabel").text);
        }

        [Fact]
        public void ShortDragsErrorPanelsAndReopenedChapter()
        {
            using (var play = new Play("StageSelect"))
            {
                // A 170-pixel drag is too short to change the chapter, while 200 pixels is enough
                // elsewhere in these tests.
                play.Do("wait 0.5", "swipe -170 0", "wait 1.5");
                Assert.False(play.Active(Choose + "/LeftButton"));
                play.Do("swipe 300 0", "wait 1.5");          // at the first chapter a right drag does nothing
                Assert.False(play.Active(Choose + "/LeftButton"));
                Input.SetMouse(0, true, new Vector3(340, 360, 0));      // then a short drag from elsewhere is no swipe
                Host.Frame();
                Input.SetMouse(0, false, new Vector3(390, 360, 0));
                Host.Frames(1.5f);
                Assert.False(play.Active(Choose + "/LeftButton"));
                // On a fresh profile chapter 1 is not cleared, so trying to buy chapter 2 raises
                // the numbered error panel.
                play.Do("swipe -200 0", "wait 1.5", "click " + Choose + " BuyCh");
                Assert.True(play.Active(Choose + "/BuyEvent/Error_Pannel (1)"));   // chapter 1 not cleared
                play.Do("swipe -200 0", "wait 1.5");      // the press closes the panel and is no swipe
                Assert.False(play.Active(Choose + "/BuyEvent/Error_Pannel (1)"));
                // Swiping again reaches chapter 3, still locked, and the buy list still records
                // only chapter 1.
                play.Do("swipe -200 0", "wait 1.5");
                Assert.True(play.Active(Choose + "/BuyEvent/Lock3"));
                Assert.Equal(1, UserData.GetUserChapterBuyList());
            }
            // With 149 stars, one short of the 150 the purchase costs, buying shows the other
            // error panel and takes no stars.
            using (var play = StageSelectWith(() => { for (int s = 1; s <= 6; s++) UserData.SetLastClearStage(s, 1); UserData.SetUserStar(149); }))
            {
                play.Do("swipe -200 0", "wait 1.5", "click " + Choose + " BuyCh");
                Assert.True(play.Active(Choose + "/BuyEvent/Error_Pannel"));
                Assert.Equal(149, UserData.GetUserStar());
            }
            // Chapter 3 bought elsewhere (the title's chapter shop) with none of its stages open: it reopens there, lock 3 shown.
            using (var play = StageSelectWith(() => UserData.SetUserChapterBuyList(3)))
            {
                Assert.True(play.Active(Choose + "/BuyEvent/Lock3"));
                Assert.False(play.Active(Choose + "/BuyEvent/Lock2"));
                // Both arrows show, so the stage select reopened on a middle chapter rather than
                // the first.
                Assert.True(play.Active(Choose + "/RightButton") && play.Active(Choose + "/LeftButton"));
            }
        }

        [Fact]
        public void AnOpenStageStartsMainAndAClosedOneDoesNothing()
        {
            using var play = new Play("StageSelect");
            // Stage 3 is not open on a fresh profile: no loading screen appears and the start
            // stage stays 0.
            play.Do("wait 0.5", "click " + Choose + "/Chapter1/Stage3 StageStart", "wait 0.1");
            Assert.False(play.Active(Choose + "/Loading"));
            Assert.Equal(0, SettingValue.GetData.startStage);
            play.Do("click " + Choose + "/Chapter1/Stage1 StageStart", "wait 0.1");
            Assert.True(play.Active(Choose + "/Loading"));
            // Three seconds let the scene change to Main, where the stage 1 prefab is instantiated
            // and stage 1 is recorded as current.
            play.Do("wait 3");
            Assert.Null(play.Find("SelectStage"));
            Assert.True(play.Active("Stage1(Clone)"));
            Assert.Equal(1, UserData.GetNowStage());
        }

        [Fact]
        public void ShopSkinsBulbsLanguageAndOfflineBundle()
        {
            using var play = StageSelectWith(() => UserData.SetUserStar(100));
            Assert.Contains("EWQEWQ", play.Output);   // WWWManager: no bundle offline, the background stays
            // The background field still holds the scene's own RawImage.
            Assert.Same(play.Find("Canvas(StageSelect)/RawImage"), play.Get<StageSelectMgr>(Choose).Back);

            var list = play.Get<UIPopupList>("Canvas(StageSelect)/TopBar/LanguageSelection");
            // The language list holds four entries, and setting its value switches
            // Localization.language at once.
            Assert.Equal(4, list.items.Count);
            list.value = "Korean";
            Assert.Equal("Korean", Localization.language);

            play.Do("click SelectStage SetShop true", "wait 0.1");
            // Five steps right reach a lamp the 100 stars cannot pay for; four steps back left
            // leave the shop on the lamp one step from the start.
            for (int i = 0; i < 5; i++) play.Do("click 3D_UI/ShopUI NextRight");
            play.Do("click 3D_UI/ShopUI BuyButton");      // 150 stars: too dear, and the next lamp can still be bought
            for (int i = 0; i < 4; i++) play.Do("click 3D_UI/ShopUI NextLeft");
            play.Do("click 3D_UI/ShopUI BuyButton", "wait 0.1");
            // That lamp costs 30 stars: 100 - 30 = 70, and the owned level becomes 1.
            Assert.Equal(70, UserData.GetUserStar());
            Assert.Equal(1, UserData.GetUserLevel());
            play.Do("click 3D_UI/ShopUI SeleteLamp");
            Assert.Equal(1, UserData.GetUserLevelSelected());
            Assert.True(play.Active("3D_UI/ShopUI/Ing"));

            int coins = UserData.GetUserCoin();
            // Life offer 2 costs 50 stars (70 - 50 = 20) and adds 3 lives, shown on the life
            // counter text.
            play.Do("click SelectStage/ShopMenu LifePopUpOn 2", "click SelectStage/ShopMenu LifeBuy_YesButton");
            Assert.Equal(20, UserData.GetUserStar());
            Assert.Equal(coins + 3, UserData.GetUserCoin());
            Assert.Equal((coins + 3).ToString(), play.Get<Text>("SelectStage/ShopMenu/LifeCountText").text);
            // Offer 3 cannot be paid from 20 stars: the error shows and the stars are kept.
            play.Do("click SelectStage/ShopMenu LifePopUpOn 3", "click SelectStage/ShopMenu LifeBuy_YesButton");
            Assert.True(play.Active("SelectStage/ShopMenu/Error"));
            Assert.Equal(20, UserData.GetUserStar());

            // Three escapes leave the shop menu and return to the chapter view, whose star label
            // shows the spent total.
            play.Do("key escape", "key escape", "key escape", "wait 0.2");
            Assert.False(play.Active("SelectStage/ShopMenu"));
            Assert.True(play.Active(Choose));
            Assert.Equal("20", play.Get<UILabel>("SumLightLabel").text);
        }

        [Fact]
        public void DemosOnAnySwipeAndLeanTween()
        {
            using (var play = new Play("Demo"))
            {
                // The last drag is 50 pixels; the text still reads "Swipe Left" afterwards, so
                // that drag does not replace it.
                play.Do("swipe 0 200", "swipe -300 10", "swipe 50 0");
                InOrder(play.Output, "[caption] Swipe Up", "[caption] Swipe Left");
                Assert.Equal("Swipe Left", play.Get<Text>("Canvas/SwipeText").text);
            }
            using (var play = new Play("TestingRigidbodyCS"))
            {
                // At 0.9 seconds the sphere has not left the origin.
                play.Do("wait 0.9");
                Assert.Equal(Vector3.zero, play.Find("Sphere1").transform.position);   // the move waits for the turn
                play.Do("wait 0.6");                     // half-way to (2, 0, 7)
                Assert.True(Vector3.Distance(new Vector3(1, 0, 3.5f), play.Find("Sphere1").transform.position) < 0.5f);
            }
            using (var play = new Play("GeneralAdvancedTechniques"))
            {
                // After one second the panel and the wing sprite are still almost transparent; one
                // second later the panel is almost opaque.
                play.Do("wait 1");
                Assert.True(play.Get<Image>("Canvas/WingPersonPanel").color.a < 0.05f);
                Assert.True(play.Find("Avatar2dRecursive/Wing").GetComponent<SpriteRenderer>().color.a < 0.05f);
                play.Do("wait 1");
                Assert.True(play.Get<Image>("Canvas/WingPersonPanel").color.a > 0.95f);
            }
        }
    }
}
