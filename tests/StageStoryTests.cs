/*
 * Drives two stage scenes frame by frame: a story trigger that plays captions read from a text
 * asset, and the stage 1 jump tutorial. Each test builds its objects inside Engine.Build, moves
 * time forward with Run and fires trigger entries with Enter. It then checks panel and button
 * state, the static OffStory event and the captured output, which must never contain an exception.
 */
using System;
using System.Globalization;
using System.Linq;
using Example;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Tests.StageKit;

namespace Tests
{
    /// <summary>Story captions and the stage 1 tutorial.</summary>
    public class StageStoryTests
    {
        [Fact]
        public void StoryCaptionsPlayInOrderSkipMovesOnAndClosingRaisesOffStory()
        {
            using var play = Empty();
            GameObject lamp = null, point = null, panel = null, box = null;
            Engine.Build(() =>
            {
                lamp = Lamp();
                box = Obj("Box", tag: "GROUND");
                GameObject canvas = Kit.Ui("StoryTellerCanvas", null);
                var teller = Kit.Ui("StoryTeller", canvas).Add<StoryTeller>();
                panel = Kit.Ui("Panel", canvas);
                panel.Add<Animator>();
                Host.WatchText(Kit.Label("Text", panel));
                teller.storyTellerPanel = panel;
                teller.SkipObject = Kit.Ui("Skip", panel);
                teller.ImageList = new GameObject[0];
                teller.ImageList1 = new GameObject[2];
                point = Obj("StoryPoint");
                point.Add<BoxCollider>();
                // Each asset line holds a caption, its time on screen and two more numbers; the
                // first line writes its time as 2.0, so the culture switch further down decides
                // whether that decimal point still parses.
                point.Add<ConnectStory>().StoryText = new TextAsset("First/line,2.0,0,0\nSecond,2,1,0\nThird,2,2,0\nFourth,2,0,0");
            });
            int offs = 0;
            StoryTeller.OffStory += () => offs++;
            Run(0.1f);
            // An object tagged GROUND entering the story point must not open the teller; one
            // second later it is still closed, and only the lamp's entry below starts the story.
            Enter(box, point);
            Run(1);
            Assert.False(StoryTeller.Instanace.IsOpenedStoryTeller());
            CultureInfo culture = CultureInfo.CurrentCulture;
            CultureInfo.CurrentCulture = new CultureInfo("de-DE");     // a device whose decimal mark is a comma reads the same times
            Enter(lamp, point);
            // The culture is put back right after the lamp's entry, so only the start of the story
            // runs under the comma culture.
            CultureInfo.CurrentCulture = culture;
            Run(3);                                   // "Second" is on
            StoryTeller.Instanace.Skip();             // on to "Third"
            StoryTeller.Instanace.Skip();             // too soon after the last skip: ignored
            // Third and Fourth still have to play, so the teller stays open four seconds later;
            // two more seconds close it, hide the panel and raise OffStory exactly once.
            Run(4);
            Assert.True(StoryTeller.Instanace.IsOpenedStoryTeller());
            Run(2);
            Assert.False(panel.activeSelf);
            Assert.Equal(1, offs);
            string[] shown = play.Output.Split('\n').Where(l => l.StartsWith("[caption]")).Select(l => l.Trim()).ToArray();
            // All four captions show once and in order: the ignored second skip did not jump past
            // Fourth, and the slash in the first line comes out with a space on each side.
            Assert.Equal(new[] { "[caption] First / line", "[caption] Second", "[caption] Third", "[caption] Fourth" }, shown);
            Assert.DoesNotContain("Exception", play.Output);
        }

        [Fact]
        public void TheJumpTutorialWaitsUntilTheLampHasMovedThenEnablesJumping()
        {
            using var play = Empty();
            GameObject lamp = null, jumpT = null, box = null, label = null;
            Stage1StartAction action = null;
            Engine.Build(() =>
            {
                lamp = Lamp();
                box = Obj("Box", tag: "GROUND");
                label = Obj("JumpLable", Obj("Tutorial"), active: false);
                label.Add<UILabel>();
                action = Obj("StartAction").Add<Stage1StartAction>();
                Obj("JumpButton");
                Obj("BrightenOnButton");
                jumpT = Obj("JumpTutorial");
                jumpT.Add<Stage1JumpT>().Action = action;
            });
            Run(0.1f);
            // Start-up hides both the jump button and the brighten button before any trigger is
            // touched.
            Assert.False(action.jumpButton.activeSelf || action.brightenButton.activeSelf);
            Rigidbody body = lamp.GetComponent<Rigidbody>();
            // A jump press before the tutorial has finished leaves the vertical speed at zero.
            lamp.GetComponent<LampMoveManager>().OnJumpButton();
            Assert.Equal(0, body.velocity.y);
            Enter(lamp, jumpT);                       // the lamp has not moved yet
            Run(4);
            Assert.False(action.jumpButton.activeSelf);
            // A sideways speed on the body is what counts as the lamp having moved; the short run
            // lets a frame see it.
            body.velocity = new Vector3(1, 0, 0);
            Run(0.1f);
            // The GROUND box entering the trigger does not finish the tutorial, even after the
            // lamp has moved.
            Enter(box, jumpT);
            Run(4);
            Assert.False(action.jumpButton.activeSelf);
            Enter(lamp, jumpT);
            // Once the lamp has moved, its own entry followed by 3.3 seconds shows the jump button
            // and the hidden JumpLable under Tutorial.
            Run(3.3f);
            Assert.True(action.jumpButton.activeSelf && label.activeSelf);
            lamp.GetComponent<LampMoveManager>().OnJumpButton();
            // The same jump press that did nothing before now gives the body an upward speed.
            Assert.True(body.velocity.y > 0);
            Assert.DoesNotContain("Exception", play.Output);
        }
    }
}
