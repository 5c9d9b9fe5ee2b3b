/*
 * Builds the scene "Main" by making objects with the Kit helpers and setting them straight into
 * the fields of the game's behaviours. Build adds the camera, calls Skins, then makes the
 * GameManager object, the Canvas with its popups, the controls and the story canvas, and last the
 * UIController. The UIController's fields point at objects made earlier, so the steps must keep
 * this order. Each panel's labels are stored on the one InGameLanguageMgr, one array per panel. At
 * the end the popups go to Host.Watch, so each later show or hide prints a line.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using static Example.Kit;

namespace Example
{
    /// <summary>
    /// The scene "Main", reached from a stage start: the in-game objects the scripts find by name or
    /// hold in fields, the skins the lamp is built from, and the 23 stage placeholders GameManager
    /// starts from. Art, sounds and the stages' contents are blank placeholders.
    /// </summary>
    public static class MainScene
    {
        public static void Build()
        {
            // MainCamera tags this object "MainCamera"; the listener and the camera behaviours are
            // added to that same object.
            var camera = MainCamera();
            camera.Add<AudioListener>();
            camera.Add<CameraController>();
            camera.Add<FixScaling>();

            // Skins makes its own root objects and returns nothing, so nothing later in Build
            // holds a reference to them.
            Skins();

            // ---- GameManager: the stage, die/retry/no-bulb popups, brighten, texts, ads ----
            var gm = Obj("GameManager");
            var game = gm.Add<GameManager>();
            // Range(1, 23) yields 1 to 23, so stagePrefabs[0] is "Stage1" and stagePrefabs[22] is
            // "Stage23": the index is the stage number minus one.
            game.stagePrefabs = Enumerable.Range(1, 23).Select(StagePrefab).ToArray();
            gm.Add<BrightenMgr>();
            gm.Add<TextOpenCheck>();
            gm.Add<Utility>();
            gm.Add<FPSDisplay>();
            var language = gm.Add<InGameLanguageMgr>();
            var ads = gm.Add<InGameAdsMgr>();
            // An empty root object; nothing here keeps a reference to it.
            Obj("ETC");

            // A null parent makes Canvas a root, so Host.Find paths begin with it, such as
            // "Canvas/PausePanel/RetryButton".
            var canvas = Ui("Canvas", null);
            var lightBar = Ui("LightBar", canvas);
            // BossHp starts inactive, so its Bar child is not active in the hierarchy either until
            // BossHp is turned on.
            var bossHp = Ui("BossHp", canvas, false);
            var bossBar = Ui("Bar", bossHp);

            var pauseButton = Ui("PauseButton", canvas);
            var pause = pauseButton.Add<RestartButtonScript>();
            var pausePanel = Ui("PausePanel", canvas, false);
            pause.pausePanel = pausePanel;
            var pauseMgr = pausePanel.Add<PausePanel_Mgr>();
            // Labels makes Text0 to Text6 under the pause panel, and the array index matches the
            // name suffix.
            language.pause_PauseUI = Labels(pausePanel, "Text", 7);
            (pauseMgr.UnPush_RetryButton, pauseMgr.Push_RetryButton) = Pushed(pausePanel, "Retry");
            (pauseMgr.UnPush_BackButton, pauseMgr.Push_BackButton) = Pushed(pausePanel, "Back");
            (pauseMgr.UnPush_HomeButton, pauseMgr.Push_HomeButton) = Pushed(pausePanel, "Home");

            // The chained assignment stores the same popup in GameManager's field and in the
            // local, which the manager and labels below use.
            var retryPopUp = game.retryPopUp = Ui("RetryPopUp", canvas, false);
            var retryMgr = retryPopUp.Add<RetryPopUp_Mgr>();
            language.retry_RetryPopUp = Labels(retryPopUp, "Text", 3);
            (retryMgr.UnPush_OkButton, retryMgr.Push_OkButton) = Pushed(retryPopUp, "Ok");
            (retryMgr.UnPush_CancleButton, retryMgr.Push_CancleButton) = Pushed(retryPopUp, "Cancle");

            var diePopUp = game.diePopUp = Ui("DiePopUp", canvas, false);
            var dieMgr = diePopUp.Add<DiePopUp_Mgr>();
            language.die_PopUp = Labels(diePopUp, "Text", 3);
            (dieMgr.UnPush_RetryButton, dieMgr.Push_RetryButton) = Pushed(diePopUp, "Retry");
            (dieMgr.UnPush_HomeButton, dieMgr.Push_HomeButton) = Pushed(diePopUp, "Home");

            // One NoBulbPopUp object is held by both GameManager and InGameAdsMgr, so both fields
            // refer to the same panel.
            var noBulb = game.noBulbPopUp = ads._NoBulbPopUp = Ui("NoBulbPopUp", canvas, false);
            var noBulbMgr = noBulb.Add<NoBulbPopUp_Mgr>();
            language.noBulb_PopUp = Labels(noBulb, "Text", 2);
            (noBulbMgr.UnPush_Retry, noBulbMgr.Push_Retry) = Pushed(noBulb, "Retry");
            (noBulbMgr.UnPush_Purchase, noBulbMgr.Push_Purchase) = Pushed(noBulb, "Purchase");
            (noBulbMgr.UnPush_Home, noBulbMgr.Push_Home) = Pushed(noBulb, "Home");

            // ClearUI gets a label but no manager behaviour of its own.
            var clear = game.clearUI = Ui("ClearUI", canvas, false);
            language.clear_UI = Labels(clear, "Text", 1);
            var adsError = ads.adsErrorPanel = Ui("AdsErrorPanel", canvas, false);
            language.adsError_UI = Labels(adsError, "Text", 3);
            // LastBossClear (inactive) and PuzzleName (active) are reached only through their
            // labels' parent.
            language.lastBossClear = Labels(Ui("LastBossClear", canvas, false), "Text", 2);
            language.puzzleName = Labels(Ui("PuzzleName", canvas), "Text", 1);
            // Links the ads manager back to the GameManager on the same object.
            ads.GameMgr = game;

            // ---- controls: joystick or move buttons (saved choice), jump, brighten ----
            var rightTo = Ui("RightTo", canvas);
            // The joystick ends up at "Canvas/RightTo/Holder/JoyStick", as a sibling of
            // JumpButton.
            var joyStick = JoyStick(rightTo);
            var jump = Ui("JumpButton", rightTo);
            var findJump = jump.Add<FindJump>();
            findJump.UIAnimate = jump.Add<UIAnimation>();
            // Uis makes Frame0 to Frame2, all active; only Frame1 gets a UISprite.
            findJump.UIAnimate.frames = Uis(jump, "Frame", 3);
            findJump.UIAnimate.frames[1].Add<UISprite>();

            // A second root canvas, so its children are found as "StoryTellerCanvas/…" and not
            // under "Canvas".
            var storyCanvas = Ui("StoryTellerCanvas", null);
            var storyTeller = Ui("StoryTeller", storyCanvas);
            var teller = storyTeller.Add<StoryTeller>();
            // The story panel starts inactive. Its Text is watched, and Host.Frame prints a
            // changed caption only while the text is active and not empty.
            teller.storyTellerPanel = Ui("StoryPanel", storyTeller, false);
            teller.storyTellerPanel.Add<Animator>();
            Host.WatchText(Label("Text", teller.storyTellerPanel));
            teller.SkipObject = Ui("SkipButton", teller.storyTellerPanel);
            teller.ImageList = new GameObject[0];
            // ImageList1 holds two null slots, while ImageList is empty.
            teller.ImageList1 = new GameObject[2];
            Ui("_InGamePadeInOut", storyCanvas, false);
            var brightenButton = Ui("BrightenOnButton", storyCanvas);
            Ui("On", brightenButton);
            Ui("Off", brightenButton);
            Ui("BrightenTu", brightenButton, false);
            var newController = Ui("NewController", storyCanvas);
            Ui("RightButton", newController);
            Ui("LeftButton", newController);
            Ui("Ending", storyCanvas, false);
            language.inGame_Tutorial = Labels(Ui("InGameTutorial", storyCanvas), "Text", 3);
            // NText0 to NText2 carry UILabel, not uGUI Text, so Host.Show reads them through the
            // UILabel branch of TextOf.
            language.N_inGame_Tutorial = Enumerable.Range(0, 3).Select(i => Ui("NText" + i, newController).Add<UILabel>()).ToArray();
            var tutorial = Obj("Tutorial");
            Obj("JumpLable", tutorial, false).Add<UILabel>();
            Obj("Point_01", tutorial, false);

            // Built last because its fields and the TestButtonMove fields refer to LightBar,
            // BossHp, PausePanel, NewController and the joystick made above.
            var ui = Obj("UIController");
            var controller = ui.Add<UIController>();
            controller.lightBar = lightBar.transform;
            controller.bossHpUI = bossHp;
            controller.bossHpBar = bossBar.transform;
            var buttons = ui.Add<TestButtonMove>();
            buttons.Controller = controller;
            // Both toggles are children of PausePanel, so they are shown only while the pause
            // panel is.
            buttons.joyStickToggle = Ui("JoyStickToggle", pausePanel).Add<Toggle>();
            buttons.ButtonToggle = Ui("ButtonToggle", pausePanel).Add<Toggle>();
            // Index 0 is the move-button controller and index 1 the joystick.
            buttons.controlObject = new[] { newController, joyStick };
            buttons._storyTeller = teller;

            // All six panels start inactive, and Watch records that state, so the first time each
            // one opens prints "shown".
            foreach (var panel in new[] { pausePanel, retryPopUp, diePopUp, noBulb, clear, adsError })
                Host.Watch(panel);
        }

        /// <summary>The skins (LampCharChage) and the parts LampChageAddCom copies onto the chosen one; GameManager builds the lamp from them.</summary>
        public static void Skins()
        {
            // A root object that holds both the skin list and the parts copied onto the chosen
            // skin.
            var skins = Obj("LampCharChage");
            var charChange = skins.Add<LampCharChage>();
            // Skin(0) to Skin(9) give ten entries; Char[i] uses the prefabs with suffix i, such as
            // "Lamp3" and "LightBoom3" for i = 3.
            charChange.Char = Enumerable.Range(0, 10).Select(Skin).ToArray();
            var addCom = skins.Add<LampChageAddCom>();
            // The lamp parts sit directly on the LampData prefab: a solid sphere of radius 0.5, a
            // body with gravity, an animator and the lamp behaviours.
            addCom.LampData = Engine.Prefab("LampData");
            addCom.LampData.Add<SphereCollider>().radius = 0.5f;
            addCom.LampData.Add<Rigidbody>();
            addCom.LampData.Add<Animator>();
            addCom.LampData.Add<LampInfo>();
            addCom.LampData.Add<TestController>();
            addCom.LampData.Add<LampMoveManager>();
            addCom.LampData.Add<LampHpCreate>();
            addCom.LampData.Add<CreateBoneLamp>();
            // BriData has no collider itself; its "Effect" child holds a trigger sphere on a
            // kinematic body.
            addCom.BriData = Engine.Prefab("BriData");
            var briPart = Obj("Effect", addCom.BriData);
            briPart.Add<SphereCollider>().isTrigger = true;
            briPart.Add<Rigidbody>().isKinematic = true;
            // The lamp-life part is a trigger with gravity off, while the light-boom part below is
            // a solid sphere with gravity off.
            addCom.LampHpData = Engine.Prefab("LampHpData");
            addCom.LampHpData.Add<SphereCollider>().isTrigger = true;
            addCom.LampHpData.Add<Rigidbody>().useGravity = false;
            addCom.LampHpData.Add<LampHpMove>();
            addCom.LightBoomData = Engine.Prefab("LightBoomData");
            addCom.LightBoomData.Add<Rigidbody>().useGravity = false;
            addCom.LightBoomData.Add<SphereCollider>();
            addCom.LightBoomData.Add<LightMoveBoom>();
            // The hit and jump-effect parts carry only DestroyCheckObject.
            addCom.ObjectHitData = Engine.Prefab("ObjectHitData");
            addCom.ObjectHitData.Add<DestroyCheckObject>();
            addCom.JumpEffData = Engine.Prefab("JumpEffData");
            addCom.JumpEffData.Add<DestroyCheckObject>();
        }

        /// <summary>One skin: lamp, brighten, jump effect, lamp life, light arrow, hit effect (LampChage order).</summary>
        static LampChage Skin(int i)
        {
            // Each skin gets its own Lamp{i} prefab, tagged "Player", with a Model child.
            var lamp = Engine.Prefab("Lamp" + i);
            lamp.tag = "Player";
            lamp.Add<MeshRenderer>();
            Obj("Model", lamp);
            // This name carries no index, so all ten skins ask for a prefab named "Brighten", each
            // with an inactive Light child.
            var bri = Engine.Prefab("Brighten");
            Obj("Light", bri, false).tag = "BrightenObject";
            // In this order Object[0] is the lamp and Object[4] the LightBoom{i} arrow.
            return new LampChage
            {
                Object = new[] { lamp, bri, Engine.Prefab("JumpEff" + i), Engine.Prefab("LampHp" + i),
                    LightArrow(i), Engine.Prefab("ObjectHit" + i) },
            };
        }

        /// <summary>The joystick one level under "RightTo" (the boss managers walk RightTo's first child to it): pad and back.</summary>
        public static GameObject JoyStick(GameObject rightTo)
        {
            // The inner call makes Holder first, so JoyStick is Holder's only child.
            var joyStick = Ui("JoyStick", Ui("Holder", rightTo));
            Ui("Pade", joyStick).Add<UISprite>();
            Ui("Back", joyStick).Add<UISprite>();
            return joyStick;
        }

        /// <summary>A skin's light arrow: its tag and the particle emitter the doors and black holes shrink.</summary>
        static GameObject LightArrow(int i)
        {
            // Each skin's arrow is its own LightBoom{i} prefab, and all of them share the tag
            // "LightBoom".
            var arrow = Engine.Prefab("LightBoom" + i);
            arrow.tag = "LightBoom";
            arrow.Add<EllipsoidParticleEmitter>();
            return arrow;
        }

        /// <summary>A stage placeholder: blank but for its goal.</summary>
        static GameObject StagePrefab(int n)
        {
            // For n = 5 this gives "Stage5" with a single child at "Stage5/Goal".
            var stage = Engine.Prefab("Stage" + n);
            Obj("Goal", stage).Add<GoalScript>();
            return stage;
        }

        /// <summary>A button as the popups hold it: the face and where it sits when pushed.</summary>
        internal static (GameObject, GameObject) Pushed(GameObject parent, string name)
        {
            // Both halves are siblings under the parent. For "Retry" this gives an active
            // RetryButton and an inactive RetryPushed placed 4 units lower; OldScenes.PushButton
            // nests both halves under a holder instead.
            var button = Ui(name + "Button", parent);
            var pushed = Ui(name + "Pushed", parent, false);
            pushed.transform.localPosition = new Vector3(0f, -4f, 0f);
            return (button, pushed);
        }
    }
}
