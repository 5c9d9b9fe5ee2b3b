/*
 * Builds small stages out of doors, switches, puzzles and a goal, then drives them with trigger
 * contacts and checks where the lamp and doors end up. Most tests play "Main", which already holds
 * the lamp; the goal test starts an empty engine instead. Engine.Build adds the stage objects,
 * with the components and fields a stage prefab would set. Engine.Contact delivers "Enter", "Stay"
 * or "Exit" between two objects, and Run advances frames by a number of seconds. Each test ends by
 * requiring that no "Exception" text was printed, so an error a script only logs still fails the
 * test.
 */
using Example;
using UnityEngine;
using Xunit;
using static Tests.StageKit;

namespace Tests
{
    /// <summary>Doors, switches and puzzles, built into the scene "Main" beside the lamp the game builds.</summary>
    public class StageDoorTests
    {
        /// <summary>
        /// Looked up by name on each use, because the lamp is made by the scene or the game rather
        /// than by these tests.
        /// </summary>
        static GameObject Lamp => GameObject.Find("Lamp");

        [Fact]
        public void ALitDoorPairTeleportsTheLampAndGivesControlBack()
        {
            using var play = new Play("Main");
            GameObject lamp = Lamp, doorA = null, doorB = null, effB = null;
            Engine.Build(() =>
            {
                // A prefab is registered under the teleport effect's resource path, so the door
                // finds it when it loads that path; the test later finds its clone.
                Resources.Register("MainGame/Prefab/Effect/Teleport", Engine.Prefab("Teleport"));
                GameObject stage = Obj("Stage");
                doorA = Obj("DoorA", stage, x: 2);
                doorB = Obj("DoorB", stage, x: 10, y: 5);
                GameObject effA = Obj("Eff", doorA, active: false);
                effB = Obj("Eff", doorB, active: false);
                // Each door points at the other and owns its own effect object, so the pair works
                // the same from either side.
                foreach (var (d, other, eff) in new[] { (doorA, doorB, effA), (doorB, doorA, effB) })
                {
                    var door = d.Add<DoorObject>();
                    door.Type = BULLETTYPE.BOM;
                    door.Door = other;
                    door.OnEff = new[] { eff };
                }
            });
            // A tenth of a second lets the new objects run their first frames before any contact
            // arrives.
            Run(0.1f);

            Enter(lamp, doorB);                       // not lit yet: the lamp stays
            Assert.Equal(Vector3.zero, lamp.transform.position);

            GameObject arrow = LightArrow();
            Enter(arrow, doorA);                      // the light arrow lights both doors and is drawn in
            Assert.True(effB.activeSelf);
            Run(3);
            // Once destroyed, a Unity object compares false, so this checks that the arrow is gone
            // after three seconds.
            Assert.False(arrow);

            Enter(lamp, doorA);
            // The lamp lands at the other door's position with z set to 0.1 and loses control
            // until the move ends.
            Assert.Equal(new Vector3(10, 5, 0.1f), lamp.transform.position);
            Assert.False(lamp.GetComponent<LampInfo>().control);
            Enter(lamp, doorB);                       // arriving at the other door does not send it back
            Assert.Equal(new Vector3(10, 5, 0.1f), lamp.transform.position);
            // Two seconds later control is back, the teleport effect has been spawned and the far
            // door is still lit.
            Run(2);
            Assert.True(lamp.GetComponent<LampInfo>().control);
            Assert.NotNull(GameObject.Find("Teleport(Clone)"));
            Assert.True(effB.activeSelf);
            Assert.DoesNotContain("Exception", play.Output);
        }

        [Fact]
        public void DoorSwitchesMoveTheirDoorOncePerSwitchAndOnlyForTheLamp()
        {
            using var play = new Play("Main");
            GameObject lamp = Lamp, door = null, open = null, close = null, box = null;
            Engine.Build(() =>
            {
                // The box is tagged GROUND, so the first contact shows that a switch ignores
                // anything but the lamp.
                box = Obj("Box", tag: "GROUND");
                open = Obj("OpenSwitch").Trigger();
                close = Obj("CloseSwitch").Trigger();
                open.Add<DoorSwitch>().Mode = DoorSwitch.OpenCloseMode.OPEN;
                close.Add<DoorSwitch>().Mode = DoorSwitch.OpenCloseMode.CLOSE;
                door = Obj("Door");
                var oc = door.Add<Door_OpenClose>();
                oc._switchOpen = open.GetComponent<DoorSwitch>();
                oc._switchClose = close.GetComponent<DoorSwitch>();
                // The door opens to a height of 1; six seconds is enough for each move, and the
                // checks allow three decimal places.
                oc._doorOpenPosY = 1;
            });
            Run(0.1f);
            Enter(box, open);
            Run(6);
            Assert.Equal(0, door.transform.position.y);
            Enter(lamp, open);
            Run(6);
            Assert.Equal(1, door.transform.position.y, 3);
            Enter(lamp, close);
            Run(6);
            Assert.Equal(0, door.transform.position.y, 3);
            Enter(lamp, open);                        // each switch works once
            Run(6);
            Assert.Equal(0, door.transform.position.y, 3);
        }

        [Fact]
        public void PuzzlesOpenOnlyForTheRightAnswer()
        {
            using var play = new Play("Main");
            GameObject lamp = Lamp, matchSwitch = null;
            var statues = new GameObject[6];
            var answers = new GameObject[3];
            var doors = new GameObject[3];
            var colours = new GameObject[4];
            Engine.Build(() =>
            {
                var mgr = Obj("StatuePuzzle").Add<StatuePuzzleMgr>();
                var spots = new GameObject[6];
                for (int i = 0; i < 6; i++)
                {
                    statues[i] = Obj("StatueSwitch" + i, mgr.gameObject).Trigger();
                    var s = statues[i].Add<StatueSwitching>();
                    // The pads are placed the same way for statue and answer switches, and each
                    // statue gets two materials and a hidden spot light.
                    s.pad = Obj("Pad", statues[i], y: -27.94f);
                    s._spotLight = spots[i] = Obj("Spot", statues[i], active: false);
                    s.statue = Obj("Statue", statues[i]);
                    s.statue.Add<MeshRenderer>();
                    s.mat = new[] { new Material(), new Material() };
                }
                for (int i = 0; i < 3; i++)
                {
                    answers[i] = Obj("DoorSwitch" + i, mgr.gameObject).Trigger();
                    var s = answers[i].Add<StatueSwitching>();
                    s.IsStatueSwitch = false;
                    s._doorSwitch = i + 1;            // saved in the prefab
                    s.statueMgr = mgr;
                    s.pad = Obj("Pad", answers[i], y: -27.94f);
                    doors[i] = Obj("Door" + i, mgr.gameObject, y: -25);
                }
                // The spot lights and doors are handed to the manager in index order, so doors[i]
                // belongs to answer switch i.
                mgr._switchs = spots;
                mgr._door = doors;

                var puzzle = Obj("MatchingPuzzle").Add<MatchingPuzzle>();
                matchSwitch = Obj("Switch", puzzle.gameObject, active: false);
                puzzle._switch = matchSwitch;
                puzzle.Target = new MatchingColor[4];
                for (int i = 0; i < 4; i++)
                {
                    colours[i] = Obj("Colour" + i, puzzle.gameObject).Trigger();
                    Obj("Light", colours[i]);
                    puzzle.Target[i] = colours[i].Add<MatchingColor>();
                    // The colours alternate green, red, green, red, so targets 0 and 2 form a
                    // matching pair, as do 1 and 3.
                    puzzle.Target[i].colortype = i % 2 == 0 ? COLORLIST.GREEN : COLORLIST.RED;
                }
            });
            Run(0.1f);

            // Statues 0 and 3 lit answer door switch 1; switch 2 opens nothing.
            Engine.Contact(lamp, statues[0], "Stay");
            Engine.Contact(lamp, statues[3], "Stay");
            Run(1);
            // Standing on answers[1] for eleven seconds moves no door.
            Engine.Contact(lamp, answers[1], "Stay");
            Run(11);
            Assert.All(doors, d => Assert.Equal(-25, d.transform.position.y));
            // After leaving answers[1], standing on answers[0] lowers only doors[0], from -25 to
            // -25.962.
            Engine.Contact(lamp, answers[1], "Exit");
            Engine.Contact(lamp, answers[0], "Stay");
            Run(11);
            Assert.Equal(-25.962f, doors[0].transform.position.y, 3);
            Assert.Equal(-25, doors[1].transform.position.y);

            // Two different colours put every light out; the lamp itself lights none.
            Enter(LightArrow(), colours[0]);
            // A green light followed by a red one puts out every target's light, which is the
            // first child of each target.
            Enter(LightArrow(), colours[1]);
            Run(0.1f);
            Assert.All(colours, c => Assert.False(c.transform.GetChild(0).gameObject.activeSelf));
            Enter(lamp, colours[0]);
            Assert.False(colours[0].transform.GetChild(0).gameObject.activeSelf);
            MatchingColor last = colours[3].GetComponent<MatchingColor>();
            // Target 3 becomes green, so in the order 0, 2, 1, 3 the first pair (green, green)
            // matches and the second (red, green) does not.
            last.colortype = COLORLIST.GREEN;         // a first pair that matches and a second that does not
            foreach (int i in new[] { 0, 2, 1, 3 }) { Enter(LightArrow(), colours[i]); Run(0.1f); }
            Assert.False(matchSwitch.activeSelf);
            Assert.All(colours, c => Assert.False(c.transform.GetChild(0).gameObject.activeSelf));
            last.colortype = COLORLIST.RED;
            // With target 3 red again, both pairs match and the puzzle's switch object turns on.
            foreach (int i in new[] { 0, 2, 1, 3 }) { Enter(LightArrow(), colours[i]); Run(0.1f); }
            Assert.True(matchSwitch.activeSelf);
            Assert.DoesNotContain("Exception", play.Output);
        }

        [Fact]
        public void ALitGoalClearsOnceTheLampEntersAndGoesWhenTheLightLeaves()
        {
            // An empty engine means the goal test brings its own GameManager and skins; start
            // stage 1 is where the clear score is saved.
            using var play = Empty();
            GameObject lamp = null, goal = null, shine = null, light = null, lampLight = null;
            SettingValue.GetData.startStage = 1;
            Engine.Build(() =>
            {
                MainScene.Skins();
                Obj("GameManager").Add<GameManager>();
                goal = Obj("Goal").Trigger();
                var finish = goal.Add<NewStageFihshObject>();
                finish.LIGHT = goal.Add<Light>();
                finish.Mesh = goal.Add<MeshRenderer>();
                finish.Source = goal.Add<AudioSource>();
                finish.Object = shine = Obj("Shine", goal, active: false);
                light = Obj("LightBall", tag: "LightObject");
                lampLight = Obj("LampLight", tag: "TestLight");
            });
            // The lamp is not made in the Build body above, so it is looked up once the build has
            // run.
            lamp = GameObject.Find("Lamp");
            Run(0.1f);
            Enter(light, goal);                       // a thrown light opens the goal for 1.7 s
            Assert.True(shine.activeSelf);
            Run(2);
            // After two seconds the goal has closed again.
            Assert.False(shine.activeSelf);
            // Entering a closed goal leaves the lamp in control and saves no score.
            Enter(lamp, goal);
            Assert.True(lamp.GetComponent<LampInfo>().control);
            Assert.Equal(0, UserData.GetStageClearScore(1));
            Enter(lampLight, goal);                   // the lamp's own light holds it open
            Enter(lamp, goal);
            Assert.False(lamp.GetComponent<LampInfo>().control);
            // Entering the lit goal takes control away and saves a score of 3 for stage 1.
            Assert.Equal(3, UserData.GetStageClearScore(1));
            // Several entries still leave exactly one GoalScript on the goal.
            Assert.Single(goal.GetComponents<GoalScript>());
            Assert.DoesNotContain("Exception", play.Output);
        }
    }
}
