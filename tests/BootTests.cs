/*
 * Boots the title program in a Play host on a fresh data folder and checks the first run: the
 * first-run log line appears exactly once, the new profile has 5 coins, GetLastClearStage(0) gives
 * 1, and the logo, four captions, loading and title screens appear in that order in the output. A
 * second Play on the same folder must print the load message instead of the first-run line. A
 * separate run presses Escape during the opening and expects loading and the title without the
 * last caption.
 */
using System;
using System.Linq;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    /// <summary>The title program boots.</summary>
    public class BootTests
    {
        /// <summary>
        /// Counts occurrences by splitting: "x a x" split on "x" gives three pieces, so two.
        /// </summary>
        static int Count(string text, string part) => text.Split(part).Length - 1;

        [Fact]
        public void FirstRunShowsLogoCaptionsLoadingThenTitleAndSecondRunLoadsTheProfile()
        {
            string data;
            using (var play = new Play())
            {
                data = play.DataPath;
                play.Do("wait 100");
                string o = play.Output;
                Assert.Equal(1, Count(o, "초기데이터성공"));
                Assert.Equal(5, UserData.GetUserCoin());
                Assert.Equal(1, UserData.GetLastClearStage(0));
                string[] order = { "[screen] PlayGroundLogo shown", "[caption] Long ago", "[caption] Then one night",
                    "[caption] Darkness crept", "[caption] It rolled out", "[screen] Loding shown", "[screen] TitlePanel shown" };
                int[] at = order.Select(s => o.IndexOf(s, StringComparison.Ordinal)).ToArray();
                Assert.All(at, i => Assert.True(i >= 0));
                // The positions equal their sorted copy only when each text comes after the one
                // before it.
                Assert.Equal(at.OrderBy(i => i), at);
                Assert.True(play.Active("Canvas/TitlePanel") && play.Active("Canvas/SettingUI"));
                Assert.Equal(0f, play.Get<Image>("OpeningSystem/OpeningUI/StoryImage3").color.a);   // the last image fades out with the captions
            }
            using (var again = new Play(dataPath: data))
            {
                again.Do("wait 10");
                Assert.DoesNotContain("초기데이터성공", again.Output);
                Assert.Contains("로드 완료", again.Output);
                Assert.Equal(5, UserData.GetUserCoin());
            }
        }

        [Fact]
        public void EscapeDuringTheOpeningSkipsToLoadingAndTheTitle()
        {
            using var play = new Play();
            play.Do("wait 8", "key escape", "wait 8");
            Assert.DoesNotContain("[caption] It rolled out", play.Output);
            Assert.Contains("[screen] Loding shown", play.Output);
            Assert.True(play.Active("Canvas/TitlePanel"));
            Assert.False(play.Active("OpeningSystem"));
        }
    }
}
