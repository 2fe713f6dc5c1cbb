/*
 * Runs the end-of-level screen. After four seconds it builds the summary once, fades the summary
 * panel in over the next second, and then pauses the game by setting the time scale to 0. For
 * landing competitions the summary lists the stored scores; for other levels it can show an
 * achievements notice. Home, Restart and Replay do nothing while Master.RemoteControlled is set.
 */
using UnityEngine;
using System;

public class MenuViewEnd : MenuView 
{
	public GameObject SummaryGo;
	public UIPanel SummaryPanel;
	public UILabel LblDescription;
	public UILabel LblEndText;
	public UILabel LblText1;
	public UILabel LblText2;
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
	
	protected float timeElapsed;
	
	public override void InitView()
	{
		base.InitView();
		
		timeElapsed = 0;	
		Time.timeScale = 1f;
		LblDescription.text = "   " + Localization.Get(string.Format("msg_{0}",Master.SelectedLevelName.ToLower()));
		
		// Reopening the view after the summary was already built (e.g. back from Replay) skips the
		// wait and the fade and freezes time at once.
		if (SummaryGo.activeSelf)
		{
			SummaryPanel.alpha = 1;
			Time.timeScale = 0;
			
			enabled = false;
		}
	}
	
	/// <summary>
	/// The delta is added before alpha is computed, so a frame that brings timeElapsed to 4.3 sets
	/// alpha to 0.3. At 5 the panel is opaque, time stops, and the component disables itself so
	/// Update no longer runs.
	/// </summary>
	void Update()
	{
		if (timeElapsed < 4)
		{
			timeElapsed += Time.deltaTime;
			return;
		}
		
		activate();
			
		if (timeElapsed < 5)
		{
			timeElapsed += Time.deltaTime;
			SummaryPanel.alpha = Mathf.Min(1,timeElapsed-4);
		}
		else
		{
			SummaryPanel.alpha = 1;
			Time.timeScale = 0;
			
			enabled = false;
		}
	}
	
	void activate()
	{
		// The activeSelf check makes the summary build only once, so the += appends below never
		// add duplicate lines, even when Replay calls this after Update already has.
		if (!SummaryGo.activeSelf)
		{
			SummaryGo.SetActive(true);
			SummaryPanel.gameObject.SetActive(true);
			
			if (string.IsNullOrEmpty(Level.ActiveLevel.EndMessage))
			{
				LblEndText.text= Localization.Get("MissionIncomplete");
			}
			else{
				LblEndText.text= Localization.Get(Level.ActiveLevel.EndMessage);
			}
			
			if (Master.SelectedLevelName.Contains("LandingCompetition"))
			{
				int lastSlot = 0;
				
				// Counts the unbroken run of LandScore1, LandScore2, ... up to 10 and stops at the
				// first missing key, so lastSlot is 0 when none exist.
				for (int i = 1; i <=10;i++)
				{
					if (!PlayerPrefs.HasKey("LandScore"+i.ToString())) 
						break;
					
					lastSlot = i;
				}
				
				var indexRes = 1;
				// Newest score first, in orange. The first five go to LblText1 and the rest to
				// LblText2. With lastSlot 8, slots 8-4 fill LblText1 and slots 3-1 fill LblText2.
				for (int i = lastSlot; i >=1;i--)
				{
					var score = PlayerPrefs.GetInt("LandScore"+i.ToString(),0);
					if (i==lastSlot)
					{
						// The slot is padded to two digits and the score is grouped by AppCulture,
						// so slot 7 with 12500 shows as "07: 12,500 pts" in a culture that uses
						// commas. Only the newest slot is tagged orange; later lines switch back
						// with the white tag.
						LblText1.text += string.Format(Master.AppCulture,"[FF4500]{0:00}: [b]{1:#,##0}[/b] pts\n",i,score);
					}
					else if (indexRes>5)
					{
						LblText2.text += string.Format(Master.AppCulture,"{0:00}: [b]{1:#,##0}[/b] pts\n",i,score);
					}
					else{
						LblText1.text += string.Format(Master.AppCulture,"[FFFFFF]{0:00}: [b]{1:#,##0}[/b] pts\n",i,score);
					}
					indexRes++;
				}
			}
			else if (Level.ActiveLevel.AchievementsUnlocked.Count>0)
			{
				LblTrofeo.text = Localization.Get("ACHIEVEMENTS");
				LblTrofeoDesc.text = Localization.Get("NEWACHIEVEMENTS");
				SprTrofeo.spriteName = "icon_achievement";
			}
		}
	}
	
	public void Home()
	{
		if (Master.RemoteControlled) return;
		
		if (Master.SelectedLevelName.Contains("LandingCompetition"))
		{
			Master.ActiveMenu = string.Empty;
		}
		else if (Level.ActiveLevel as Level_Mission != null || Level.ActiveLevel as Level_Tutorial != null)
		{
			Master.ActiveMenu = "Campaign";
		}
		else{
			Master.ActiveMenu = "FreeFlight";
		}
		
		MenuMaster.PlaySceneLevel("menu");
	}
	
	public void Restart()
	{
		if (Master.RemoteControlled) return;
		
		Time.timeScale = 1;
		
		if (Master.SelectedLevelName.Contains("LandingCompetition"))
		{
			// Each competition restart draws a new random aircraft and scenario; Random.Range on
			// ints excludes the upper bound, so the index stays inside the array.
			var scenarios = Master.ScenariosAvailable.ToArray();
			Master.Aircraft = Master.GetRandomAircraft();
			Master.SelectedSceneName = scenarios[UnityEngine.Random.Range(0,scenarios.Length)].Level;
			
			MenuMaster.PlaySceneLevel(Master.SelectedSceneName);
		}
		else{
			MenuMaster.PlaySceneLevel(Application.loadedLevelName);
		}
	}
	
	public void Replay()
	{
		if (Master.RemoteControlled) return;
		
		// Builds the summary before switching views, so that reopening this view finds SummaryGo
		// active and goes straight to the frozen, opaque state.
		activate();
		SummaryPanel.alpha = 1;
		
		MenuMaster.instance.LoadView("Replay");
	}
}
