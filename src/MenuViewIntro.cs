/*
 * Intro screen that fades out while its audio plays, then shows an ad view or loads the menu
 * scene.
 */
using UnityEngine;
using System;

public class MenuViewIntro: MenuView 
{
	/// <summary>
	/// Starts above 1, so the panel looks opaque for about 2.5 seconds before the fade becomes
	/// visible.
	/// </summary>
	protected float alpha = 3.5f;
	public override void InitView()
	{
		// ReLoad instance 
		new Master();
		
		base.InitView();
		
		Time.timeScale = 1;
		// Hands screen sleep back to the device settings.
		Screen.sleepTimeout = SleepTimeout.SystemSetting;
	}
	
	void Update()
	{
		if (!GetComponent<AudioSource>().isPlaying)
		{
			if (PlayerPrefs.HasKey("CyvavanAds"))
			{
				var viewed = PlayerPrefs.GetInt("CyvavanAdsViewed",0);
				// The ad view is shown at most five times, at least 12 hours apart, after which
				// its flag is deleted. With no stored date, the "0" default parses to the earliest
				// DateTime, so the first showing is not delayed.
				if (viewed < 5) 
				{
					var viewedDate = new DateTime(long.Parse(PlayerPrefs.GetString("CyvavanAdsViewedDate","0")));
					if (DateTime.Now > viewedDate.AddHours(12))
					{
						PlayerPrefs.SetInt("CyvavanAdsViewed", viewed + 1);
						MenuMaster.instance.LoadView("UICyvavanAds");
						enabled = false;
						return;
					}
				}
				else{
					PlayerPrefs.DeleteKey("CyvavanAds");
				}
			}
			Application.LoadLevel("menu");
		}
		else{
			alpha-= Time.deltaTime;
			GetComponent<UIPanel>().alpha = alpha;
		}
	}
}
