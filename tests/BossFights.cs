/*
 * Builds each boss stage by hand as a prefab and plays its fight in a Play host. Fight makes the
 * shared core (skins, sound, a UIController with the boss bar, camera, ground and a GameManager
 * whose stage slot holds the prefab) and records the clone's name in the static stageName, which
 * Find, Child, Shoot and NextSmallLight use, so each test calls Fight first. Tests then drive the
 * fight with contacts and by running frames through Host.Frames or Until, checking boss HP, the
 * bar, lamp control, spawned objects and the goal, and most end with NoFault.
 */
using System;
using System.Linq;
using Example;
using UnityEngine;
using Xunit;

namespace Tests;

/// <summary>
/// Each boss fight built the way its stage prefab holds it, instanced by GameManager
/// beside the in-game core (the skins it builds the lamp from, UIController's boss bar, camera,
/// sound), played by contacts and time.
/// </summary>
public class BossFights
{
    // ---- the arena ------------------------------------------------------------------------

    /// <summary>The in-game core, and the stage prefab built by <paramref name="stage"/>, which GameManager instances.</summary>
    static Play Fight(Action<GameObject> stage, Action<GameObject> controls = null, int number = 1)
    {
        var play = new Play("BossArena");
        // The stage number goes both into startStage and into the slot filled below: number 6 puts
        // the prefab in stagePrefabs[5] of a six-slot array, leaving slots 0 to 4 null.
        SettingValue.GetData.startStage = number;
        // An object instanced from a prefab is named with "(Clone)" added, so this is the root
        // Find searches under; every Fight call overwrites it.
        stageName = "Stage" + number + "(Clone)";
        Engine.Build(() =>
        {
            MainScene.Skins();
            GameObject prefab = Engine.Prefab("Stage" + number);
            stage(prefab);
            Kit.SoundManager();
            GameObject ui = Kit.Obj("UIController");
            UIController uic = ui.Add<UIController>();
            // BossBar and BarShown read bossHp and bossHpUI from this UIController, so the bar has
            // to be wired here for those checks.
            uic.bossHpUI = Kit.Obj("BossHp", ui);
            uic.bossHpBar = Kit.Obj("Bar", uic.bossHpUI).transform;
            Kit.MainCamera().Add<CameraController>();
            Kit.Obj("Ground").tag = "GROUND";
            GameObject gm = Kit.Obj("GameManager");
            gm.Add<Utility>(); gm.Add<TextOpenCheck>();
            // Runs after the UIController exists, since Controls reads it from ui for
            // TestButtonMove.Controller.
            controls?.Invoke(ui);
            // Added after everything else, then given the prefab; the array has exactly number
            // slots, so the last one, number - 1, holds it.
            gm.Add<GameManager>().stagePrefabs = new GameObject[number];
            gm.GetComponent<GameManager>().stagePrefabs[number - 1] = prefab;
        });
        return play;
    }

    static GameObject Obj(string name, GameObject parent, bool active = true) => Kit.Obj(name, parent, active);
    static string stageName;
    static GameObject Find(string path) => Host.Find(stageName + "/" + path);
    static GameObject Lamp => GameObject.Find("Lamp");
    static void Touch(GameObject a, GameObject b) => Engine.Contact(a, b, "Enter");
    static float BossBar => GameObject.Find("UIController").GetComponent<UIController>().bossHp;
    static bool BarShown => GameObject.Find("UIController").GetComponent<UIController>().bossHpUI.activeSelf;
    static bool Control => Lamp.GetComponent<LampInfo>().control;
    static System.Collections.Generic.IEnumerable<GameObject> Kids(GameObject g) => g.transform.Cast<Transform>().Select(t => t.gameObject);
    static void NoFault(Play play)
    {
        // Any printed exception fails; the Error: count is exact, so one more logged error fails
        // too. A single Error: splits the output into two pieces, giving 1.
        Assert.DoesNotContain("Exception", play.Output);
        Assert.Equal(1, play.Output.Split("Error:").Length - 1); // the arena is built by the test, not loaded as a scene
    }

    /// <summary>Runs frames until the condition holds, at most that much game time.</summary>
    static bool Until(Func<bool> done, float seconds)
    {
        // Checks before each frame and once more after the loop, so it returns at the first frame
        // where done holds and runs at most seconds / Engine.FrameTime frames, rounded up; were
        // the frame time 0.02 s, a 5 s limit would allow 250 frames.
        for (int i = 0; i < seconds / Engine.FrameTime; i++)
        {
            if (done()) return true;
            Host.Frame();
        }
        return done();
    }

    // ---- totem boss ----------------------------------------------------------------------

    static void TotemStage(GameObject s)
    {
        AudioClip[] clips = Kit.Assets<AudioClip>("snd", 3);
        GameObject create = Obj("CreateBossAttack", s);
        GameObject balls = Obj("Balls", s);
        Obj("BottomAttackPoint", s); Obj("MidAttackPoint", s); Obj("TopAttackPotin", s);
        // Each colour ball is a prefab with a trigger collider and a Rigidbody; Shoot picks a
        // spawned clone only while it still has that Rigidbody. AttackPower 30 is the damage the
        // test traces: 100 - 30 = 70 after the first red ball.
        GameObject Ball(string name)
        {
            GameObject b = Engine.Prefab(name);
            b.Trigger().Add<Rigidbody>();
            AttackObject a = b.Add<AttackObject>();
            a.AttackPower = 30;
            a.BoomEff = Engine.Prefab("Boom");
            a.BallSound = clips;
            a.BallGoSound = b.Add<AudioSource>(); a.BallStartSound = b.Add<AudioSource>();
            return b;
        }
        GameObject color = Obj("ColorObject", s);
        ChageColorObject cc = color.Add<ChageColorObject>();
        cc.ColorObject = new[] { color.Add<ParticleAnimator>() };
        // The test expects colour 0 at the start, which is why red hurts, and still colour 0 after
        // a further 100 s of frames once the boss is dead, showing the cycle stopped.
        cc.ChageTime = 100;

        GameObject boss = Obj("Boss", s);
        TotemManager tm = boss.Add<TotemManager>();
        tm.ColorObject = cc;
        // Thresholds the test traces: one red ball takes Hp from 100 to 70 and Boss2 is active;
        // after a blue ball (85) and two more red ones, 85 - 30 - 30 = 25, under 40, Boss3 is
        // active; one more red ball takes Hp to 0 or below.
        tm.Data = new BossData { Hp = 100, OneStateHp = 70, TowStateHp = 40 };
        tm.AttackData = new CreateAttackObjectData
        {
            CreateObject = new[] { Ball("Red"), Ball("Blue"), Ball("Green") },
            MinCreateX = -1, MaxCreateX = 1, MinCreateTime = 1, MaxCreateTime = 1,
        };
        tm.CreateParent = balls;
        tm.TotemSounds = clips;
        tm.TempPos1 = Obj("TempPos1", s);
        GameObject light = Obj("Light", tm.TempPos1, false);
        Obj("Explosion", light, false);
        tm.TempPos2 = Obj("TempPos2", s);
        tm.TempPos2.transform.position = new Vector3(1.2f, 0, 0);
        tm.bossEndingEff1 = Obj("EndEff1", s); tm.bossEndingEff2 = Obj("EndEff2", s);
        tm.bossEndingEff2.transform.position = new Vector3(0, 0.5f, 0);
        tm.Door = Obj("Door", s);
        // The door starts at y 2.446; after the boss dies the test expects 2.646, so it rises by
        // 0.2.
        tm.Door.transform.position = new Vector3(0, 2.446f, 0);
        tm.EndObject = Obj("EndObject", s, false);
        tm.EndObject.Add<EndObjectMove>();

        // Boss1 is the only totem active at the start; Boss2 and Boss3 begin inactive and the test
        // sees them active once Hp reaches 70 and then 25.
        tm.Boss1 = Obj("Boss1", boss);
        tm.Boss1.Add<Rigidbody>(); tm.Boss1.Add<Animator>();
        BottomTotem bt = tm.Boss1.Add<BottomTotem>();
        bt.AttackEff = Engine.Prefab("BottomAttack");
        bt.AttackEff.Add<BoxCollider>();
        bt.AttackEff.Add<BottomTotemAttackEffMotion>();
        Kit.Obj("impactDirt", bt.AttackEff);
        Kit.Obj("Cave03_b_M", bt.AttackEff).Add<BossRotate>();

        tm.Boss2 = Obj("Boss2", boss, false);
        tm.Boss2.Add<Rigidbody>(); tm.Boss2.Add<Animator>();
        MidTotem mt = tm.Boss2.Add<MidTotem>();
        mt.MidAttackPoint = Obj("MidPoint", s);
        mt.AttackEff = Engine.Prefab("MidAttack");
        mt.AttackEff.Add<ParticleSystem>();
        MidTotemAttackEffMotion me = mt.AttackEff.Add<MidTotemAttackEffMotion>();
        me.SoundList = clips;
        me.AttEff = new[] { Engine.Prefab("Plane"), Engine.Prefab("Boom") };

        tm.Boss3 = Obj("Boss3", boss, false);
        tm.Boss3.Add<Rigidbody>(); tm.Boss3.Add<Animator>();
        tm.Boss3.Add<TopTotem>().HideCheck = new[] { Obj("Hide0", s), Obj("Hide1", s) };

        // Touching this trigger with the lamp starts the fight: StartObject is the colour cycler
        // and BossManager the totem manager, and the test sees lamp control lost here and back 9.5
        // s later.
        GameObject start = Obj("StartEvent", s).Trigger();
        StartEventObject se = start.Add<StartEventObject>();
        se.StartObject = color;
        se.BossManager = boss;
    }

    /// <summary>A newly spawned ball of that colour (an older one may go at 9 s), landed on the ground, pushed by the lamp and flown to the boss.</summary>
    static void Shoot(string color)
    {
        GameObject ball = null;
        // A snapshot of the balls already there, so an older ball of the same colour is not picked
        // again.
        var older = Kids(Find("Balls")).ToList();
        Assert.True(Until(() => (ball = Kids(Find("Balls"))
            .FirstOrDefault(g => g.name == color + "(Clone)" && g.GetComponent<Rigidbody>() != null && !older.Contains(g))) != null, 60));
        // Half a second before the ball lands, then the ground contact, and only after it the
        // lamp's push: a ball pushed before landing is not launched, as a later test checks.
        Host.Frames(0.5f);
        Touch(ball, GameObject.Find("Ground"));
        Host.Frame();
        Touch(ball, Lamp);
        // Time for the pushed ball to fly to the boss and hit it before the caller checks Hp.
        Host.Frames(1.1f);
    }

    [Fact]
    public void TotemBossTakesOnlyTheCurrentColourHealsOnTheWrongOneGoesThroughThreeStagesAndOpensTheDoor()
    {
        using var play = Fight(TotemStage);
        // A tenth of a second lets the new objects start before the first contact.
        Host.Frames(0.1f);
        Touch(Find("StartEvent"), Lamp);
        Assert.False(Control);
        Host.Frames(9.5f);
        Assert.True(Control);
        Assert.Equal(0, Find("ColorObject").GetComponent<ChageColorObject>().GetNowColor());
        Assert.True(BarShown);
        TotemManager tm = Find("Boss").GetComponent<TotemManager>();

        Shoot("Red");
        Assert.Equal(70, tm.Data.Hp);
        Assert.Equal(70f, BossBar);
        Assert.True(Find("Boss/Boss2").activeSelf);
        Shoot("Blue");
        // The wrong colour heals: blue raises Hp from 70 to 85.
        Assert.Equal(85, tm.Data.Hp);
        Assert.Equal(85f, BossBar);
        Shoot("Red");
        Shoot("Red");
        Assert.Equal(25, tm.Data.Hp);
        Assert.True(Find("Boss/Boss3").activeSelf);
        Shoot("Red");
        // 25 - 30 is below zero, so any value at or under 0 is accepted.
        Assert.True(tm.Data.Hp <= 0);
        Assert.False(Control);
        // Ten seconds for the end sequence: control returns, the door has risen and no ball is
        // left under Balls.
        Host.Frames(10);
        Assert.Equal(2.646f, Find("Door").transform.position.y, 3);
        Assert.True(Control);
        Assert.Empty(Find("Balls").transform.Cast<Transform>());
        Host.Frames(100);                         // the colours stopped with the boss
        Assert.Equal(0, Find("ColorObject").GetComponent<ChageColorObject>().GetNowColor());
        NoFault(play);
    }

    // ---- bat boss ------------------------------------------------------------------------

    static void BatStage(GameObject s)
    {
        GameObject stage = Obj("Stage3", s);
        GameObject map = Obj("Map", stage), up = Obj("UpStair", stage);
        MapScroll mapScroll = map.Add<MapScroll>(), upScroll = up.Add<MapScroll>();
        upScroll.onlyScrolling = true;
        GameObject bat = Obj("Bat", stage);
        bat.tag = "boss";
        bat.transform.localPosition = new Vector3(-1, 1, 0);
        Obj("FloorBreaker", bat);
        BatBoss bb = bat.Add<BatBoss>();
        bb.balanceData = new BatBalanceData();
        bb.mapScroll = mapScroll; bb.upStairScroll = upScroll;
        bb.batAnimation = bat.Add<Animator>();
        bb.AttackManager = Engine.Prefab("AttackManager");
        bb.Attack = Engine.Prefab("BatAttack");
        bb.Attack.Add<BatBossAttack>().Locations = Engine.Prefab("Marker");
        // No floor slices: the test activates the crystals itself, in place of what floorSlice
        // would do.
        bb.Floor = new floorSlice[0];
        bb.Goal = Obj("Goal", s, false);
        s.Add<StageData>().data = new[] { bat, stage };
        for (int i = 0; i < 4; i++)
        {
            GameObject c = Obj("TopCristal" + i, up).Trigger();
            c.Add<Rigidbody>();
            c.Add<TopCristal>().initAwake = false;
        }
        // DestroyUpFloor removes this floor in phase two, which the test sees as Find returning
        // null.
        GameObject upFloor = Obj("upFloor1", up);
        upFloor.Add<Rigidbody>(); upFloor.Add<BoxCollider>().isTrigger = true; upFloor.Add<MeshRenderer>();
        upFloor.Add<DestroyUpFloor>();
        // Five light energies on the map; the lamp touching each one is what kills the bat in
        // phase two.
        for (int i = 0; i < 5; i++) Obj("LightEnergy" + i, map).Trigger().Add<BatLightEnergy>();
        GameObject start = Obj("StartBat", s);
        StartBat sb = start.Add<StartBat>();
        sb.MoveObject = Obj("Gate", s);
        // The gate moves by (0, 3, 0) over MoveTime 1; the test expects its local y at 3 after 1.6
        // s, when the move is over and control is back.
        sb.MoveVector = new Vector3(0, 3, 0);
        sb.MoveTime = 1;
        sb.Map = new[] { mapScroll, upScroll };
        sb.Bat = bb;
    }

    [Fact]
    public void BatBossStartsPhaseTwoAfterCrystalHitsAndDiesFromLightEnergy()
    {
        using var play = Fight(BatStage);
        Host.Frames(0.1f);
        GameObject bat = Find("Stage3/Bat");
        BatBoss bb = bat.GetComponent<BatBoss>();
        Touch(Find("StartBat"), Lamp);
        Assert.False(Control);
        Host.Frames(1.6f);
        Assert.True(Control);
        Assert.Equal(3f, Find("Gate").transform.localPosition.y, 3);
        Assert.True(Find("Stage3/Map").GetComponent<MapScroll>().nowSpeed > 0);

        // crystals shown on the upper floor, as floorSlice shows them; each hurts the bat once
        for (int i = 0; i < 4; i++)
        {
            GameObject c = Find("Stage3/UpStair/TopCristal" + i);
            c.SetActive(true);
            // Touching twice shows a crystal is not counted again; four crystals must leave nowHp
            // at 68.
            Touch(c, bat);
            Touch(c, bat);
            Host.Frame();
        }
        Assert.Equal(68, bb.nowHp);
        Assert.Equal(68f, BossBar);
        Host.Frames(7);
        Assert.Equal(2, bb.phaseNum);
        Assert.Null(Find("Stage3/UpStair/upFloor1"));
        Assert.Equal(0.1f, Find("Stage3/Map").GetComponent<MapScroll>().maxSpeed, 4);
        Host.Frames(4);
        // Bat attacks appear under a scene object named AttackObject, found globally rather than
        // under the stage.
        Assert.NotEmpty(GameObject.Find("AttackObject").transform.Cast<Transform>());

        for (int i = 0; i < 5; i++)
        {
            Touch(Find("Stage3/Map/LightEnergy" + i), Lamp);
            Host.Frames(2);
        }
        Assert.True(bb.nowHp <= 0);
        Assert.Equal(0f, BossBar);
        // At zero Hp the goal is still hidden; it shows only after the death animation, about 2.5
        // s later.
        Assert.False(Find("Goal").activeSelf);
        Host.Frames(2.5f);
        Assert.Equal("Death", bb.batAnimation.currentState);
        Assert.True(Find("Goal").activeSelf);
        Assert.False(Find("Stage3/Map/LightEnergy4").activeSelf);
        NoFault(play);
    }

    [Fact]
    public void AHeldMoveButtonScrollsTheBatMapAtFullSpeed()
    {
        using var play = Fight(BatStage, Controls);
        Host.Frames(0.1f);
        Touch(Find("StartBat"), Lamp);
        Host.Frames(1.6f);
        MapScroll map = Find("Stage3/Map").GetComponent<MapScroll>();
        // The click commands call UIController's move methods by name, as a pressed button would;
        // while held, the scroll runs at maxSpeed.
        play.Do("click UIController RightMoveButtonOn", "wait 0.2");
        Assert.Equal(map.maxSpeed, map.nowSpeed);
        play.Do("click UIController RightMoveButtonOff", "wait 0.2");
        // Released, the speed settles at a fifth of maxSpeed within 0.2 s, to four decimal places.
        Assert.Equal(map.maxSpeed * 0.2f, map.nowSpeed, 4);
        NoFault(play);
    }

    // ---- second boss ---------------------------------------------------------------------

    /// <summary>The in-game controls the second boss turns off and on.</summary>
    static void Controls(GameObject ui)
    {
        TestButtonMove tb = ui.Add<TestButtonMove>();
        tb.Controller = ui.GetComponent<UIController>();
        tb.joyStickToggle = Kit.Ui("JoyToggle", ui).Add<UnityEngine.UI.Toggle>();
        tb.ButtonToggle = Kit.Ui("ButtonToggle", ui).Add<UnityEngine.UI.Toggle>();
        tb._storyTeller = Obj("Story", ui, false).Add<StoryTeller>();
        GameObject buttons = Obj("Buttons", ui);
        Obj("RightButton", buttons); Obj("LeftButton", buttons);
        GameObject stick = MainScene.JoyStick(Obj("RightTo", ui));
        tb.controlObject = new[] { buttons, stick };
        // The second and final boss tests look for BrightenOnButton: GameObject.Find returns no
        // inactive object, so it reads as hidden during an intro and shown after it.
        GameObject brighten = Obj("BrightenOnButton", ui);
        Obj("On", brighten); Obj("Off", brighten);
        // The final boss test expects Find to miss this pause button once the boss dies.
        Obj("PauseButton", ui).Add<RestartButtonScript>();
    }

    static void SecondBossStage(GameObject s)
    {
        GameObject P(string name) => Engine.Prefab(name);
        GameObject mgrObj = Obj("BossManager", s);
        // Starts inactive; a lone player trigger must leave it so, as the switch-off test checks.
        Obj("PlayerAttackEffect", mgrObj, false);
        BatBossManager mgr = mgrObj.Add<BatBossManager>();
        GameObject boss = Obj("Boss", Obj("BossRoot", s));
        boss.transform.position = new Vector3(0, 6.2f, 0);
        boss.Add<Animator>();
        BatBossData data = boss.Add<BatBossData>();
        // bossDownHP 50 matches each step the test traces: 100 after one trigger alone, 50 after
        // both, and the boss removed after both again.
        data.bossDownHP = 50;
        data.BossMgr = mgr;
        data.dieBoss = P("DieBoss");
        data.bulletGenerator = Obj("Bullets", s);
        B_BulletGenerator bg = data.bulletGenerator.Add<B_BulletGenerator>();
        bg.temp = Obj("BulletTemp", s); bg.bullet = P("Bullet"); bg.bullet.Add<Rigidbody>();
        B_BoomHintGenerator Booms(string name)
        {
            GameObject g = Obj(name, s);
            Obj("Point", g);
            B_BoomHintGenerator b = g.Add<B_BoomHintGenerator>();
            b.boomHintEffect = P("Hint"); b.boomEffect = P("Boom"); b.boomDeadZone = P("DeadZone");
            return b;
        }
        data.boomGenerator1 = Booms("Boom1"); data.boomGenerator2 = Booms("Boom2");
        data.B_BoomBossEffect = Obj("BoomEffect", s, false); data.B_BossShield = Obj("Shield", s, false);
        GameObject at = Obj("Attacks", s);
        data.Attack1Data = new[] { P("Orb"), Obj("A1Pos", at), Obj("A1Left", at), Obj("A1Right", at), P("Crash"), P("Cast") };
        // Attack 1's left and right points sit at x -1 and 1, at the boss's height of 6.2.
        data.Attack1Data[2].transform.position = new Vector3(-1, 6.2f, 0);
        data.Attack1Data[3].transform.position = new Vector3(1, 6.2f, 0);
        data.Attack2Data = new[] { P("Ray"), Obj("A2Pos", at) };
        data.Attack2EndPosData = Enumerable.Range(0, 5).Select(i => Obj("A2End" + i, at)).ToArray();
        data.Attack4Data = new[] { Obj("A4Sign", at, false), Obj("A4Cast", at, false), P("BulletSet"), null, null, null, Obj("A4Temp", at) };
        data._moveDownFloor = Obj("DownFloor", s).Add<MoveDownFloor>();
        data._moveDownFloor.LeftFloors = new[] { Obj("L0", s) };
        data._moveDownFloor.RightFloors = new[] { Obj("R0", s) };

        MoveScroll scroll = Obj("Scroll", s).Add<MoveScroll>();
        scroll.maxSpeed = 1;
        scroll.ScrollEffect = new[] { Obj("Fx0", s), Obj("Fx1", s) };
        GameObject[] walls = Enumerable.Range(0, 5).Select(i => Obj("Wall" + i, s)).ToArray();
        foreach (GameObject w in walls) w.Add<MeshRenderer>();
        (scroll.scrollObject1, scroll.scrollObject2, scroll.scrollObject3, scroll.scrollObject4, scroll.scrollObject5) = (walls[0], walls[1], walls[2], walls[3], walls[4]);

        mgr.batBoss = data;
        mgr.ScrollMgr = scroll;
        mgr.PlayerTriggers = Obj("PlayerTriggers", s, false);
        mgr.PlayerAttackTrigger = new[] { "Left", "Right" }.Select(n =>
        {
            BatBoss_PlayerAttackTrigger t = Obj(n, mgr.PlayerTriggers).Trigger().Add<BatBoss_PlayerAttackTrigger>();
            // Index 0 is the inactive On effect and index 1 the Off one; the lone-trigger test
            // reads OnOffEffect[0] to see the switch on.
            t.OnOffEffect = new[] { Obj("On", t.gameObject, false), Obj("Off", t.gameObject) };
            return t;
        }).ToArray();
        mgr.PlayerAttackData = new[] { P("Beam"), Obj("BeamPos", s), null };
        mgr.bossEndDestoryObject = new GameObject[0];
        mgr.goal = Obj("Goal", s, false);
        Obj("BossTrigger", s).Trigger().Add<BatBossTrigger>().bossManager = mgr;
    }

    [Fact]
    public void SecondBossRunsItsAttackCycleAndBothPlayerTriggersTogetherDamageIt()
    {
        using var play = Fight(SecondBossStage, Controls);
        Host.Frames(0.1f);
        Touch(Find("BossTrigger"), Lamp);
        // GameObject.Find skips inactive objects and Unity's object-to-bool conversion gives false
        // for null, so this asserts the button is hidden during the intro.
        Assert.False(GameObject.Find("BrightenOnButton"));
        Host.Frames(10);
        BatBossData boss = Find("BossRoot/Boss").GetComponent<BatBossData>();
        Assert.True(Find("PlayerTriggers").activeSelf);
        Assert.True(GameObject.Find("BrightenOnButton"));
        Assert.True(BarShown);
        Assert.True(Find("Scroll").GetComponent<MoveScroll>().speed > 0);
        // The switches are tried only once the boss's StateCount reaches 2, within 20 s.
        Assert.True(Until(() => boss.StateCount == 2, 20));

        BatBoss_PlayerAttackTrigger left = Find("PlayerTriggers/Left").GetComponent<BatBoss_PlayerAttackTrigger>();
        Touch(left.gameObject, Lamp);
        Host.Frames(3);
        Assert.Equal(100, boss.bossHP);
        Touch(Find("PlayerTriggers/Right"), Lamp);
        Host.Frames(3);
        Assert.Equal(50, boss.bossHP);
        Assert.Equal(50f, BossBar);
        // A double hit switches the triggers off again, so both must be touched anew for the next
        // hit.
        Assert.False(left.isSwitchOn);
        Touch(left.gameObject, Lamp);
        Touch(Find("PlayerTriggers/Right"), Lamp);
        Host.Frames(2);
        // The second double hit takes 50 to 0: the boss object is gone within 2 s and the goal
        // shows 2 s after that.
        Assert.Null(Find("BossRoot/Boss"));
        Assert.False(Find("Goal").activeSelf);
        Host.Frames(2);
        Assert.True(Find("Goal").activeSelf);
        NoFault(play);
    }

    // ---- spider boss ---------------------------------------------------------------------

    static void SpiderStage(GameObject s)
    {
        GameObject spider = Obj("SpiderBoss", s);
        spider.tag = "boss";
        spider.Add<Rigidbody>();
        SpiderBoss sb = spider.Add<SpiderBoss>();
        sb.anim = spider.Add<Animation>();
        sb.bossAttack = spider.Add<BossAttack>();
        sb.MovePoints = new[] { Obj("Point0", s).transform, Obj("Point1", s).transform };
        sb.pfAttackEff = Engine.Prefab("AttackEff");
        sb.pfWeb = Engine.Prefab("Web");
        sb.pfWeb.Add<NcRotation>();
        GameObject web = Kit.Obj("WebBody", sb.pfWeb);
        web.Add<MeshRenderer>(); web.Add<Web>();
        sb.pfDieExplosion = Engine.Prefab("DieExplosion");
        sb.Goal = Obj("Goal", s, false);
        GameObject range = Obj("WebRange", s);
        range.Add<MeshRenderer>();
        sb.webRange = range.Add<RandomPosition>();
        // maxHp 5; the boss bar reads 20 after the soul hit and 0 after one small light reaches
        // the lamp.
        sb.arachneData = new ArachneData { maxHp = 5 };
        sb.SpiderBossSoundList = Kit.Assets<AudioClip>("spider", 5);
        s.Add<StageData>().data = new[] { spider };

        GameObject gen = Obj("SmallLightGenerator", s);
        gen.Add<MeshRenderer>();
        PrefabGenerator pg = gen.Add<PrefabGenerator>();
        // Small lights start after a delay of 1 and come from a prefab tagged SpiderLight with a
        // Rigidbody; NextSmallLight looks for these clones directly under the stage.
        pg.startDelay = 1;
        pg.pfObject = Engine.Prefab("SmallLight");
        pg.pfObject.tag = "SpiderLight";
        pg.pfObject.Add<Rigidbody>();
        SmallLight sl = pg.pfObject.Add<SmallLight>();
        sl.pfExplosion = Engine.Prefab("LightExplosion");

        // The soul is a trigger that small lights touch to brighten it and the light arrow sends
        // toward the spider's transform.
        GameObject soul = Obj("LightSoul", s).Trigger();
        Obj("Glow", Obj("Body", soul)).Add<MeshRenderer>();
        LightSoul ls = soul.Add<LightSoul>();
        ls.spider = spider.transform;
        ls.pfExplosion = Engine.Prefab("SoulExplosion");
    }

    static GameObject NextSmallLight()
    {
        GameObject light = null;
        // Up to 5 s for a SmallLight clone directly under the stage whose Rigidbody is not
        // kinematic; FirstOrDefault takes the earliest such child.
        Assert.True(Until(() => (light = Kids(Host.Find(stageName))
            .FirstOrDefault(g => g.name == "SmallLight(Clone)" && !g.GetComponent<Rigidbody>().isKinematic)) != null, 5));
        Host.Frame();
        return light;
    }

    [Fact]
    public void SpiderBossLosesHpFromSoulsAndSmallLightsAndShowsTheGoalAtZero()
    {
        using var play = Fight(SpiderStage, Controls, number: 6);
        UnityEngine.Random.InitState(1);          // where the small lights spawn, so how long one flies
        // Eleven seconds for the intro: the boss bar shows and TextOpenCheck has counted one
        // opened text.
        Host.Frames(11);
        Assert.True(BarShown);
        Assert.Equal(1, GameObject.Find("GameManager").GetComponent<TextOpenCheck>().NowCount);

        // three small lights brighten the soul; the lamp's light arrow sends it into the spider
        GameObject soul = Find("LightSoul");
        for (int i = 0; i < 3; i++) Touch(soul, NextSmallLight());
        Touch(soul, StageKit.LightArrow());
        Host.Frames(1);
        Assert.Equal(20f, BossBar);
        Assert.False(Find("Goal").activeSelf);

        GameObject small = NextSmallLight();
        // One small light touching the lamp takes the bar from 20 to 0; the goal appears about 2 s
        // later.
        Touch(small, Lamp);
        Host.Frames(1);
        Assert.Equal(0f, BossBar);
        Host.Frames(2);
        Assert.True(Find("Goal").activeSelf);
        // Time.deltaTime is FrameTime times timeScale, so any other scale would leave the game
        // slowed or sped up after the fight.
        Assert.Equal(1f, Time.timeScale);
        NoFault(play);
    }

    // ---- final boss ----------------------------------------------------------------------

    static void FinalStage(GameObject s)
    {
        GameObject P(string name, int children = 0)
        {
            GameObject g = Engine.Prefab(name);
            // Children named "0", "1" and so on, each with a ParticleRenderer; Orbs is given four.
            for (int i = 0; i < children; i++) Kit.Obj("" + i, g).Add<ParticleRenderer>();
            return g;
        }
        GameObject ui = Obj("StoryCanvasHolder", s);
        StoryTeller teller = TitleScene.StoryTellerCanvas(ui);
        teller.isStory = false;
        teller.ImageList = new GameObject[0];
        teller.ImageList1 = new GameObject[2];
        Obj("Ending", teller.gameObject, false);
        Obj("Brighten", s); Obj("ETC", s);
        // Fifteen paths named g_boss1 to g_boss15, each from (i, 5, 0) up to (i, 8, 0), for the
        // back boss's missiles.
        for (int i = 1; i <= 15; i++)
        {
            iTweenPath path = Obj("Path" + i, s).Add<iTweenPath>();
            path.pathName = "g_boss" + i;
            path.nodes.Add(new Vector3(i, 5, 0)); path.nodes.Add(new Vector3(i, 8, 0));
        }

        GameObject mgrObj = Obj("BossManager", s);
        G_BossManager mgr = mgrObj.Add<G_BossManager>();
        // The ending shows the part of this text before its first comma; the test expects exactly
        // "The light came back" in the story panel.
        mgrObj.Add<ConnectStory>().StoryText = new TextAsset("The light came back,2,0,0") { name = "Ending" };
        mgr.gBossTrigger = Obj("BossTrigger", s).Trigger().Add<G_BossTrigger>();
        mgr.gBossTrigger.gBossMgr = mgr;
        mgr.gBossTrigger._wall = Obj("Wall", s, false);
        mgr.endBossPos = Obj("EndBossPos", s);
        mgr.endBossPos.transform.position = new Vector3(0, 4.86f, 0);
        mgr.electricEff = Obj("Electric", s, false);
        mgr.exEff = Obj("ExEff", s, false); mgr.endLightEff = Obj("EndLight", s, false);
        mgr.endBlack = Obj("EndBlack", s);

        GameObject boss = Obj("G_Boss", mgrObj, false);
        boss.transform.position = new Vector3(0, 4.46f, 0);
        boss.Add<Animator>();
        G_BossData data = boss.Add<G_BossData>();
        mgr.gBossData = data;
        data.gBossMgr = mgr;
        // gBossHp 20 and gBossDamageHP 10: an arrow while isDamage is set takes 20 - 10 = 10, an
        // arrow while it is clear leaves 10, and the next damaging arrow removes the boss.
        data.gBossHp = 20; data.gBossDamageHP = 10;
        for (int i = 0; i < 7; i++) Obj("" + i, boss, i != 2);
        data.playerEffTemp = Obj("PlayerEff", s);
        data.bossDamageEff = P("DamageEff");
        data.shildObject = Obj("Shield", boss);
        data.shildObject.Add<AudioSource>();
        data.dieBoss = P("DieBoss");
        Kit.Obj("DieEffect", data.dieBoss, false).Add<AudioSource>();
        data.gBossEff = new[] { P("Spell1"), P("Spell2") };
        data.gBossEffPos = new[] { Obj("EffPos0", s).transform, Obj("EffPos1", s).transform };
        Obj("Eff0", data.gBossEffPos[0].gameObject, false);
        data.floorsPos = Obj("Floors", s);
        for (int i = 0; i < 7; i++) Obj("Floor" + i, data.floorsPos);
        data.attackData1 = new[] { P("Not"), P("Ground"), P("Green"), P("Red"), P("Not2") };
        data.attackData2 = new[] { P("Orbs", 4) };
        data.attackData2[0].Add<AudioSource>();
        data.attack2CreatePos = Obj("A2Pos", s);
        data.attack2EndPos1 = Obj("A2End1", s).transform; data.attack2EndPos2 = Obj("A2End2", s).transform;
        data.attack2StartEff = P("A2Start");
        data.bulletEff = P("BulletEff");
        data.bulletGenerator = Obj("BulletGenerator", s);
        B_BulletGenerator bg = data.bulletGenerator.Add<B_BulletGenerator>();
        bg.temp = Obj("BulletTemp", s); bg.bullet = P("Bullet"); bg.bullet.Add<Rigidbody>();

        GameObject back = Obj("G_BossBack", s);
        back.Add<Animator>();
        Obj("EffPos", back);
        G_BossBackData bd = back.Add<G_BossBackData>();
        data.gBackBoss = bd;
        bd.gBossData = data; bd.gBossMgr = mgr;
        bd.gBossEffTemp = Obj("BackEffTemp", s);
        bd.gBossEffTemp.Add<AudioSource>();
        bd.G_BossClone = P("Clone");
        bd.G_BossClone.Add<Animator>(); bd.G_BossClone.Add<G_CloneSpinAttack>();
        bd.cloneCreateEff = new[] { Obj("CloneCast", s, false), P("CloneEff") };
        bd.missileData = new[] { P("Missile"), Obj("MissilePos", s), P("MissileCast"), P("MissileRain") };
        GameObject Beam(string name)
        {
            GameObject b = Obj(name, s, false);
            Obj("Ray", Obj("Holder", b));
            return b;
        }
        bd.bossClone_Beam = Beam("Beam1"); bd.bossClone_Beam2 = Beam("Beam2"); bd.bossClone_Beam3 = Beam("Beam3");
    }

    static void Arrow(GameObject boss)
    {
        // A light arrow from StageKit touches the boss, then one frame lets the hit apply before
        // the caller checks HP.
        Touch(StageKit.LightArrow(), boss);
        Host.Frame();
    }

    [Fact]
    public void FinalBossRunsItsAttackPatternsTakesDamageThroughBossDamagedAndPlaysTheEnding()
    {
        using var play = Fight(FinalStage, Controls);
        Host.Frames(0.1f);
        Touch(Find("BossTrigger"), Lamp);
        Assert.True(Find("Wall").activeSelf);
        Assert.False(GameObject.Find("BrightenOnButton"));
        Host.Frames(3.5f);
        GameObject boss = Find("BossManager/G_Boss");
        G_BossData data = boss.GetComponent<G_BossData>();
        Assert.True(boss.activeSelf && GameObject.Find("BrightenOnButton"));
        Assert.True(data.isDamage);
        Arrow(boss);
        Assert.Equal(10, data.gBossHp);
        Assert.Equal(90f, BossBar);
        // After the hit the boss leaves its damageable state within 10 s; an arrow then changes
        // nothing.
        Assert.True(Until(() => !data.isDamage, 10));
        Arrow(boss);
        Assert.Equal(10, data.gBossHp);

        // behind: missiles on their paths, then the front's second attack with its bullet rings
        Assert.True(Until(() => Find("BackEffTemp").transform.childCount > 0, 5));
        Assert.True(Until(() => Find("BulletTemp").transform.childCount >= 10, 40));
        // behind again: two clones spin-attack, then go
        G_CloneSpinAttack[] clones = null;
        Assert.True(Until(() => (clones = Kids(Host.Find(stageName)).Select(t => t.GetComponent<G_CloneSpinAttack>())
            .Where(c => c != null && c.isAttack).ToArray()).Length == 2, 60));
        Assert.Equal(0.25f, clones[1].soundTime);
        // Unity's bool conversion is false for a destroyed object, so this waits until both clones
        // are gone.
        Assert.True(Until(() => clones.All(c => !c), 30));

        Assert.True(Until(() => data.isDamage, 30));
        Arrow(boss);
        // The damaging hit that takes HP from 10 to 0 removes the boss, and the bar and pause
        // button go with it.
        Assert.Null(Find("BossManager/G_Boss"));
        Assert.False(BarShown);
        Assert.False(GameObject.Find("PauseButton"));
        // Twenty seconds into the ending the lamp's renderer is off; the Ending object then shows
        // within 20 s, with the story line from the TextAsset.
        Host.Frames(20);
        Assert.False(Lamp.GetComponent<MeshRenderer>().enabled);
        Assert.True(Until(() => Find("StoryCanvasHolder/StoryTellerCanvas/Ending").activeSelf, 20));
        Assert.Equal("The light came back", Find("StoryCanvasHolder/StoryTellerCanvas/StoryTellerPanel/Text").GetComponent<UnityEngine.UI.Text>().text);
        NoFault(play);
    }

    // ---- light-zone totem boss -----------------------------------------------------------

    static void LightZoneStage(GameObject s)
    {
        GameObject boss = Obj("TotemBoss", s);
        boss.tag = "boss";
        // Kinematic until death; the test expects isKinematic off once the die state plays.
        boss.Add<Rigidbody>().isKinematic = true;
        TotemBoss tb = boss.Add<TotemBoss>();
        tb.anim = boss.Add<Animator>();
        // The test expects a Thone clone under the stage by the end of the first zone's charge.
        tb.thone = Engine.Prefab("Thone");
        tb.thone.Add<AudioSource>(); tb.thone.Add<Rigidbody>(); tb.thone.Add<TotemThone>();
        GameObject gen = Obj("ZoneGenerator", s);
        gen.Add<MeshRenderer>();
        tb.generator = gen.Add<PrefabGenerator>();
        tb.generator.enabled = false;
        tb.generator.pfObject = Engine.Prefab("LightZone");
        tb.generator.pfObject.Add<BoxCollider>().isTrigger = true;
        GameObject fx = Kit.Obj("Effects", tb.generator.pfObject);
        // Effects children in this order: Duration 0, Glow 1, Ready 2, Activate 3; the tests read
        // GetChild(0).GetChild(2) for Ready and GetChild(3) for Activate, Effects being the zone's
        // only child.
        foreach (string n in new[] { "Duration", "Glow", "Ready", "Activate" }) Kit.Obj(n, fx, false);
        tb.generator.pfObject.Add<LightZone>();
        Obj("BossHpTrigger", s).Trigger().Add<OnBossHp>().boss = boss;
    }

    /// <summary>
    /// LastOrDefault picks the last direct child of that name in child order, so a new zone is
    /// found while an older one may still exist.
    /// </summary>
    static GameObject Child(string name) => Kids(Host.Find(stageName)).LastOrDefault(g => g.name == name);

    [Fact]
    public void LightZoneTotemBossIsHurtOnlyByAChargedZoneAndDiesAfterFiveHits()
    {
        using var play = Fight(LightZoneStage, number: 6);
        Host.Frames(0.1f);
        Touch(Find("BossHpTrigger"), Lamp);
        Host.Frames(7.1f);
        Assert.True(BarShown);
        Host.Frames(3);
        GameObject boss = Find("TotemBoss");
        for (int i = 0; i < 5; i++)
        {
            GameObject zone = null;
            Assert.True(Until(() => (zone = Child("LightZone(Clone)")) != null && !zone.transform.GetChild(0).GetChild(2).gameObject.activeSelf, 5));
            Host.Frame();
            Touch(zone, boss);
            // An uncharged zone touching the boss does nothing: the bar stays at 100 - 20 * i,
            // e.g. 60 on the third zone (i = 2).
            Assert.Equal(100f - 20 * i, BossBar);
            Touch(zone, Lamp);
            // Four seconds with the lamp inside charge the zone; its Activate effect is then on.
            Host.Frames(4);
            Assert.True(zone.transform.GetChild(0).GetChild(3).gameObject.activeSelf);
            if (i == 0) Assert.NotNull(Child("Thone(Clone)"));
            Touch(zone, boss);
            Host.Frame();
            // The charged zone is destroyed on hitting the boss and the bar drops by 20: 80 after
            // the first zone, 0 after the fifth.
            Assert.False(zone);
            Assert.Equal(80f - 20 * i, BossBar);
            if (i == 0) Touch(Find("BossHpTrigger"), Lamp);   // entering again does not start the fight anew
        }
        Assert.NotEqual("die", boss.GetComponent<Animator>().currentState);
        // The die state starts only about a second after the fifth hit.
        Host.Frames(1.1f);
        Assert.Equal("die", boss.GetComponent<Animator>().currentState);
        Assert.False(boss.GetComponent<Rigidbody>().isKinematic);
        NoFault(play);
    }

    // ---- faults the fights rest on -------------------------------------------------------

    [Fact]
    public void ATotemBallPushedBeforeItLandsIsNotLaunchedAndGoesAfterNineSeconds()
    {
        using var play = Fight(TotemStage);
        Host.Frames(0.1f);
        Touch(Find("StartEvent"), Lamp);
        GameObject ball = null;
        Assert.True(Until(() => (ball = Kids(Find("Balls")).FirstOrDefault()) != null, 20));
        Host.Frame();
        Touch(ball, Lamp);
        Host.Frames(1.5f);
        // No iTween component means the ball was not launched, and the bar stays full.
        Assert.Empty(ball.GetComponents<iTween>());
        Assert.Equal(100f, BossBar);
        // These eight seconds and the 1.5 s already run take the ball past its 9 s life, after
        // which it is no longer a child of Balls.
        Host.Frames(8);
        Assert.DoesNotContain(ball, Kids(Find("Balls")));
    }

    [Fact]
    public void ALoneSecondBossTriggerDoesNoDamageAndSwitchesOffAfterEightSeconds()
    {
        using var play = Fight(SecondBossStage, Controls);
        Host.Frames(0.1f);
        Touch(Find("BossTrigger"), Lamp);
        Host.Frames(10);
        BatBoss_PlayerAttackTrigger right = Find("PlayerTriggers/Right").GetComponent<BatBoss_PlayerAttackTrigger>();
        Touch(right.gameObject, Lamp);
        // At 7.5 s the lone switch is still on with its On effect shown; a second later, past 8 s,
        // both are off.
        Host.Frames(7.5f);
        Assert.True(right.isSwitchOn && right.OnOffEffect[0].activeSelf);
        Host.Frames(1);
        Assert.False(right.isSwitchOn || right.OnOffEffect[0].activeSelf);
        Assert.Equal(100, Find("BossRoot/Boss").GetComponent<BatBossData>().bossHP);
        Assert.False(Find("BossManager/PlayerAttackEffect").activeSelf);
    }

    [Fact]
    public void LeavingALightZoneBeforeItChargesStopsTheChargeAndItExpiresOnTheTimeLeft()
    {
        using var play = Fight(LightZoneStage, number: 6);
        Host.Frames(0.1f);
        Touch(Find("BossHpTrigger"), Lamp);
        GameObject zone = null;
        Assert.True(Until(() => (zone = Child("LightZone(Clone)")) != null, 12));
        // Two seconds after the zone appears the lamp enters it, stays two seconds, half the four
        // the charge test uses, and leaves with an Exit contact.
        Host.Frames(2);
        Touch(zone, Lamp);
        Host.Frames(2);
        Engine.Contact(zone, Lamp, "Exit");
        Host.Frames(2);
        // The boss contact then finds the zone uncharged: Activate off and the bar still full.
        Touch(zone, Find("TotemBoss"));
        Assert.False(zone.transform.GetChild(0).GetChild(3).gameObject.activeSelf);
        Assert.Equal(100f, BossBar);
        // The zone expires on the time it had left, within 5.5 s, without reaching the boss.
        Host.Frames(5.5f);
        Assert.False(zone);
    }
}
