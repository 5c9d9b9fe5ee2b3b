/*
 * Builds moving and hazard objects, then drives them with trigger contacts and timed frames. The
 * tests check the lamp's death flag, objects being destroyed, collider and material changes, and
 * reset transforms. Some tests start an empty engine and add a GameManager or BrightenMgr
 * themselves; others play "Main", which already holds the lamp and the camera. StageKit supplies
 * the objects, and every test ends by requiring that no "Exception" text was printed.
 */
using Example;
using UnityEngine;
using Xunit;
using static Tests.StageKit;

namespace Tests
{
    /// <summary>Moving and hazard objects.</summary>
    public class StageObjectTests
    {
        [Fact]
        public void FallingRocksDropOnceStartedAndKillTheLamp()
        {
            using var play = Empty();
            GameObject lamp = null, start = null, box = null;
            CreateDownObject creator = null;
            Engine.Build(() =>
            {
                MainScene.Skins();
                Obj("GameManager").Add<GameManager>();
                box = Obj("Box", tag: "GROUND");
                GameObject rock = Engine.Prefab("Rock");
                rock.Add<Rigidbody>();
                rock.Add<DownObjectBox>();
                creator = Obj("Creator", y: 10).Add<CreateDownObject>();
                creator.Object = rock;
                // One rock every second, at most two; they spawn at the creator's height of 10.
                creator.CreateTime = 1;
                creator.MaxCreateCount = 2;
                start = Obj("StartDown");
                start.Add<StartDownObject>().CreateObject = new[] { creator };
            });
            lamp = GameObject.Find("Lamp");
            // For two seconds before the start trigger nothing falls, and a ground box entering
            // the trigger starts nothing either.
            Run(2);
            Enter(box, start);
            Run(2);
            Assert.Empty(GameObject.FindObjectsOfType<DownObjectBox>());
            Enter(lamp, start);
            // After 1.1 seconds, two rocks exist, both at y = 10.
            Run(1.1f);
            DownObjectBox[] rocks = GameObject.FindObjectsOfType<DownObjectBox>();
            Assert.Equal(2, rocks.Length);
            Assert.Equal(10, rocks[0].transform.position.y);
            // A rock touching the lamp sets its death flag.
            Enter(rocks[0].gameObject, lamp);
            Assert.True(lamp.GetComponent<LampInfo>().isDie);
            Assert.DoesNotContain("Exception", play.Output);
        }

        [Fact]
        public void RocksLandOnlyOnLitGroundAndHiddenObjectsShowWhileLit()
        {
            using var play = Empty();
            GameObject ground = null, screen = null, light = null, hidden = null;
            var rocks = new GameObject[3];
            Material shown = new Material { name = "base" }, hiddenLook = new Material { name = "hide" };
            Engine.Build(() =>
            {
                // The manager object is named GameManager but holds only BrightenMgr.
                Obj("GameManager").Add<BrightenMgr>();
                Lamp();
                ground = Obj("Ground", tag: "GROUND");
                screen = Obj("Screen", tag: "GROUND");
                screen.Add<ScreenLightObject>();
                // The light is a trigger tagged LightObject; it is what lights the screen and the
                // hidden floor.
                light = Obj("LampLight", tag: "LightObject").Trigger();
                for (int i = 0; i < 3; i++)
                {
                    rocks[i] = Obj("Rock" + i);
                    rocks[i].Add<Rigidbody>();
                    rocks[i].Add<DownObjectBox>();
                }
                hidden = Obj("HiddenFloor");
                hidden.Add<BoxCollider>();
                hidden.Add<MeshRenderer>();
                var h = hidden.Add<HideObjects>();
                h._base = shown;
                h._hide = hiddenLook;
                // An empty InGround array gives the hidden floor nothing extra to switch.
                h.InGround = new GameObject[0];
            });
            Run(0.1f);
            Enter(rocks[0], ground);                  // plain ground: the rock lands
            Enter(rocks[1], screen);                  // an unlit screen: it falls on through
            Enter(light, screen);
            Enter(rocks[2], screen);                  // a lit screen: it lands
            Run(1);
            // Rocks 0 and 2 are gone within a second; rock 1 survives that second and is gone by
            // 3.1 seconds.
            Assert.False(rocks[0]);
            Assert.True(rocks[1]);
            Assert.False(rocks[2]);
            Run(2.1f);
            Assert.False(rocks[1]);

            Collider col = hidden.GetComponent<Collider>();
            // Touching ground leaves the floor a trigger, so nothing stands on it.
            Enter(ground, hidden);
            Assert.True(col.isTrigger);
            // The light makes the floor solid and gives it the base material; after 1.6 seconds it
            // is a trigger again with the hide material.
            Enter(light, hidden);
            Assert.False(col.isTrigger);
            Assert.Same(shown, hidden.GetComponent<Renderer>().material);
            Run(1.6f);
            Assert.True(col.isTrigger);
            Assert.Same(hiddenLook, hidden.GetComponent<Renderer>().material);
            Assert.DoesNotContain("Exception", play.Output);
        }

        [Fact]
        public void AMonsterSetsOffTheExplosionOnceAndWaterPutsTheBoxesBackAsTheyStood()
        {
            using var play = new Play("Main");
            GameObject barrel = null, piece = null, monster = null, plank = null, box = null, water = null;
            Engine.Build(() =>
            {
                barrel = Obj("Barrel");
                piece = Obj("Piece", active: false);
                piece.Add<Rigidbody>();
                var explosion = barrel.Add<ExplosionObjects>();
                explosion.tempObject = Obj("Pieces");
                explosion.explosionEffect = new[] { piece };
                monster = Obj("Monster", tag: "Monster");
                GameObject boxes = Obj("Boxes");
                box = Obj("Box", boxes, x: 2);
                box.Add<Rigidbody>();
                plank = Obj("Plank", x: 5);
                plank.Add<Rigidbody>();
                plank.Add<stage2ReSetBox>().ReSetBox = box;
                water = Obj("Water");
            });
            Run(0.1f);
            // The monster entering the barrel turns the piece on; IsExplosion is then set directly
            // before the push is checked.
            Enter(monster, barrel);
            Assert.True(piece.activeSelf);
            barrel.GetComponent<ExplosionObjects>().IsExplosion = true;
            Run(0.1f);
            Vector3 pushed = piece.GetComponent<Rigidbody>().velocity;
            // The first push sends the piece upward.
            Assert.True(pushed.y > 0);
            Run(1);
            Assert.Equal(pushed, piece.GetComponent<Rigidbody>().velocity);   // one push, not one a frame

            // The box is moved, tilted and set spinning so the reset can be seen on position,
            // rotation and spin.
            box.transform.position = new Vector3(2, -4, 0);
            box.transform.rotation = Quaternion.Euler(0, 0, 45);
            box.GetComponent<Rigidbody>().angularVelocity = new Vector3(0, 0, 3);
            Enter(plank, water);
            Run(0.2f);
            // Two tenths of a second after the plank reaches the water, the box is back at (2, 0,
            // 0), upright, with no spin.
            Assert.Equal(new Vector3(2, 0, 0), box.transform.position);
            Assert.Equal(Quaternion.identity, box.transform.rotation);
            Assert.Equal(Vector3.zero, box.GetComponent<Rigidbody>().angularVelocity);
            Assert.DoesNotContain("Exception", play.Output);
        }

        [Fact]
        public void ALightCarriedToAPlainTargetGoesAndACameraTourHandsBackALampThatWasHeld()
        {
            using var play = new Play("Main");
            GameObject lamp = GameObject.Find("Lamp"), camera = GameObject.Find("Main Camera"), carrier = null, tour = null;
            Engine.Build(() =>
            {
                carrier = Obj("SmallLight", x: 1);
                var move = carrier.Add<MoveSmallLight>();
                // The small light is carried from x 1 to a plain target at x 3.
                move.TagerObject = Obj("Target", x: 3);
                tour = Obj("CameraTour", x: 2);
                var cam = tour.Add<NewStageCam>();
                cam.MoveObject = new[] { Obj("Sight", x: 8) };
                cam.MoveTime = new[] { 1f };
            });
            Run(0.1f);
            Enter(lamp, carrier);
            Run(1.5f);
            Assert.False(carrier);                    // arrived with no spider soul to tell: it is gone

            // The lamp is made kinematic before the tour, matching "a lamp that was held" in the
            // test name.
            lamp.GetComponent<Rigidbody>().isKinematic = true;
            Vector3 start = camera.transform.position;
            Enter(lamp, tour);
            // A one-second tour to x 8; after 4.3 seconds the camera is back where it started and
            // the lamp has control again.
            Run(4.3f);
            Assert.Equal(start, camera.transform.position);
            Assert.True(lamp.GetComponent<LampInfo>().control);
            Assert.DoesNotContain("Exception", play.Output);
        }
    }
}
