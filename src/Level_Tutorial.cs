/*
 * Base for the tutorial levels that stores a per-level best time on a win and turns those stored
 * times into achievement progress. Win writes a "time_" key named after the selected level.
 * CheckAchievements treats the mere presence of such keys as completion, counting six levels per
 * achievement and saving the fraction under keys "ach00" to "ach05".
 */
using UnityEngine;

public class Level_Tutorial : Level_Replay
{
	public override void Win()
	{
		// Keeps the lowest time: the value is written when no time exists yet or the new LevelTime
		// beats it, so a slower replay leaves the record unchanged.
		if (!PlayerPrefs.HasKey("time_" + Master.SelectedLevelName) || LevelTime < PlayerPrefs.GetFloat("time_" + Master.SelectedLevelName))
		{
			PlayerPrefs.SetFloat("time_" + Master.SelectedLevelName, LevelTime);
		}
		// The record is saved before base.Win runs, so the key already exists for any code reached
		// from there.
		base.Win();
	}
	
	public override bool CheckAchievements()
	{
		// A stored value of 1 or more marks the achievement as earned, so its whole block is
		// skipped; this keeps it from being added to AchievementsUnlocked again on later calls.
		if (PlayerPrefs.GetFloat("ach00", 0f) < 1f)
		{
			float tutorialProgress = 0f;
			if (PlayerPrefs.HasKey("time_Tutorial0"))
			{
				tutorialProgress += 1f;
			}
			if (PlayerPrefs.HasKey("time_Tutorial1"))
			{
				tutorialProgress += 1f;
			}
			if (PlayerPrefs.HasKey("time_Tutorial2"))
			{
				tutorialProgress += 1f;
			}
			if (PlayerPrefs.HasKey("time_Tutorial3"))
			{
				tutorialProgress += 1f;
			}
			if (PlayerPrefs.HasKey("time_Tutorial4"))
			{
				tutorialProgress += 1f;
			}
			if (PlayerPrefs.HasKey("time_Tutorial5"))
			{
				tutorialProgress += 1f;
			}
			// Only key presence counts, not the time stored; for example four of the six tutorial
			// keys give 4 / 6 ≈ 0.667, which is saved as progress, and all six give exactly 1.
			tutorialProgress /= 6f;
			PlayerPrefs.SetFloat("ach00", tutorialProgress);
			if (tutorialProgress >= 1f)
			{
				// Reached only on the call where progress first hits 1, since the stored 1 skips
				// this block afterwards.
				AchievementsUnlocked.Add("ach00");
			}
		}
		// Each following block repeats the same count for one mission series,
		// "time_levelNMission01" to "06", stored under "ach0N".
		if (PlayerPrefs.GetFloat("ach01", 0f) < 1f)
		{
			float level1Progress = 0f;
			if (PlayerPrefs.HasKey("time_level1Mission01"))
			{
				level1Progress += 1f;
			}
			if (PlayerPrefs.HasKey("time_level1Mission02"))
			{
				level1Progress += 1f;
			}
			if (PlayerPrefs.HasKey("time_level1Mission03"))
			{
				level1Progress += 1f;
			}
			if (PlayerPrefs.HasKey("time_level1Mission04"))
			{
				level1Progress += 1f;
			}
			if (PlayerPrefs.HasKey("time_level1Mission05"))
			{
				level1Progress += 1f;
			}
			if (PlayerPrefs.HasKey("time_level1Mission06"))
			{
				level1Progress += 1f;
			}
			level1Progress /= 6f;
			PlayerPrefs.SetFloat("ach01", level1Progress);
			if (level1Progress >= 1f)
			{
				AchievementsUnlocked.Add("ach01");
			}
		}
		if (PlayerPrefs.GetFloat("ach02", 0f) < 1f)
		{
			float level2Progress = 0f;
			if (PlayerPrefs.HasKey("time_level2Mission01"))
			{
				level2Progress += 1f;
			}
			if (PlayerPrefs.HasKey("time_level2Mission02"))
			{
				level2Progress += 1f;
			}
			if (PlayerPrefs.HasKey("time_level2Mission03"))
			{
				level2Progress += 1f;
			}
			if (PlayerPrefs.HasKey("time_level2Mission04"))
			{
				level2Progress += 1f;
			}
			if (PlayerPrefs.HasKey("time_level2Mission05"))
			{
				level2Progress += 1f;
			}
			if (PlayerPrefs.HasKey("time_level2Mission06"))
			{
				level2Progress += 1f;
			}
			level2Progress /= 6f;
			PlayerPrefs.SetFloat("ach02", level2Progress);
			if (level2Progress >= 1f)
			{
				AchievementsUnlocked.Add("ach02");
			}
		}
		if (PlayerPrefs.GetFloat("ach03", 0f) < 1f)
		{
			float level3Progress = 0f;
			if (PlayerPrefs.HasKey("time_level3Mission01"))
			{
				level3Progress += 1f;
			}
			if (PlayerPrefs.HasKey("time_level3Mission02"))
			{
				level3Progress += 1f;
			}
			if (PlayerPrefs.HasKey("time_level3Mission03"))
			{
				level3Progress += 1f;
			}
			if (PlayerPrefs.HasKey("time_level3Mission04"))
			{
				level3Progress += 1f;
			}
			if (PlayerPrefs.HasKey("time_level3Mission05"))
			{
				level3Progress += 1f;
			}
			if (PlayerPrefs.HasKey("time_level3Mission06"))
			{
				level3Progress += 1f;
			}
			level3Progress /= 6f;
			PlayerPrefs.SetFloat("ach03", level3Progress);
			if (level3Progress >= 1f)
			{
				AchievementsUnlocked.Add("ach03");
			}
		}
		if (PlayerPrefs.GetFloat("ach04", 0f) < 1f)
		{
			float level4Progress = 0f;
			if (PlayerPrefs.HasKey("time_level4Mission01"))
			{
				level4Progress += 1f;
			}
			if (PlayerPrefs.HasKey("time_level4Mission02"))
			{
				level4Progress += 1f;
			}
			if (PlayerPrefs.HasKey("time_level4Mission03"))
			{
				level4Progress += 1f;
			}
			if (PlayerPrefs.HasKey("time_level4Mission04"))
			{
				level4Progress += 1f;
			}
			if (PlayerPrefs.HasKey("time_level4Mission05"))
			{
				level4Progress += 1f;
			}
			if (PlayerPrefs.HasKey("time_level4Mission06"))
			{
				level4Progress += 1f;
			}
			level4Progress /= 6f;
			PlayerPrefs.SetFloat("ach04", level4Progress);
			if (level4Progress >= 1f)
			{
				AchievementsUnlocked.Add("ach04");
			}
		}
		if (PlayerPrefs.GetFloat("ach05", 0f) < 1f)
		{
			float level5Progress = 0f;
			if (PlayerPrefs.HasKey("time_level5Mission01"))
			{
				level5Progress += 1f;
			}
			if (PlayerPrefs.HasKey("time_level5Mission02"))
			{
				level5Progress += 1f;
			}
			if (PlayerPrefs.HasKey("time_level5Mission03"))
			{
				level5Progress += 1f;
			}
			if (PlayerPrefs.HasKey("time_level5Mission04"))
			{
				level5Progress += 1f;
			}
			if (PlayerPrefs.HasKey("time_level5Mission05"))
			{
				level5Progress += 1f;
			}
			if (PlayerPrefs.HasKey("time_level5Mission06"))
			{
				level5Progress += 1f;
			}
			level5Progress /= 6f;
			PlayerPrefs.SetFloat("ach05", level5Progress);
			if (level5Progress >= 1f)
			{
				AchievementsUnlocked.Add("ach05");
			}
		}
		// True when the list holds any entry, including entries that were already in
		// AchievementsUnlocked before this call.
		return AchievementsUnlocked.Count > 0;
	}
}
