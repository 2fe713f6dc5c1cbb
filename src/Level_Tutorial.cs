using UnityEngine;

public class Level_Tutorial : Level_Replay
{
	public override void Win()
	{
		// A best time is written when no time is stored yet for this level or the new time is
		// lower; the stored key's presence also marks the level as completed.
		if (!PlayerPrefs.HasKey("time_" + Master.SelectedLevelName) || LevelTime < PlayerPrefs.GetFloat("time_" + Master.SelectedLevelName))
		{
			PlayerPrefs.SetFloat("time_" + Master.SelectedLevelName, LevelTime);
		}
		// Runs after saving so the base win logic and achievement checks see this level's key.
		base.Win();
	}
	
	/// <summary>
	/// Each achievement value is the fraction of its six levels with a stored time, e.g. four
	/// completed gives 4/6 ≈ 0.67; reaching 1 unlocks it.
	/// </summary>
	public override bool CheckAchievements()
	{
		// Achievements already at 1 are skipped, so an unlocked one is never recomputed or added
		// twice.
		if (PlayerPrefs.GetFloat("ach00", 0f) < 1f)
		{
			float num = 0f;
			if (PlayerPrefs.HasKey("time_Tutorial0"))
			{
				num += 1f;
			}
			if (PlayerPrefs.HasKey("time_Tutorial1"))
			{
				num += 1f;
			}
			if (PlayerPrefs.HasKey("time_Tutorial2"))
			{
				num += 1f;
			}
			if (PlayerPrefs.HasKey("time_Tutorial3"))
			{
				num += 1f;
			}
			if (PlayerPrefs.HasKey("time_Tutorial4"))
			{
				num += 1f;
			}
			if (PlayerPrefs.HasKey("time_Tutorial5"))
			{
				num += 1f;
			}
			// Dividing by the six keys checked above; adding a level to a group means changing
			// this divisor too.
			num /= 6f;
			// Progress is saved even when below 1, so partial progress persists between sessions.
			PlayerPrefs.SetFloat("ach00", num);
			if (num >= 1f)
			{
				AchievementsUnlocked.Add("ach00");
			}
		}
		if (PlayerPrefs.GetFloat("ach01", 0f) < 1f)
		{
			float num2 = 0f;
			if (PlayerPrefs.HasKey("time_level1Mission01"))
			{
				num2 += 1f;
			}
			if (PlayerPrefs.HasKey("time_level1Mission02"))
			{
				num2 += 1f;
			}
			if (PlayerPrefs.HasKey("time_level1Mission03"))
			{
				num2 += 1f;
			}
			if (PlayerPrefs.HasKey("time_level1Mission04"))
			{
				num2 += 1f;
			}
			if (PlayerPrefs.HasKey("time_level1Mission05"))
			{
				num2 += 1f;
			}
			if (PlayerPrefs.HasKey("time_level1Mission06"))
			{
				num2 += 1f;
			}
			num2 /= 6f;
			PlayerPrefs.SetFloat("ach01", num2);
			if (num2 >= 1f)
			{
				AchievementsUnlocked.Add("ach01");
			}
		}
		if (PlayerPrefs.GetFloat("ach02", 0f) < 1f)
		{
			float num3 = 0f;
			if (PlayerPrefs.HasKey("time_level2Mission01"))
			{
				num3 += 1f;
			}
			if (PlayerPrefs.HasKey("time_level2Mission02"))
			{
				num3 += 1f;
			}
			if (PlayerPrefs.HasKey("time_level2Mission03"))
			{
				num3 += 1f;
			}
			if (PlayerPrefs.HasKey("time_level2Mission04"))
			{
				num3 += 1f;
			}
			if (PlayerPrefs.HasKey("time_level2Mission05"))
			{
				num3 += 1f;
			}
			if (PlayerPrefs.HasKey("time_level2Mission06"))
			{
				num3 += 1f;
			}
			num3 /= 6f;
			PlayerPrefs.SetFloat("ach02", num3);
			if (num3 >= 1f)
			{
				AchievementsUnlocked.Add("ach02");
			}
		}
		if (PlayerPrefs.GetFloat("ach03", 0f) < 1f)
		{
			float num4 = 0f;
			if (PlayerPrefs.HasKey("time_level3Mission01"))
			{
				num4 += 1f;
			}
			if (PlayerPrefs.HasKey("time_level3Mission02"))
			{
				num4 += 1f;
			}
			if (PlayerPrefs.HasKey("time_level3Mission03"))
			{
				num4 += 1f;
			}
			if (PlayerPrefs.HasKey("time_level3Mission04"))
			{
				num4 += 1f;
			}
			if (PlayerPrefs.HasKey("time_level3Mission05"))
			{
				num4 += 1f;
			}
			if (PlayerPrefs.HasKey("time_level3Mission06"))
			{
				num4 += 1f;
			}
			num4 /= 6f;
			PlayerPrefs.SetFloat("ach03", num4);
			if (num4 >= 1f)
			{
				AchievementsUnlocked.Add("ach03");
			}
		}
		if (PlayerPrefs.GetFloat("ach04", 0f) < 1f)
		{
			float num5 = 0f;
			if (PlayerPrefs.HasKey("time_level4Mission01"))
			{
				num5 += 1f;
			}
			if (PlayerPrefs.HasKey("time_level4Mission02"))
			{
				num5 += 1f;
			}
			if (PlayerPrefs.HasKey("time_level4Mission03"))
			{
				num5 += 1f;
			}
			if (PlayerPrefs.HasKey("time_level4Mission04"))
			{
				num5 += 1f;
			}
			if (PlayerPrefs.HasKey("time_level4Mission05"))
			{
				num5 += 1f;
			}
			if (PlayerPrefs.HasKey("time_level4Mission06"))
			{
				num5 += 1f;
			}
			num5 /= 6f;
			PlayerPrefs.SetFloat("ach04", num5);
			if (num5 >= 1f)
			{
				AchievementsUnlocked.Add("ach04");
			}
		}
		if (PlayerPrefs.GetFloat("ach05", 0f) < 1f)
		{
			float num6 = 0f;
			if (PlayerPrefs.HasKey("time_level5Mission01"))
			{
				num6 += 1f;
			}
			if (PlayerPrefs.HasKey("time_level5Mission02"))
			{
				num6 += 1f;
			}
			if (PlayerPrefs.HasKey("time_level5Mission03"))
			{
				num6 += 1f;
			}
			if (PlayerPrefs.HasKey("time_level5Mission04"))
			{
				num6 += 1f;
			}
			if (PlayerPrefs.HasKey("time_level5Mission05"))
			{
				num6 += 1f;
			}
			if (PlayerPrefs.HasKey("time_level5Mission06"))
			{
				num6 += 1f;
			}
			num6 /= 6f;
			PlayerPrefs.SetFloat("ach05", num6);
			if (num6 >= 1f)
			{
				AchievementsUnlocked.Add("ach05");
			}
		}
		// True when any achievement was unlocked by this or an earlier call, since the list is
		// only added to here.
		return AchievementsUnlocked.Count > 0;
	}
}
