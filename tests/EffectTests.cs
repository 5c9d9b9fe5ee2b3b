/*
 * Checks the timing of effect components that remove or put away their own objects. Each test
 * builds its objects inside Engine.Build, advances simulated time in steps with Run, and tests
 * each object with Unity's bool conversion, which is false once the object is destroyed. Shuriken
 * is the shared helper for the particle-effect cases.
 */
using Example;
using UnityEngine;
using Xunit;
using static Tests.StageKit;

namespace Tests
{
    /// <summary>Effects and small behaviours.</summary>
    public class EffectTests
    {
        /// <summary>
        /// Builds a non-looping particle object with a 1 s duration and 0.5 s particle lifetime, so
        /// its last particles can live until about 1.5 s. The auto-destruct component either
        /// destroys it or, with onlyDeactivate, only deactivates it.
        /// </summary>
        static GameObject Shuriken(string name, bool onlyDeactivate)
        {
            GameObject g = Obj(name);
            var ps = g.Add<ParticleSystem>();
            ps.loop = false;
            ps.duration = 1;
            ps.startLifetime = 0.5f;
            g.Add<CFX_ShurikenThreadFix>();
            g.Add<CFX_AutoDestructShuriken>().OnlyDeactivate = onlyDeactivate;
            return g;
        }

        [Fact]
        public void EffectsRemoveThemselvesOnTime()
        {
            using var play = Empty();
            GameObject cfx = null, auto = null, remover = null, self = null;
            Engine.Build(() =>
            {
                cfx = Shuriken("Hit", false);
                auto = Obj("Spark");
                auto.Add<AutoDestroy>().DestroyTime = 2;
                remover = Obj("Smoke");
                remover.Add<ef_autoRemover>().removeTime = 3;
                self = Obj("Flash");
                self.Add<DestroySelf>().destroyTime = 1;
            });
            // Run advances time cumulatively: 0.9, 1.5, 2.1 and 3.1 s. Each assert is placed
            // between the configured timers of 1, 2 and 3 s.
            Run(0.9f);
            Assert.True(self && cfx && auto && remover);
            Run(0.6f);
            Assert.False(self);
            Assert.True(cfx);                         // its particles still live
            Run(0.6f);
            Assert.False(cfx);
            Assert.False(auto);
            Assert.True(remover);
            Run(1);
            Assert.False(remover);
            Assert.DoesNotContain("Exception", play.Output);
        }

        [Fact]
        public void EffectsKeepWhatTheyShouldAndRemoveOnlyTheTaggedObject()
        {
            using var play = Empty();
            GameObject kept = null, parent = null, child = null, remover = null, lamp = null, box = null;
            Engine.Build(() =>
            {
                kept = Shuriken("Pooled", true);
                parent = Obj("Group");
                parent.Add<CFX_AutodestructWhenNoChildren>();
                child = Obj("Part", parent);
                lamp = Lamp();
                box = Obj("Box", tag: "GROUND");
                remover = Obj("Remover");
                remover.Add<DestoryObjects>().tagName = "Player";
            });
            // At 2.1 s the 1.5 s particle life is over, so the pooled effect has finished.
            Run(2.1f);
            Assert.True(kept);
            Assert.False(kept.activeSelf);            // OnlyDeactivate: put away, not destroyed
            Assert.True(parent);
            Object.Destroy(child);
            Run(0.1f);
            Assert.False(parent);
            // The box's tag is not the remover's tagName, so only the lamp is expected to vanish.
            Enter(box, remover);
            Enter(lamp, remover);
            Run(1.1f);
            Assert.True(box);
            Assert.True(remover);
            Assert.False(lamp);
            Assert.DoesNotContain("Exception", play.Output);
        }
    }
}
