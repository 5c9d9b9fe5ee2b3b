using Example;
using UnityEngine;
using Xunit;
using static Tests.StageKit;

namespace Tests
{
    /// <summary>J16: doors, switches and puzzles.</summary>
    public class StageDoorTests
    {
        [Fact]
        public void ALitDoorPairTeleportsTheLampAndGivesControlBack()
        {
            using var play = Empty();
            GameObject lamp = null, doorA = null, doorB = null, arrow = null, effB = null;
            Engine.Build(() =>
            {
                Obj("Main Camera").Add<CameraController>();
                lamp = Lamp();
                Resources.Register("MainGame/Prefab/Effect/Teleport", Engine.Prefab("Teleport"));
                GameObject stage = Obj("Stage");
                doorA = Obj("DoorA", stage, x: 2);
                doorB = Obj("DoorB", stage, x: 10, y: 5);
                GameObject effA = Obj("Eff", doorA, active: false);
                effB = Obj("Eff", doorB, active: false);
                foreach (var (d, other, eff) in new[] { (doorA, doorB, effA), (doorB, doorA, effB) })
                {
                    var door = d.Add<DoorObject>();
                    door.Type = BULLETTYPE.BOM;
                    door.Door = other;
                    door.OnEff = new[] { eff };
                }
                arrow = Obj("LightArrow", tag: "LightBoom");
                arrow.Add<EllipsoidParticleEmitter>().maxSize = 1;
            });
            Run(0.1f);

            Enter(lamp, doorB);                       // not lit yet: the lamp stays
            Assert.Equal(Vector3.zero, lamp.transform.position);

            Enter(arrow, doorA);                      // the light arrow lights both doors and is drawn in
            Assert.True(effB.activeSelf);
            Run(3);
            Assert.False(arrow);

            Enter(lamp, doorA);
            Assert.Equal(new Vector3(10, 5, 0.1f), lamp.transform.position);
            Assert.False(lamp.GetComponent<LampInfo>().control);
            Enter(lamp, doorB);                       // arriving at the other door does not send it back
            Assert.Equal(new Vector3(10, 5, 0.1f), lamp.transform.position);
            Run(2);
            Assert.True(lamp.GetComponent<LampInfo>().control);
            Assert.NotNull(GameObject.Find("Teleport(Clone)"));
            Assert.True(effB.activeSelf);
            Assert.DoesNotContain("Exception", play.Output);
        }
    }
}
