/*
 * Main menu screen. On opening it sets the sun's shadows from the quality setting, shows the pilot
 * name with the summed landing scores and the best score, and adds one medal per completed
 * achievement to the grid. Its buttons mostly switch views through MenuMaster. The two competition
 * buttons instead pick a random aircraft and scenario and show the loading object.
 */
using UnityEngine;
using System;
using System.Linq;
 
public class MenuViewHome : MenuView 
{
	public UILabel LblPilotName;
	public UILabel LblScores;
	
	public UIGrid MedalsGrid;
	
	public override void InitView()
	{
		base.InitView();
		
		if (QualitySet.RealtimeShadows)
		{
			Master.FindGO(Main.transform,"Sun").light.shadows = LightShadows.Hard;
			// Shadows are drawn only within 30 world units of the camera.
			QualitySettings.shadowDistance = 30;
		}
		else{
			Master.FindGO(Main.transform,"Sun").light.shadows = LightShadows.None;
		}
		
		// Adds up LandScore1 to LandScore10; missing slots count as 0.
		var puntuacionesLand = 0;
		for (int i=1;i<=10;i++)
		{
			var score=PlayerPrefs.GetInt("LandScore"+i.ToString(),0);
			puntuacionesLand += score;			
		}

		LblPilotName.text = Master.Username;
		LblScores.text = string.Format(Master.AppCulture,Localization.Get("SCORES"),puntuacionesLand,PlayerPrefs.GetInt("StatBestScore",0));
		
		// Achievement ach0N unlocks medal N+1 once its stored progress reaches 1. The
		// GameObject.Find check stops a medal from being added a second time when the view is
		// reopened.
		if (PlayerPrefs.GetFloat("ach05",0f) >= 1 && GameObject.Find("Medal6") == null)
		{
			var goMedal = NGUITools.AddChild(MedalsGrid.gameObject,((GameObject)Resources.Load("Menu/Medal")));
			goMedal.GetComponent<UISprite>().spriteName = "m6";
			goMedal.name = "Medal6";
		}
		if (PlayerPrefs.GetFloat("ach04",0f) >= 1 && GameObject.Find("Medal5") == null)
		{
			var goMedal = NGUITools.AddChild(MedalsGrid.gameObject,((GameObject)Resources.Load("Menu/Medal")));
			goMedal.GetComponent<UISprite>().spriteName = "m5";
			goMedal.name = "Medal5";
		}
		if (PlayerPrefs.GetFloat("ach03",0f) >= 1 && GameObject.Find("Medal4") == null)
		{
			var goMedal = NGUITools.AddChild(MedalsGrid.gameObject,((GameObject)Resources.Load("Menu/Medal")));
			goMedal.GetComponent<UISprite>().spriteName = "m4";
			goMedal.name = "Medal4";
		}
		if (PlayerPrefs.GetFloat("ach02",0f) >= 1 && GameObject.Find("Medal3") == null)
		{
			var goMedal = NGUITools.AddChild(MedalsGrid.gameObject,((GameObject)Resources.Load("Menu/Medal")));
			goMedal.GetComponent<UISprite>().spriteName = "m3";
			goMedal.name = "Medal3";
		}
		if (PlayerPrefs.GetFloat("ach01",0f) >= 1 && GameObject.Find("Medal2") == null)
		{
			var goMedal = NGUITools.AddChild(MedalsGrid.gameObject,((GameObject)Resources.Load("Menu/Medal")));
			goMedal.GetComponent<UISprite>().spriteName = "m2";
			goMedal.name = "Medal2";
		}
		if (PlayerPrefs.GetFloat("ach00",0f) >= 1 && GameObject.Find("Medal1") == null)
		{
			var goMedal = NGUITools.AddChild(MedalsGrid.gameObject,((GameObject)Resources.Load("Menu/Medal")));
			goMedal.GetComponent<UISprite>().spriteName = "m1";
			goMedal.name = "Medal1";
		}
		
		// Lays out the grid again after medals have been added.
		MedalsGrid.GetComponent<UIGrid>().Reposition();
	}
	
	public void LandingCompetition()
	{
		// Hides the menu scene before the loading object takes over; this method only sets the
		// level name, scene name and aircraft.
		Main.SetActive(false);
		
		var scenarios = Master.ScenariosAvailable.ToArray();
		Master.Aircraft =  Master.GetRandomAircraft();
		Master.SelectedLevelName = "LandingCompetition";
		Master.SelectedSceneName = scenarios[UnityEngine.Random.Range(0,scenarios.Length)].Level;
		
		MenuMaster.instance.Loading.SetActive(true);
	}

	public void FastLandingCompetition()
	{
		Main.SetActive(false);
		
		var scenarios = Master.ScenariosAvailable.ToArray();
		Master.Aircraft =  Master.GetRandomAircraft();
		Master.SelectedLevelName = "FastLandingCompetition";
		Master.SelectedSceneName = scenarios[UnityEngine.Random.Range(0,scenarios.Length)].Level;
		
		MenuMaster.instance.Loading.SetActive(true);
	}
	
	public void FreeFlight()
	{
		// An aircraft that is not available falls back to "F18", which is saved under "Aircraft"
		// so the choice carries over to later sessions.
		if (!Master.AircraftsAvailable.Any(a=>a.ID==Master.Aircraft))
		{
			Master.Aircraft = "F18";
			PlayerPrefs.SetString("Aircraft",Master.Aircraft);
		}
		
		MenuMaster.instance.LoadView("FreeFlight");
	}
	
	public void Campaign()
	{
		if (!Master.AircraftsAvailable.Any(a=>a.ID==Master.Aircraft))
		{
			Master.Aircraft = "F18";
			PlayerPrefs.SetString("Aircraft",Master.Aircraft);
		}
		
		MenuMaster.instance.LoadView("Campaign");
	}
	
	public void Settings()
	{
		PlayerPrefs.DeleteKey("LastSettings");
		MenuMaster.instance.LoadView("Settings");
	}

	public void More()
	{
		// Clears the static fields that StoreClick on the aircraft view sets, so the next view
		// opens with no product preselected.
		MenuViewMore.SourceMenu = string.Empty;
		MenuViewMore.ProductID = string.Empty;
		
		if (Master.LiteVersion) {
			MenuMaster.instance.LoadView("More");
		} else {
			MenuMaster.instance.LoadView("Moregames");
		}
	}
	
	public void Aircraft()
	{
		MenuMaster.instance.LoadView("Aircraft");
	}
	
	public void Home()
	{
		MenuMaster.instance.LoadView("Home");
	}
	
	public void Exit()
	{
		MenuMaster.instance.LoadView("Exit");
	}
	
	void Update()
	{
		// Unity also reports the Android back button as Escape.
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			Exit();
		}
	}
}
