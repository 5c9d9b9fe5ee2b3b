// Stand-in for the CloudOnce plug-in (Trollpants.CloudOnce): the game's achievements (a generated class in
// real projects). Unlock records an achievement once and prints "[CloudOnce] Achievement unlocked: <name>"
// the first time only.
using System;
using System.Collections.Generic;

namespace Trollpants.CloudOnce
{
    public class UnifiedAchievement
    {
        static readonly HashSet<string> unlocked = new HashSet<string>();
        readonly string name;
        public UnifiedAchievement(string name) { this.name = name; }

        public void Unlock()
        {
            // Only keeps the name in a static set shared by every instance and prints on the first
            // unlock, whereas the real CloudOnce Unlock reports the achievement to the platform's
            // game service.
            if (unlocked.Add(name)) Console.WriteLine("[CloudOnce] Achievement unlocked: " + name);
        }
    }

    public static class Achievements
    {
        public static readonly UnifiedAchievement Ach_01 = new UnifiedAchievement("Ach_01");
        public static readonly UnifiedAchievement Ach_02 = new UnifiedAchievement("Ach_02");
        public static readonly UnifiedAchievement Ach_03 = new UnifiedAchievement("Ach_03");
        public static readonly UnifiedAchievement Ach_04 = new UnifiedAchievement("Ach_04");
        public static readonly UnifiedAchievement Ach_05 = new UnifiedAchievement("Ach_05");
        public static readonly UnifiedAchievement Ach_06 = new UnifiedAchievement("Ach_06");
        public static readonly UnifiedAchievement Ach_07 = new UnifiedAchievement("Ach_07");
        public static readonly UnifiedAchievement Ach_08 = new UnifiedAchievement("Ach_08");
        public static readonly UnifiedAchievement Ach_09 = new UnifiedAchievement("Ach_09");
        public static readonly UnifiedAchievement Ach_10 = new UnifiedAchievement("Ach_10");
        public static readonly UnifiedAchievement Ach_11 = new UnifiedAchievement("Ach_11");
        public static readonly UnifiedAchievement Ach_12 = new UnifiedAchievement("Ach_12");
        public static readonly UnifiedAchievement Ach_13 = new UnifiedAchievement("Ach_13");
        public static readonly UnifiedAchievement Ach_14 = new UnifiedAchievement("Ach_14");
        public static readonly UnifiedAchievement Ach_15 = new UnifiedAchievement("Ach_15");
        public static readonly UnifiedAchievement InApp_01 = new UnifiedAchievement("InApp_01");
    }
}
