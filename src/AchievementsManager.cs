/*
 * Checks saved progress read through UserData and unlocks CloudOnce achievements whose conditions
 * hold. Every method is static, keeps no state and re-evaluates all of its conditions on each
 * call, so a caller can run it whenever progress changes. Stage clear scores drive the clear
 * achievements, the user level drives a cumulative ladder, and the ads flag drives the in-app one.
 */
using UnityEngine;
using Trollpants.CloudOnce;

public class AchievementsManager : MonoBehaviour {
	public static void NormalClearAchievements()
	{
		// Each check here looks only at the last stage of one group that HardClearAchievements
		// covers (6, 13, 18 and 23), and any score of at least 1 on that stage is enough.
		if (UserData.GetStageClearScore(6) >= 1)//스테이지 1클리어
		{
			
			Trollpants.CloudOnce.Achievements.Ach_01.Unlock();
		}
		if (UserData.GetStageClearScore(13) >= 1)//스테이지 2클리어
		{
			Trollpants.CloudOnce.Achievements.Ach_02.Unlock();
		}
		if (UserData.GetStageClearScore(18) >= 1)//스테이지 3클리어
		{
			Trollpants.CloudOnce.Achievements.Ach_03.Unlock();
		}
		if (UserData.GetStageClearScore(23) >= 1)//스테이지 4클리어
		{
			Trollpants.CloudOnce.Achievements.Ach_04.Unlock();
		}

	}
	public static void HardClearAchievements()
	{
		// A group counts only when every stage in it scores exactly 3. Stages 1 to 6, 7 to 13, 14
		// to 18 and 19 to 23 form the four groups, so one stage below 3 blocks its whole group.
		if (UserData.GetStageClearScore(1) == 3 && UserData.GetStageClearScore(2) == 3 &&
			UserData.GetStageClearScore(3) == 3 && UserData.GetStageClearScore(4) == 3 &&
			UserData.GetStageClearScore(5) == 3 && UserData.GetStageClearScore(6) == 3)
		{
			Trollpants.CloudOnce.Achievements.Ach_05.Unlock();
        }
		if (UserData.GetStageClearScore(7) == 3 && UserData.GetStageClearScore(8) == 3 &&
				UserData.GetStageClearScore(9) == 3 && UserData.GetStageClearScore(10) == 3 &&
				UserData.GetStageClearScore(11) == 3 && UserData.GetStageClearScore(12) == 3 &&
				UserData.GetStageClearScore(13) == 3)
		{
			Trollpants.CloudOnce.Achievements.Ach_06.Unlock();
        }
		if (UserData.GetStageClearScore(14) == 3 && UserData.GetStageClearScore(15) == 3 &&
				UserData.GetStageClearScore(16) == 3 && UserData.GetStageClearScore(17) == 3 &&
				UserData.GetStageClearScore(18) == 3)
		{
			Trollpants.CloudOnce.Achievements.Ach_07.Unlock();
        }

		if (UserData.GetStageClearScore(19) == 3 && UserData.GetStageClearScore(20) == 3 &&
				UserData.GetStageClearScore(21) == 3 && UserData.GetStageClearScore(22) == 3 &&
				UserData.GetStageClearScore(23) == 3)
		{
			Trollpants.CloudOnce.Achievements.Ach_08.Unlock();
        }
	}
	public static void BuySkinAchievements()
	{
		// The thresholds are cumulative: level 3 passes the first four checks and unlocks Ach_09
		// through Ach_12, and any level of 0 or more passes this first one.
		if (UserData.GetUserLevel() >= 0)
		{
			Trollpants.CloudOnce.Achievements.Ach_09.Unlock();
        }	
		if (UserData.GetUserLevel() >= 1)
		{
			Trollpants.CloudOnce.Achievements.Ach_10.Unlock();
		}	
		if (UserData.GetUserLevel() >= 2)
		{
			Trollpants.CloudOnce.Achievements.Ach_11.Unlock();
        }	
		if (UserData.GetUserLevel() >= 3)
		{
			Trollpants.CloudOnce.Achievements.Ach_12.Unlock();
        }
		if (UserData.GetUserLevel() >= 4)
		{
			Trollpants.CloudOnce.Achievements.Ach_13.Unlock();
        }
		if (UserData.GetUserLevel() >= 5)
		{
			Trollpants.CloudOnce.Achievements.Ach_14.Unlock();
        }
		if (UserData.GetUserLevel() >= 6) 
		{
			Trollpants.CloudOnce.Achievements.Ach_15.Unlock();
        }
	}
	public static void InAppAchievements()
	{
		// Unlocks only when GetUserIsAds returns false.
		if (!UserData.GetUserIsAds())
		{
			Trollpants.CloudOnce.Achievements.InApp_01.Unlock();
        }
	}
}
