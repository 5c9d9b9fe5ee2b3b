/*
 * Runs whole game flows end to end. StartStage boots a Play session from the title into a stage.
 * Each test then drives it with scripted "wait", "click", "enter", "swipe" and "key" commands.
 * Asserts read the scene, Time.timeScale, the logged output and the saved values in UserData.
 * Several tests change saved settings through the beforeStart hook so they are in place before the
 * stage loads.
 */
using System;
using Example;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    /// <summary>The game flow and HUD, and the lamp, reached from a stage start on the title.</summary>
    public class MainTests
    {
        const string Chapter1 = "Canvas/ChapterPanel/Chapter1";

        /// <summary>
        /// Counts occurrences from the number of split pieces. For example, "x a x" split on "x"
        /// gives three pieces, so the count is 2.
        /// </summary>
        static int Count(string text, string part) => text.Split(part).Length - 1;

        /// <summary>Boots the title, opens the chapters and starts a stage (through the ads panel when it comes up).</summary>
        static Play StartStage(int stage, Action beforeStart = null, bool online = false)
        {
            var play = new Play(online: online);
            play.Do("wait 8", "key escape", "wait 8", "click TitleSystem ChpterPanelSetActive true", "wait 3");
            beforeStart?.Invoke();
            // Reset to 0 so that a value equal to the stage afterwards proves the stage button
            // started it directly. Any other value means the ads panel came up, and its start
            // button is clicked instead.
            SettingValue.GetData.startStage = 0;
            play.Do("click " + Chapter1 + " StageButtonOn " + stage);
            if (SettingValue.GetData.startStage != stage) play.Do("click " + Chapter1 + " AdsPanelStageStart");
            play.Do("wait 5");
            // Every test relies on the stage prefab instance existing before it returns.
            Assert.NotNull(play.Find("Stage" + stage + "(Clone)"));
            return play;
        }

        /// <summary>
        /// The light bar's x scale is the lamp's light as a fraction. Full light reads 1, and after
        /// addLight -40 it reads 0.6.
        /// </summary>
        static float Bar(Play play) => play.Find("Canvas/LightBar").transform.localScale.x;

        [Fact]
        public void StageStartPlaysInTheSavedLanguageAndDieRetryHomeAndGoalWork()
        {
            // The language is set before the stage starts, so the pause and retry popups load in
            // the saved language.
            using var play = StartStage(1, () => UserData.SetUserLanguage(1));
            Assert.Equal("일 시 정 지", play.Get<Text>("Canvas/PausePanel/Text0").text);
            Assert.Equal("전구를 하나 잃게 됩니다.\n계속하시겠습니까?", play.Get<Text>("Canvas/RetryPopUp/Text0").text);
            Assert.Equal(1f, Bar(play));
            int bulbs = UserData.GetUserCoin();

            // The lamp dies twice, but the die popup must be shown only once, and control of the
            // lamp stays off.
            play.Do("click GameManager lampDie", "wait 2", "click GameManager lampDie", "wait 2");
            Assert.Equal(1, Count(play.Output, "[screen] DiePopUp shown"));
            Assert.False(play.Get<LampInfo>("Lamp").control);

            // A retry costs one bulb, closes the popup, returns control and keeps the same stage
            // loaded.
            play.Do("click GameManager Retry", "wait 1");
            Assert.Equal(bulbs - 1, UserData.GetUserCoin());
            Assert.False(play.Active("Canvas/DiePopUp"));
            Assert.True(play.Get<LampInfo>("Lamp").control);
            Assert.NotNull(play.Find("Stage1(Clone)"));

            // The light is lowered by 10 before reaching the goal, yet the clear still scores 3.
            // The chapter view then shows three stars and makes stage 2's button clickable.
            play.Do("click Lamp addLight -10", "enter Stage1(Clone)/Goal Lamp", "wait 5", "wait 3");
            Assert.True(play.Active(Chapter1));
            Assert.Equal(3, UserData.GetStageClearScore(1));
            Assert.True(play.Active(Chapter1 + "/StageButton/Stage1/Star3"));
            Assert.True(play.Find(Chapter1 + "/StageButton/Stage2/Number").GetComponent<Image>().raycastTarget);
        }

        [Fact]
        public void MoveJumpLightLossIceAndTheLightArrowDriveTheLamp()
        {
            using var play = StartStage(1, () => UserData.SetUserLevelSelected(2));
            var lamp = play.Find("Lamp");
            var body = lamp.GetComponent<Rigidbody>();
            Assert.True(lamp.CompareTag("Player") && lamp.GetComponent<LampMoveManager>() && play.Find("Brighten"));

            play.Do("click UIController RightMoveButtonOn", "wait 0.2");
            // Velocity is sampled after release and again later. The equal value shows that
            // releasing the move button does not stop the lamp.
            float right = body.velocity.x;
            play.Do("click UIController RightMoveButtonOff", "wait 0.2");
            Assert.Null(play.Find("LightBoom2"));     // the finger leaving a move button is no tap
            Assert.True(right > 0f);
            Assert.Equal(right, body.velocity.x);
            play.Do("click Canvas/RightTo/JumpButton LampJump");
            Assert.True(body.velocity.y > 0f);

            play.Do("click Lamp addLight -40", "wait 0.1");
            Assert.Equal(0.6f, Bar(play), 3);

            body.velocity = Vector3.zero;
            // While an ice object exists, pressing left leaves x velocity at 0 for the first
            // second. After that the lamp moves left and the ice object is gone.
            Engine.Build(() => Kit.Obj("Ice").Add<IceObject>());
            play.Do("click UIController LeftMoveButtonOn", "wait 1");
            Assert.Equal(0f, body.velocity.x);
            play.Do("wait 1");
            Assert.True(body.velocity.x < 0f);
            Assert.Null(play.Find("Ice"));
            play.Do("swipe 0 0", "click UIController LeftMoveButtonOff");
            Assert.Null(play.Find("LightBoom2"));     // nor is a tap while one is held

            // a tap fires the chosen skin's light arrow from the lamp toward it; it lights the door it hits and bursts
            GameObject eff = null;
            Engine.Build(() =>
            {
                // The door refers to its own object, and its only on-effect starts inactive so
                // that activation by the arrow can be seen.
                var door = Kit.Obj("Door").Add<DoorObject>();
                door.Door = door.gameObject;
                door.OnEff = new[] { eff = Kit.Obj("Eff", door.gameObject, false) };
            });
            Vector3 from = lamp.transform.position;
            // A tap to the right of the lamp at the same height must spawn the arrow right of the
            // start point and level with it within one decimal.
            play.Do("swipe 400 -224", "wait 0.2");    // right of the lamp, at its height
            GameObject arrow = play.Find("LightBoom2");
            Assert.True(arrow.CompareTag("LightBoom") && arrow.transform.position.x > from.x + 0.5f);
            Assert.Equal(from.y, arrow.transform.position.y, 1);
            // When the arrow hits the door, the door's effect turns on, the arrow is destroyed and
            // a hit effect is spawned.
            play.Do("enter LightBoom2 Door");
            Assert.True(eff.activeSelf);
            Assert.False(arrow);
            Assert.NotNull(play.Find("ObjectHit2(Clone)"));
            Assert.DoesNotContain("Exception", play.Output);
        }

        [Fact]
        public void AStageStoryShowsItsCaptionsWhileTheSavedJoystickAndJumpAreHidden()
        {
            using var play = StartStage(1, () => UserData.SetUserController(0));
            int offs = 0;
            // Counts how often the story-end event is raised. Two caption lines must raise it only
            // once.
            StoryTeller.OffStory += () => offs++;
            Engine.Build(() =>
            {
                var point = Kit.Obj("StoryPoint", play.Find("Stage1(Clone)"));
                point.Add<BoxCollider>();
                // Each line is a caption followed by three numbers. A slash inside the caption is
                // logged as " / ".
                point.Add<ConnectStory>().StoryText = new TextAsset("The lamp wakes/in the dark,1,0,0\nIt rolls on,1,0,0");
            });
            play.Do("wait 0.1", "enter Stage1(Clone)/StoryPoint Lamp", "wait 0.5");
            // While the story plays, the jump frame and joystick pad are disabled. Afterwards the
            // jump frame is enabled again.
            Assert.False(play.Get<UISprite>("Canvas/RightTo/JumpButton/Frame1").enabled);
            Assert.False(play.Get<UISprite>("Canvas/RightTo/Holder/JoyStick/Pade").enabled);
            play.Do("wait 3");
            Assert.Contains("[caption] The lamp wakes / in the dark", play.Output);
            Assert.Contains("[caption] It rolls on", play.Output);
            Assert.Equal(1, offs);
            Assert.True(play.Get<UISprite>("Canvas/RightTo/JumpButton/Frame1").enabled);
            Assert.DoesNotContain("Exception", play.Output);
        }

        [Fact]
        public void PauseHoldsTimeUnlessABossHoldsItOff()
        {
            using var play = StartStage(1);
            play.Do("click Canvas/PauseButton PauseOn");
            Assert.True(play.Active("Canvas/PausePanel"));
            Assert.Equal(0f, Time.timeScale);
            play.Do("click Canvas/PauseButton PauseOff");
            Assert.False(play.Active("Canvas/PausePanel"));
            Assert.Equal(1f, Time.timeScale);

            // With the boss delay flag set, PauseOn must leave the panel closed and time running.
            play.Get<RestartButtonScript>("Canvas/PauseButton").isPauseDelay.isPause = true;
            play.Do("click Canvas/PauseButton PauseOn");
            Assert.False(play.Active("Canvas/PausePanel"));
            Assert.Equal(1f, Time.timeScale);
        }

        [Fact]
        public void WithoutBulbsRetryOpensTheNoBulbPopUpAVideoRestartsFreeAndHomeShowsTheChapters()
        {
            // Runs online so the rewarded-ad path can be used.
            using var play = StartStage(2, () => UserData.SetLastClearStage(2, 1), online: true);
            // Empties the bulb count; the test expects it to read 0 from then on.
            UserData.SetUserCoin(-UserData.GetUserCoin());
            // The retry button is moved first, so the later check proves the press-and-release
            // returns it to this spot.
            play.Find("Canvas/NoBulbPopUp/RetryButton").transform.localPosition = new Vector3(0, -100, 0);
            play.Do("click GameManager lampDie", "wait 2", "click GameManager Retry", "wait 1");
            Assert.True(play.Active("Canvas/NoBulbPopUp"));
            // With no bulbs, retrying still keeps stage 2 loaded and spends nothing.
            play.Do("click Canvas/NoBulbPopUp ClickDown_Retry", "click Canvas/NoBulbPopUp ClickUp_Retry");    // the button springs back to its place
            Assert.Equal(new Vector3(0, -100, 0), play.Find("Canvas/NoBulbPopUp/RetryButton").transform.localPosition);
            Assert.Equal(0, UserData.GetUserCoin());
            Assert.NotNull(play.Find("Stage2(Clone)"));

            // A rewarded ad closes the popup and restores control without taking a bulb.
            play.Do("click GameManager ShowRewardedAd", "wait 1");
            Assert.False(play.Active("Canvas/NoBulbPopUp"));
            Assert.Equal(0, UserData.GetUserCoin());
            Assert.True(play.Get<LampInfo>("Lamp").control);

            // Going home shows the chapters and records no clear score for stage 2.
            play.Do("click GameManager Home", "wait 5");
            Assert.True(play.Active(Chapter1));
            Assert.Equal(0, UserData.GetStageClearScore(2));
        }
    }
}
