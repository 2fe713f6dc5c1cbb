/*
 * Weather settings screen. It loads stored PlayerPrefs values onto the sliders, and on Home writes
 * the slider values back and returns to free flight. The time slider has three positions, day,
 * dawn and night, matched to stored names on load and by the value*2 rule on save.
 */
using UnityEngine;

public class MenuViewMeteo : MenuView 
{
	public UISlider SldMode;
	public UISlider SldTime;
	public UISlider SldClouds;
	public UISlider SldFog;
	public UISlider SldWind;
	public GameObject PanelSettings;
	public UILabel LblMeteoTime;
	
	public override void InitView()
	{
		base.InitView();

		// The mode slider uses 0 for "random" weather and 1 for the saved "settings"; any other
		// stored string also gives 1.
		SldMode.value = PlayerPrefs.GetString("weatherengine","random")=="random" ? 0 : 1;
		
		// An unknown stored time name leaves the slider where it was.
		switch(PlayerPrefs.GetString("weathertime","day"))
		{
		case "day":
			SldTime.value = 0;
			break;
		case "dawn":
			SldTime.value = 0.5f;
			break;
		case "night":
			SldTime.value = 1;
			break;
		}
		
		SldClouds.value = PlayerPrefs.GetFloat("weatherclouds",0.4f);		
		SldFog.value = PlayerPrefs.GetFloat("weatherfog",0);		
		SldWind.value = PlayerPrefs.GetFloat("weatherwind",0);
	}
	
	public void Home()
	{
		Master.WeatherEngine = SldMode.value==1 ? "settings" : "random";
		PlayerPrefs.SetString("weatherengine",Master.WeatherEngine);
		
		// Flooring value*2 maps 0 to 0.49 to day, 0.5 to 0.99 to dawn, and 1 to night.
		switch(Mathf.FloorToInt(SldTime.value*2))
		{
		case 0:
			PlayerPrefs.SetString("weathertime","day");
			break;
		case 1:
			PlayerPrefs.SetString("weathertime","dawn");
			break;
		case 2:
			PlayerPrefs.SetString("weathertime","night");
			break;
		}
		
		PlayerPrefs.SetFloat("weatherclouds",SldClouds.value);
		PlayerPrefs.SetFloat("weatherfog",SldFog.value);
		PlayerPrefs.SetFloat("weatherwind",SldWind.value);
		
		MenuMaster.instance.LoadView("FreeFlight");
	}
	
	public void Mode()
	{
		PanelSettings.SetActive(SldMode.value==1);
	}
	
	public void MeteoTime()
	{
		switch(Mathf.FloorToInt(SldTime.value*2))
		{
		case 0:
			LblMeteoTime.text = Localization.Get("DAY");
			break;
		case 1:
			LblMeteoTime.text = Localization.Get("DAWN");
			break;
		case 2:
			LblMeteoTime.text = Localization.Get("NIGHT");
			break;
		}
	}
}
