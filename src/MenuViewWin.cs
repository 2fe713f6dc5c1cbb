/*
 * Runs the end-of-level win screen. InitView resets the clock and sets up the Next button. Update
 * then waits four seconds of game time, calls activate to fill the summary, fades the summary
 * panel in over the next second, and freezes the game by setting Time.timeScale to 0 and turning
 * itself off. The button handlers do nothing while Master.RemoteControlled is set, and those that
 * load a scene first set timeScale back to 1.
 */
using UnityEngine;
using System;
using System.Linq;

public class MenuViewWin : MenuView
{
	public GameObject SummaryGo;
	public UIPanel SummaryPanel;
	
	public UILabel LblDescription;
	public UIButton BtnNext;
	
	public UILabel LblEndText;
	public UILabel LblText1;
	public UILabel LblText2;	
	public UILabel LblText3;
	
	public GameObject Stats1;
	public GameObject Stats2;
	public UILabel Lbl12;
	public UILabel Lbl22;
	public UILabel Lbl32;
	public UILabel Lbl42;
	public UILabel Lbl52;
	public UILabel Lbl12b;
	public UILabel Lbl22b;
	public UILabel Lbl32b;
	
	public UILabel LblTrofeo;
	public UILabel LblTrofeoDesc;
	public UISprite SprTrofeo;
	
	protected float timeElapsed = 0;
	
	public override void InitView()
	{
		base.InitView();
		// Time has to run here because Update counts Time.deltaTime, which stays zero while
		// timeScale is 0.
		Time.timeScale = 1;
		timeElapsed = 0;
		LblDescription.text = "   " + Localization.Get(string.Format("msg_{0}", Master.SelectedLevelName.ToLower()));
		
		// Next can only be pressed when the active level names a following level.
		if (string.IsNullOrEmpty(Level.ActiveLevel.NextLevel))
		{
			BtnNext.isEnabled = false;
		}
		else
		{
			BtnNext.isEnabled = true;
		}
		// If the summary is already showing, the fade is skipped: the panel gets full alpha, time
		// freezes and Update stops at once.
		if (SummaryGo.activeSelf)
		{
			SummaryPanel.alpha = 1.0f;
			Time.timeScale = 0;
			enabled = false;
		}
	}
	
	void Update()
	{
		if (timeElapsed < 4)
		{
			timeElapsed += Time.deltaTime;
		}
		else
		{
			// This runs on every frame after four seconds, but the activeSelf check inside
			// activate fills the labels only the first time.
			activate();
			if (timeElapsed < 5)
			{
				timeElapsed += Time.deltaTime;
				// Alpha follows the time past four seconds, so 4.5 s gives 0.5. Min keeps it from
				// going over 1.
				SummaryPanel.alpha = Mathf.Min(1.0f, timeElapsed - 4.0f);
			}
			else
			{
				SummaryPanel.alpha = 1.0f;
				Time.timeScale = 0;
				enabled = false;
			}
		}
	}
	
	void activate()
	{
		if (!SummaryGo.activeSelf)
		{
			SummaryGo.SetActive(true);
			SummaryPanel.gameObject.SetActive(true);
			
			// Any name that contains LandingCompetition gets the score view. The exact name uses
			// full base points for each wire and other matching names use half. A wire number
			// outside 0 to 4 leaves the base at 0.
			if (Master.SelectedLevelName.Contains("LandingCompetition"))
			{
				int BasePoints = 0;
				if (Master.SelectedLevelName == "LandingCompetition")
				{
					switch (Level.ActiveLevel.ActiveAircraft.WireNumber)
					{
						case 0: BasePoints = 3500; break;
						case 1: BasePoints = 5000; break;
						case 2: BasePoints = 7500; break;
						case 3: BasePoints = 10000; break;
						case 4: BasePoints = 5000; break;
					}
				}
				else
				{
					switch (Level.ActiveLevel.ActiveAircraft.WireNumber)
					{
						case 0: BasePoints = 1750; break;
						case 1: BasePoints = 2500; break;
						case 2: BasePoints = 3750; break;
						case 3: BasePoints = 5000; break;
						case 4: BasePoints = 2500; break;
					}
				}
				// Adds up saved slots LandScore1 to LandScore10, and a slot that is missing counts
				// as 0.
				int totalscore = 0;
				for (int i = 1; i <= 10; i++)
				{
					int score = PlayerPrefs.GetInt("LandScore" + i.ToString(), 0);
					totalscore += score;
				}
				// Wire 0 uses the text that has no wire number. Each whole second costs 10 points
				// and the result never drops below 0, so wire 2 at 123.7 s gives 7500 - 1230 =
				// 6270.
				if (Level.ActiveLevel.ActiveAircraft.WireNumber == 0)
				{
					LblEndText.text = string.Format(Master.AppCulture, Localization.Get("landingcompetitionwin"), BasePoints, Master.FormatTime(Level.ActiveLevel.LevelTime), Mathf.FloorToInt(Level.ActiveLevel.LevelTime) * -10, Mathf.Max(0, BasePoints - Mathf.FloorToInt(Level.ActiveLevel.LevelTime) * 10));
				}
				else
				{
					LblEndText.text = string.Format(Master.AppCulture, Localization.Get("landingcompetitionwincarrier"), Level.ActiveLevel.ActiveAircraft.WireNumber, BasePoints, Master.FormatTime(Level.ActiveLevel.LevelTime), Mathf.FloorToInt(Level.ActiveLevel.LevelTime) * -10, Mathf.Max(0, BasePoints - Mathf.FloorToInt(Level.ActiveLevel.LevelTime) * 10));
				}
				LblText3.text = string.Format(Master.AppCulture, Localization.Get("landingcompetitionscore"), totalscore);
				
				// lastSlot is the highest slot counted up from 1 without a gap, so with slots 1 to
				// 7 saved it is 7.
				int lastSlot = 0;
				for (int i = 1; i <= 10; i++)
				{
					if (!PlayerPrefs.HasKey("LandScore" + i.ToString()))
						break;
					lastSlot = i;
				}
				// The newest slot is listed first in green, the next four follow in white in
				// LblText1, and the rest go to LblText2. With lastSlot 7, slots 7 to 3 land in
				// LblText1 and slots 2 and 1 in LblText2.
				int k = 1;
				for (int i = lastSlot; i >= 1; i--)
				{
					int score = PlayerPrefs.GetInt("LandScore" + i.ToString(), 0);
					if (i == lastSlot)
					{
						LblText1.text += string.Format(Master.AppCulture, "[7CFC00]{0:00}: [b]{1:#,##0}[/b] pts\n", i, score);
					}
					else if (k > 5)
					{
						LblText2.text += string.Format(Master.AppCulture, "{0:00}: [b]{1:#,##0}[/b] pts\n", i, score);
					}
					else
					{
						LblText1.text += string.Format(Master.AppCulture, "[FFFFFF]{0:00}: [b]{1:#,##0}[/b] pts\n", i, score);
					}
					k++;
				}
				
				if (Level.ActiveLevel.NewRecord)
				{
					LblTrofeo.text = string.Empty;
					LblTrofeoDesc.text = Localization.Get("NEWRECORD");
					SprTrofeo.spriteName = string.Format("icon_achievement");
				}
			}
			else
			{
				Stats1.SetActive(true);
				Stats2.SetActive(true);
				
				Lbl12.text = Master.FormatTime(Level.ActiveLevel.LevelTime);
				
				float bestTime = PlayerPrefs.GetFloat(string.Format("time_{0}", Master.SelectedLevelName), 0);
				if (bestTime > 0)
				{
					Lbl22.text = Master.FormatTime(bestTime);
				}
				
				// Speeds are stored in m/s and shown in knots (1 kt = 0.514444 m/s), and altitude
				// is stored in metres and shown in feet. For example, 100 m/s shows as 194 kts.
				Lbl32.text = string.Format(Master.AppCulture, "{0:#,##0} kts", Level.ActiveLevel.SpeedMax/0.514444f);
				Lbl42.text = string.Format(Master.AppCulture, "{0:#,##0} kts", Level.ActiveLevel.SpeedAvg/0.514444f);
				Lbl52.text = string.Format(Master.AppCulture, "{0:#,##0} ft", Level.ActiveLevel.AltitudeAvg/0.3048f);
				
				// Each landing field is filled only when a value was recorded: a wire above 0, a
				// speed above 0 or a vertical speed other than 0. The vertical speed stays in m/s.
				if (Level.ActiveLevel.ActiveAircraft.WireNumber > 0)
				{
					Lbl32b.text = string.Format("{0}", Level.ActiveLevel.ActiveAircraft.WireNumber);
				}
				if (Level.ActiveLevel.LandingSpeed > 0)
				{
					Lbl12b.text = string.Format("{0:#,##0} kts", Level.ActiveLevel.LandingSpeed/0.514444f);
				}
				if (Level.ActiveLevel.LandingVerticalSpeed != 0)
				{
					Lbl22b.text = string.Format("{0:#,##0.0} m/s", Level.ActiveLevel.LandingVerticalSpeed);
				}
				
				if (Level.ActiveLevel.AchievementsUnlocked.Count > 0)
				{
					LblTrofeo.text = Localization.Get("ACHIEVEMENTS");
					LblTrofeoDesc.text = Localization.Get("NEWACHIEVEMENTS");
					SprTrofeo.spriteName = string.Format("icon_achievement");
				}
			}
		}
	}
	
	public void Home()
	{
		if (Master.RemoteControlled)
			return;
		
		if (Master.SelectedLevelName.Contains("LandingCompetition"))
		{
			Master.ActiveMenu = string.Empty;
		}
		else if (Level.ActiveLevel as Level_Mission != null || Level.ActiveLevel as Level_Tutorial != null)
		{
			Master.ActiveMenu = "Campaign";
		}
		else
		{
			Master.ActiveMenu = "FreeFlight";
		}
		MenuMaster.PlaySceneLevel("menu");
	}
	
	public void Restart()
	{
		if (Master.RemoteControlled)
			return;
		
		Time.timeScale = 1;
		
		if (Master.SelectedLevelName.Contains("LandingCompetition"))
		{
			// A new competition round picks a random aircraft and a random available scenario. The
			// integer form of Random.Range leaves out its upper bound, so the index always falls
			// inside the array.
			ScenarioItem[] scenarios = Master.ScenariosAvailable.ToArray();
			Master.Aircraft = Master.GetRandomAircraft();
			Master.SelectedSceneName = scenarios[UnityEngine.Random.Range(0, scenarios.Length)].Level;
			MenuMaster.PlaySceneLevel(Master.SelectedSceneName);
		}
		else
		{
			MenuMaster.PlaySceneLevel(Application.loadedLevelName);
		}
	}
	
	public void Next()
	{
		if (Master.RemoteControlled)
			return;
		
		Time.timeScale = 1;
		Level.ActiveLevel.LoadNextLevel();
	}
	
	public void Replay()
	{
		if (Master.RemoteControlled)
			return;
		
		// Calling activate here fills the summary even when Replay is pressed before the
		// four-second wait is over.
		activate();
		SummaryPanel.alpha = 1.0f;
		MenuMaster.instance.LoadView("Replay");
	}
}
