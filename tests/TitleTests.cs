/*
 * Plays the title scene as a player would, through Play's scripted clicks, keys, swipes and waits,
 * and checks both the screen texts and the stored player data. Every test boots through Title,
 * which skips the opening and lets the title settle. Tests that span several runs copy or reuse
 * the data folder, and they seed PlayerPrefs in the hook that runs before the first frame, so the
 * next boot reads prepared saves. Balances are read and changed through the static UserData calls
 * between scripted steps.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using Soomla.Store;
using Trollpants.CloudOnce;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    /// <summary>The title jobs, driven as a player taps the title's buttons.</summary>
    public class TitleTests
    {
        const BindingFlags Any = BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

        /// <summary>The boot to the title with the opening skipped.</summary>
        static Play Title(string data = null, string platform = null, bool online = false, Action beforeFirstFrame = null)
        {
            // The hook runs after Play is created but before any wait, so whatever it writes to
            // PlayerPrefs is already there when the title loads its saves.
            var play = new Play(dataPath: data, platform: platform, online: online);
            beforeFirstFrame?.Invoke();
            // The escape between the two eight-second waits skips the opening, so every test
            // starts about sixteen seconds in, with the title showing.
            play.Do("wait 8", "key escape", "wait 8");
            return play;
        }

        static string Text(Play play, string path) => play.Get<Text>(path).text;
        /// <summary>
        /// Splitting yields one piece more than the matches: "AxA" split on "A" gives three pieces,
        /// so the count is two.
        /// </summary>
        static int Count(string text, string part) => text.Split(part).Length - 1;

        static string Copy(string from)
        {
            // A fresh folder under the temp path for each call keeps snapshots from different
            // tests apart.
            string to = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(to);
            // Only the top-level files are copied, which freezes the data as it stands at this
            // moment, so the next run boots from exactly that.
            foreach (string f in Directory.GetFiles(from)) File.Copy(f, Path.Combine(to, Path.GetFileName(f)));
            return to;
        }

        /// <summary>The bulb countdown as UserTimeData saves it, with the clock read `minutesAway` earlier.</summary>
        static void SaveBulbTimer(int min, int sec, int minutesAway)
        {
            // The saved clock is set back by minutesAway in UTC, so on load the game finds that
            // much time has passed since the save.
            DateTime t = DateTime.UtcNow.AddMinutes(-minutesAway);
            var d = new UserTimeData.U_TimeData { saveNowMin = min, saveNowSec = sec, saveYear = t.Year, saveMonth = t.Month,
                saveDay = t.Day, saveHour = t.Hour, saveMin = t.Minute, saveSec = t.Second };
            var stream = new MemoryStream();
            new BinaryFormatter().Serialize(stream, d);
            // The countdown is stored as Base64 of the BinaryFormatter bytes under SaveTimeData,
            // the same key the game's loader reads.
            PlayerPrefs.SetString("SaveTimeData", Convert.ToBase64String(stream.ToArray()));
        }

        // ---- player data ----
        [Fact]
        public void PlayerDataIsSavedAtOnceLoadedByTheNextRunAndResetKeepsTheLanguage()
        {
            string copy;
            using (var play = Title())
            {
                // Spending a bulb and choosing language 1 both have to reach disk at once, because
                // the copy below is taken before the run ends.
                play.Do("click TitleSystem TestCoin", "click TitleSystem LanguageSelect 1");
                copy = Copy(play.DataPath);     // what is on disk now, before any quit
            }
            using (var again = Title(copy))
            {
                Assert.Contains("로드 완료", again.Output);
                // The next run loads the copy: five bulbs minus the one spent gives 4, and the
                // language is still 1.
                Assert.Equal(4, UserData.GetUserCoin());
                Assert.Equal(1, UserData.GetUserLanguage());
                UserData.SetUserStar(40);
                UserData.SetLastClearStage(2, 1);
                // After 40 stars and clear stages 2 and 1 are set, a reset brings back 5 bulbs, 0
                // stars and clear stages 1 and 0, but keeps language 1.
                UserData.Instance.DataReset();
                Assert.Equal((1, 5, 0, 1, 0), (UserData.GetUserLanguage(), UserData.GetUserCoin(), UserData.GetUserStar(),
                    UserData.GetLastClearStage(0), UserData.GetLastClearStage(1)));

                LampCharData.Setting(10, false);
                LampCharData.SetChar(3, 1);
                LampCharData.SetNowCharData(3);
                LampCharData.SaveData();
                string[] lines = File.ReadAllLines(Path.Combine(copy, "CharData.txt"));
                // CharData.txt holds the selected character first and then one line per slot; slot
                // 3 is written as 1 and the others as 0.
                Assert.Equal(new[] { "3", "1", "0", "0", "1", "0", "0", "0", "0", "0", "0" }, lines);
            }
            // An empty SaveData value makes the boot fall back to first-run data, which logs its
            // own message and sets the language back to 0.
            using (var empty = Title(copy, beforeFirstFrame: () => PlayerPrefs.SetString("SaveData", "")))
            {
                Assert.Contains("초기데이터성공", empty.Output);
                Assert.Equal(0, UserData.GetUserLanguage());
            }
        }

        // ---- bulb refill timer ----
        [Fact]
        public void BulbTimerCountsDownAddsABulbWaitsWhenFullAndCreditsTimeAway()
        {
            string data;
            int left;
            using (var play = Title())
            {
                data = play.DataPath;
                string before = Text(play, "Canvas/Balances/BulbTimer");
                // Right after the sixteen-second boot, the bulb countdown already reads in the
                // fourteenth minute.
                Assert.StartsWith("14:", before);
                play.Do("wait 5");
                // Both readings are parsed as mm:ss and turned into seconds, so the five-second
                // wait has to show up as a drop of exactly 5.
                Assert.Equal(5, TimeSpan.ParseExact(before, @"mm\:ss", null).TotalSeconds -
                    TimeSpan.ParseExact(Text(play, "Canvas/Balances/BulbTimer"), @"mm\:ss", null).TotalSeconds);
                play.Do("click TitleSystem TestCoin");
                // With no stars, one bulb spent leaves 4; the store's countdown mirrors the main
                // one, and the ad timer rests at 00:00.
                Assert.Equal(("0", "4", Text(play, "Canvas/Balances/BulbTimer"), "00:00"), (Text(play, "Canvas/Balances/Stars"),
                    Text(play, "Canvas/Balances/Bulbs"), Text(play, "Canvas/StorePanel/StoreBulbTimer"), Text(play, "Canvas/Balances/AdsTimer")));
            }
            // The last run left 4 bulbs; the 12 saved seconds run out during the boot waits, so a
            // bulb is added, making 5, and the countdown starts over and reads 14:5x.
            using (var refill = Title(data, beforeFirstFrame: () => SaveBulbTimer(0, 12, 0)))
            {
                Assert.Equal(5, UserData.GetUserCoin());
                Assert.Matches("14:5[0-9]", Text(refill, "Canvas/Balances/BulbTimer"));
            }
            using (var full = Title(data, beforeFirstFrame: () => SaveBulbTimer(0, 2, 0)))
            {
                // With all 5 bulbs the countdown stays at 00:00 and adds nothing, even though the
                // 2 saved seconds have passed.
                Assert.Equal("00:00", Text(full, "Canvas/Balances/BulbTimer"));
                Assert.Equal(5, UserData.GetUserCoin());
                full.Do("click TitleSystem TestCoin", "click TitleSystem TestCoin", "click TitleSystem TestCoin", "click TitleSystem TestCoin");
                // Four taps take 5 down to 1, and that count is kept for the next run.
                left = UserData.GetUserCoin();
            }
            // 35 minutes away with 10:00 left: two bulbs credited, 5 minutes off the countdown.
            using (var away = Title(data, beforeFirstFrame: () => SaveBulbTimer(10, 0, 35)))
            {
                Assert.Equal(left + 2, UserData.GetUserCoin());
                // The credit leaves about five minutes, and the boot waits take some seconds off
                // that, so the reading may already be in 04.
                Assert.Matches("0[45]:[0-5][0-9]", Text(away, "Canvas/Balances/BulbTimer"));
                away.Do("click TitleSystem TestCoin", "click TitleSystem TestCoin", "click TitleSystem TestCoin");
            }
            // Away across the top of an hour (the clock saved in the last minute of the hour before):
            // only the minutes really away are credited.
            int minutesAway = DateTime.UtcNow.Minute + 1;
            // Before this run, the three taps have spent the bulbs back to zero (1 + 2 − 3), so
            // only the credit is counted. The saved clock is one minute past the top of the hour,
            // behind the current minute, and 14:59 is close to one bulb per fifteen minutes: at
            // minute 40, 41 minutes away gives 2, and the count is capped at 5.
            using (Title(data, beforeFirstFrame: () => SaveBulbTimer(14, 59, minutesAway)))
                Assert.Equal(Math.Min(5, minutesAway / 15), UserData.GetUserCoin());
        }

        // ---- ad timer ----
        [Fact]
        public void AdTimerRunsItsThreeMinuteCycleAndIsSavedAsJson()
        {
            string data;
            using (var play = Title())
            {
                data = play.DataPath;
                Assert.True(AdsTimeData.Instance.isAdsPlayEnabled);
                // TestAdsTime starts the ad cycle; 1.5 seconds later it reads 02:58 or 02:59, so
                // the cycle is three minutes long.
                play.Do("click TitleSystem TestAdsTime", "wait 1.5");
                Assert.Matches("02:5[89]", Text(play, "Canvas/Balances/AdsTimer"));
                Assert.False(AdsTimeData.Instance.isAdsPlayEnabled);
                play.Do("wait 60");
                // A minute later exactly one minute has gone, which shows the display tracks
                // elapsed time.
                Assert.Matches("01:5[89]", Text(play, "Canvas/Balances/AdsTimer"));
                var saved = JsonUtility.FromJson<AdsTimeData.U_AdsTimeData>(PlayerPrefs.GetString("SaveAdsTimeData"));
                // The ad timer is saved as JSON under SaveAdsTimeData, with savemaxCoin set to 1.
                Assert.Equal(1, saved.savemaxCoin);
            }
            using (var again = Title(data))
            {
                Assert.False(AdsTimeData.Instance.isAdsPlayEnabled);
                // The next boot goes on from the saved JSON rather than a new cycle: it still
                // reads 01:, and ads stay off.
                Assert.StartsWith("01:", Text(again, "Canvas/Balances/AdsTimer"));
                again.Do("wait 120");
                // Two more minutes run out the cycle; the timer rests at 00:00 and ads are allowed
                // again.
                Assert.Equal("00:00", Text(again, "Canvas/Balances/AdsTimer"));
                Assert.True(AdsTimeData.Instance.isAdsPlayEnabled);
            }
        }

        [Fact]
        public void AnAdTimerSaveThatIsNotJsonStartsANewRoundAndTheProfileStillLoads()
        {
            string data;
            using (var play = Title())
            {
                data = play.DataPath;
                UserData.SetInAppSkinBuy(1);
            }
            // Unparsable JSON under SaveAdsTimeData must not stop the rest of the profile loading,
            // so the in-app skin bought in the first run is still there.
            using (var again = Title(data, beforeFirstFrame: () => PlayerPrefs.SetString("SaveAdsTimeData", "{not json")))
            {
                Assert.True(UserData.GetInAppSkinBuy(1));
                // A fresh three-minute round, less the sixteen-second boot, reads 02:44 or so, and
                // ads are off while it runs.
                Assert.Matches("02:[45][0-9]", Text(again, "Canvas/Balances/AdsTimer"));
                Assert.False(AdsTimeData.Instance.isAdsPlayEnabled);
            }
        }

        // ---- settings ----
        [Fact]
        public void SettingsLanguageSoundCreditsQuitPromptAndController()
        {
            using var play = Title();
            string english = Text(play, "Canvas/QuitPanel/Text0");
            play.Do("click TitleSystem LanguageSelect 7");
            // Language 7 leaves the quit prompt's text just as it was at start.
            Assert.Equal(english, Text(play, "Canvas/QuitPanel/Text0"));
            play.Do("click TitleSystem LanguageSelect 1");
            // Language 1 puts Hangul syllables into the prompt, marks its own button as selected
            // and stores 1.
            Assert.Matches("[가-힣]", Text(play, "Canvas/QuitPanel/Text0"));
            Assert.True(play.Active("Canvas/SettingUI/LanguagePanel/Language1/Selected"));
            Assert.Equal(1, UserData.GetUserLanguage());

            var bgm = play.Get<AudioSource>("SoundManager/BgmSource");
            // SoundOnOff toggles the mute flag of the background music source: the first click
            // mutes it and the second unmutes it.
            play.Do("click TitleSystem SoundOnOff");
            Assert.True(bgm.mute);
            play.Do("click TitleSystem SoundOnOff");
            Assert.False(bgm.mute);

            play.Do("click TitleSystem CreditPannelOn");
            Assert.True(play.Active("Canvas/CreditPanel"));
            // Escape first closes an open panel; the short wait lets the close take effect.
            play.Do("key escape", "wait 0.1");
            Assert.False(play.Active("Canvas/CreditPanel"));

            // With no panel open, escape opens the quit prompt instead, and a second escape closes
            // it again.
            play.Do("key escape");
            Assert.True(play.Active("Canvas/QuitPanel"));
            play.Do("key escape");
            Assert.False(play.Active("Canvas/QuitPanel"));

            play.Do("click TitleSystem ControllerSettingSetActive true");
            // The controller panel opens with the button scheme chosen.
            Assert.True(play.Get<Toggle>("Canvas/ControllerSetting/ButtonToggle").isOn);
            play.Do("click TitleSystem ControllerChangeButton true", "click TitleSystem ControllerSettingSetActive false",
                "click TitleSystem ControllerSettingSetActive true");
            // Changing the scheme and reopening the panel shows the joystick toggle on, and 0 is
            // stored as the controller.
            Assert.True(play.Get<Toggle>("Canvas/ControllerSetting/JoyStickToggle").isOn);
            Assert.Equal(0, UserData.GetUserController());
        }

        // ---- chapters and stages ----
        [Fact]
        public void ChaptersBuyAndLockStagesStartAndEscapeGoesBack()
        {
            using var play = Title();
            play.Do("click TitleSystem AdsPanelStageStartButton");     // no chapter shown yet: the press throws, logged
            Assert.Contains("Exception: System.IndexOutOfRangeException", play.Output);
            play.Do("click TitleSystem ChapterSetActive true", "wait 1");
            // The loading panel is still up one second after chapters are asked for; the chapter
            // view is ready by three seconds.
            Assert.True(play.Active("Canvas/LoadingPanel"));
            play.Do("wait 2");
            Assert.True(play.Active("Canvas/ChapterPanel/Chapter1"));

            play.Do("swipe -300 0", "wait 1.5");
            // A swipe of −300 pixels moves on to chapter 2, which is shown locked over a
            // background at 0.2 alpha.
            Assert.True(play.Active("Canvas/ChapterPanel/Chapter2") && play.Active("Canvas/ChapterPanel/Lock2"));
            Assert.Equal(0.2f, play.Get<RawImage>("Canvas/ChapterPanel/ChapterBackground").color.a);
            play.Do("click TitleSystem LeftButton", "wait 1.5");       // back on chapter 1, chapter 2's lock goes
            Assert.True(play.Active("Canvas/ChapterPanel/Chapter1") && !play.Active("Canvas/ChapterPanel/Lock2"));
            play.Do("swipe -300 0", "wait 1.5", "click TitleSystem ChapterBuy 2");
            Assert.True(play.Active("Canvas/ErrorPanel/Error0"));
            // With no stars, buying chapter 2 opens error 0 with its message.
            Assert.Equal("Not enough stars.", Text(play, "Canvas/ErrorPanel/Error0/Text0"));
            // A swipe of 0,0 dismisses the error panel; chapter 3 cannot be bought before chapter
            // 2 and gets error 2.
            play.Do("swipe 0 0", "wait 0.2", "click TitleSystem ChapterBuy 3");
            Assert.True(play.Active("Canvas/ErrorPanel/Error2"));
            Assert.Equal("Purchase previous chapter first", Text(play, "Canvas/ErrorPanel/Error2/Text0"));
            play.Do("swipe 0 0", "wait 0.2");

            for (int i = 0; i < 9; i++) play.Do("click TitleSystem Coupon01_Button");
            Assert.Equal(0, UserData.GetUserStar());
            play.Do("click TitleSystem Coupon01_Button", "click TitleSystem Coupon01_Button");
            UserData.SetUserStar(100);
            // SetUserStar adds to the balance: nine coupon presses leave 0 stars, and two more
            // followed by +100 give 150, so those presses added 50.
            Assert.Equal(150, UserData.GetUserStar());
            play.Do("swipe 0 0", "wait 0.3", "click TitleSystem ChapterBuy 2", "wait 0.1");
            // Buying chapter 2 costs all 150 stars, and chapter 2 is recorded in the chapter buy
            // list.
            Assert.Equal((0, 2), (UserData.GetUserStar(), UserData.GetUserChapterBuyList()));
            Assert.True(play.Active("Canvas/ChapterPanel/Chapter2/StageButton") && !play.Active("Canvas/ChapterPanel/Lock2"));

            play.Do("click TitleSystem LeftButton", "wait 1.5");
            Assert.True(play.Active("Canvas/ChapterPanel/Chapter1"));
            play.Do("key escape", "wait 1");
            // Escape from the chapter view goes back to the title panel and hides the chapter
            // panel.
            Assert.True(play.Active("Canvas/TitlePanel") && !play.Active("Canvas/ChapterPanel"));
            play.Do("click TitleSystem ChapterSetActive true", "wait 3");

            // Five calls with −1 take the 5 starting bulbs down to zero, so the stage press below
            // fails.
            for (int i = 0; i < 5; i++) UserData.SetUserCoin(-1);
            play.Do("click Canvas/ChapterPanel/Chapter1/StageButton/Stage1 StageButtonOn 1");
            Assert.True(play.Active("Canvas/ErrorPanel/Error1"));
            Assert.Equal("No more bulbs.", Text(play, "Canvas/ErrorPanel/Error1/Text0"));
            play.Do("swipe 0 0", "wait 0.2");
            UserData.SetUserCoin(1);
            play.Do("click Canvas/ChapterPanel/Chapter1/StageButton/Stage3 StageButtonOn 3");    // locked: its number takes no touch
            Assert.Contains("Stage3 takes no touch", play.Output);
            // The locked stage leaves everything as it was: the bulb is not spent, no start stage
            // is set and no ad panel opens.
            Assert.Equal((1, 0, false), (UserData.GetUserCoin(), SettingValue.GetData.startStage, play.Active("Canvas/AdsPanel")));
            play.Do("click Canvas/ChapterPanel/Chapter1/StageButton/Stage1 StageButtonOn 1");
            // The ad panel may or may not come up, so it is passed only when it shows.
            if (play.Active("Canvas/AdsPanel")) play.Do("click TitleSystem AdsPanelStageStartButton");
            // Starting stage 1 spends the only bulb and records 1 as the start stage.
            Assert.Equal((0, 1), (UserData.GetUserCoin(), SettingValue.GetData.startStage));
            play.Do("wait 4");
            Assert.Null(play.Find("TitleSystem"));      // the title is gone: "Main" was loaded
        }

        // ---- store ----
        [Fact]
        public void StoreTurnsStarsIntoBulbsAndTheStoreAnswersUnpaid()
        {
            using var play = Title();
            UserData.SetUserStar(250);
            play.Do("click TitleSystem StorePanelSetActive true", "click TitleSystem BulbBuy 30", "click TitleSystem BulbBuy 70",
                "click TitleSystem BulbBuy 120");
            // Starting from 250 stars, the three packs cost 30, 70 and 120, leaving 30 stars and
            // taking bulbs from 5 to 14.
            Assert.Equal((30, 14), (UserData.GetUserStar(), UserData.GetUserCoin()));
            play.Do("click Canvas/StorePanel ClickDown_FiveCircle");
            // Pressing the button moves it 4 units down, and letting go puts it back at 0.
            Assert.Equal(-4f, play.Find("Canvas/StorePanel/FiveCircleButton").transform.localPosition.y);
            play.Do("click Canvas/StorePanel ClickUp_FiveCircle");
            Assert.Equal(0f, play.Find("Canvas/StorePanel/FiveCircleButton").transform.localPosition.y);
            play.Do("click TitleSystem BulbBuy 70");
            // With 30 stars, the 70-star pack changes nothing.
            Assert.Equal((30, 14), (UserData.GetUserStar(), UserData.GetUserCoin()));

            play.Do("click InAppStore RequestBuy star_300", "click TitleSystem StarBuy 2000");
            Assert.Contains("구매 취소", play.Output);
            // Without a payment the purchase is logged as cancelled and no balance changes.
            Assert.Equal((30, 14), (UserData.GetUserStar(), UserData.GetUserCoin()));

            play.Do("click InAppStore RestoreButton", "wait 1");
            // The restore spinner is still up after one second and gone after 2.1.
            Assert.True(play.Active("Canvas/StorePanel/RestoreLoading"));
            play.Do("wait 1.1");
            Assert.False(play.Active("Canvas/StorePanel/RestoreLoading"));
        }

        [Fact]
        public void APaidPurchaseIsRoutedByItemId()
        {
            using var play = Title();
            play.Do("click TitleSystem ChapterSetActive true", "wait 3");
            // The market purchase event is raised directly, as if the store had confirmed a paid
            // buy, and the item id decides what happens next.
            StoreEvents.OnMarketPurchase(InAppStoreAssets.STAR_300, "token", new Dictionary<string, string>());
            play.Do("wait 0.1");
            // The 300-star item adds 300 stars, shows the reward panel with +300 and leaves the
            // ads flag off.
            Assert.Equal((300, false), (UserData.GetUserStar(), UserData.GetUserIsAds()));
            Assert.True(play.Active("Canvas/GetStarPanel"));
            Assert.Equal("+300", Text(play, "Canvas/GetStarPanel/Panel/StarCount"));
            StoreEvents.OnMarketPurchase(InAppStoreAssets.ALLCHAPTER, "token", new Dictionary<string, string>());
            // The all-chapters item sets the buy list to 4, sets the in-app chapter flag and
            // unlocks an achievement.
            Assert.Equal((4, true), (UserData.GetUserChapterBuyList(), UserData.GetInAppChapterBuy()));
            Assert.Contains("Achievement unlocked: InApp_01", play.Output);
        }

        // ---- skin shop ----
        [Fact]
        public void SkinShopBrowsesBuysLevelsAndInAppSkins()
        {
            using var play = Title(online: true);
            UserData.SetUserStar(120);
            play.Do("click TitleSystem ChapterSetActive true", "wait 3", "click TitleSystem ShopUIPanelOn", "wait 0.1");
            Assert.True(play.Active("Canvas/ShopPanel") && !play.Active("Canvas/ChapterPanel"));
            // The shop shows the stars set just before and the 5 starting bulbs.
            Assert.Equal(("120", "5"), (Text(play, "Canvas/ShopPanel/UserStar"), Text(play, "Canvas/ShopPanel/UserCoin")));
            play.Do("click TitleSystem NextSkinRightButton", "wait 1", "click TitleSystem NextSkinRightButton", "wait 1");
            Assert.Equal("3 / 10", Text(play, "Canvas/ShopPanel/SkinCount"));
            // After two moves right, panel index 2 is centred at x 0 and shown as 3 of 10, while
            // panel 1 sits one width to the left at −1280.
            Assert.Equal((0f, -1280f), (play.Find("Canvas/ShopPanel/SkinLevel2").transform.localPosition.x,
                play.Find("Canvas/ShopPanel/SkinLevel1").transform.localPosition.x));
            play.Do("click TitleSystem NextSkinLeftButton", "wait 1");
            Assert.Equal("2 / 10", Text(play, "Canvas/ShopPanel/SkinCount"));

            play.Do("click TitleSystem BuySkin 3");
            Assert.True(play.Active("Canvas/ErrorPanel/Error3"));
            // Skins have to be bought in order, so skin 3 is refused with error 3 until skin 2 is
            // owned.
            Assert.Equal("Purchase previous skin first", Text(play, "Canvas/ErrorPanel/Error3/Text0"));
            play.Do("swipe 0 0", "wait 0.2", "click TitleSystem BuySkin 2");
            Assert.Equal(1, UserData.GetUserLevel());
            play.Do("click TitleSystem BuySkin 3");
            // Buying skin 2 raises the level to 1; the stars left are then too few for skin 3, so
            // error 0 shows and the level stays 1.
            Assert.True(play.Active("Canvas/ErrorPanel/Error0"));
            Assert.Equal(1, UserData.GetUserLevel());
            UserData.SetUserStar(100);
            play.Do("swipe 0 0", "wait 0.2", "click TitleSystem BuySkin 3");
            // With 100 more stars, skin 3 goes through: the level is 2, 20 stars are left and an
            // achievement unlocks.
            Assert.Equal((2, 20), (UserData.GetUserLevel(), UserData.GetUserStar()));
            Assert.Contains("Achievement unlocked: Ach_11", play.Output);

            play.Do("click TitleSystem InAppBuySkin 1", "click TitleSystem InAppSkinApply 1");   // no button before a paid purchase
            Assert.Equal((false, 0), (UserData.GetInAppSkinBuy(1), UserData.GetInAppSkinType()));
            StoreEvents.OnMarketPurchase(InAppStoreAssets.SKIN_01, "token", new Dictionary<string, string>());
            // The paid skin purchase brings up the apply button on panel 7.
            Assert.True(play.Active("Canvas/ShopPanel/SkinLevel7/ApplyButton") || play.Find("Canvas/ShopPanel/SkinLevel7/ApplyButton").activeSelf);
            play.Do("click TitleSystem InAppSkinApply 1");
            // Applying paid skin 1 sets the in-app skin type to 1 and selects level 7.
            Assert.Equal((1, 7), (UserData.GetInAppSkinType(), UserData.GetUserLevelSelected()));

            play.Do("click TitleSystem BackButton", "wait 0.1");
            // Back returns from the shop to the chapter view.
            Assert.True(play.Active("Canvas/ChapterPanel") && !play.Active("Canvas/ShopPanel"));
        }

        // ---- Google Play and cloud ----
        [Fact]
        public void CloudSaveAndLoadRoundTripAndSignInChecksAchievements()
        {
            using var play = Title();
            const string busy = "Canvas/CloudLoadingPanel/Box/Busy", result = "Canvas/CloudLoadingPanel/Box/Result";
            play.Do("click CloudManager CloudLoadButton", "wait 2.1");
            // A load before anything has been saved reports a failure after about two seconds.
            Assert.Equal("Load Failure..", Text(play, result));
            play.Do("click CloudManager CloudLodingOff", "click CloudManager CloudSaveButton");
            Assert.Equal(("Saving", "Save Complete!"), (Text(play, busy), Text(play, result)));
            play.Do("click CloudManager CloudLodingOff", "click TitleSystem TestCoin", "click TitleSystem TestCoin");
            // The save keeps the 5 starting bulbs; the two taps after it leave 3.
            Assert.Equal(3, UserData.GetUserCoin());
            play.Do("click CloudManager CloudLoadButton");
            // Loading the cloud save brings the count back to 5.
            Assert.Equal(5, UserData.GetUserCoin());
            Assert.Equal("Load Complete!", Text(play, result));

            play.Do("click CloudManager OnBoard");
            Assert.Contains("[Social] sign-in", play.Output);
            // Signing in logs the sign-in and unlocks this achievement exactly once.
            Assert.Equal(1, Count(play.Output, "Achievement unlocked: Ach_09"));
            play.Do("click CloudManager ReviewButton", "click CloudManager FaceBookButton");
            // Offline, the review and page buttons open no link.
            Assert.DoesNotContain("OpenURL", play.Output);
        }

        [Fact]
        public void ReviewAndFacebookOpenTheirPagesOnline()
        {
            using var play = Title(platform: "Android", online: true);
            play.Do("click CloudManager ReviewButton", "click CloudManager FaceBookButton");
            // On Android and online, both buttons open their store and page links, and the review
            // flag is stored.
            Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=com.zensatra.thelamp", play.Output);
            Assert.Contains("OpenURL fb://page/", play.Output);
            Assert.True(UserData.GetReviewCheak());
        }

        // ---- ads ----
        [Fact]
        public void InterstitialsAfterAStageEverySecondBannerCallAndThePelritixPopup()
        {
            using var play = Title(platform: "Android", online: true);
            UserData.SetTitleStartType(1);
            play.Do("click TitleSystem TitleStartType 1", "wait 3.5");
            // Starting the title with type 1 shows one interstitial on the way to the chapter
            // view.
            Assert.Equal(1, Count(play.Output, "[Ads] interstitial YOUR_ADMOB_INTERSTITIAL_UNIT_ID"));
            Assert.True(play.Active("Canvas/ChapterPanel"));

            var admob = play.Get<AdMobManager>("TitleSystem");
            admob.PlayFullBanner();
            admob.FullBannerSetting();
            for (int i = 0; i < 4; i++) admob.PlayFullBanner();
            // Of the five banner calls, with FullBannerSetting after the first, only two reach the
            // interstitial log.
            Assert.Equal(2, Count(play.Output, "[Ads] interstitial YOUR_INTERSTITIAL_AD_UNIT_ID"));

            var pelritix = play.Get<PelritixAds>("PelritixAdsManager");
            // The popup's chance is a percentage: at 0 the start call never shows it, at 100 it
            // always does.
            pelritix.adsStartProbability = 0;
            play.Do("click PelritixAdsManager PelritixAdsStart");
            Assert.False(play.Active("Canvas/PelritixAdsPopup"));
            pelritix.adsStartProbability = 100;
            play.Do("click PelritixAdsManager PelritixAdsStart");
            Assert.True(play.Active("Canvas/PelritixAdsPopup"));
            // The download button closes the popup and opens the other game's store page.
            play.Do("click PelritixAdsManager PelritixGameDownRoad");
            Assert.False(play.Active("Canvas/PelritixAdsPopup"));
            Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=com.example.othergame", play.Output);
        }
    }
}
