/*
 * Mission tile that sets itself up each time it is enabled. Its button unlocks when the saved
 * locked_ flag for its ID equals 1 or the ID contains Mission01. It shows the best time saved
 * under time_ for that ID, and empty text when no positive time is saved.
 */
using UnityEngine;

public class MissionBox : BaseBox
{
	public UILabel LblTime;
	
	public UISprite SprLocked;
	
	public string MissionID;
	
	public override void OnEnable()
	{
		if (PlayerPrefs.GetInt(string.Format("locked_{0}", MissionID), 0) == 1 || MissionID.Contains("Mission01"))
		{
			SprLocked.enabled = false;
			GetComponentInChildren<UIButton>().isEnabled = true;
		}
		else
		{
			SprLocked.enabled = true;
			GetComponentInChildren<UIButton>().isEnabled = false;
		}
		
		float bestTime = PlayerPrefs.GetFloat(string.Format("time_{0}", MissionID), 0);
		if (bestTime > 0)
		{
			LblTime.text = string.Format("TIME: {0}", Master.FormatTime(bestTime));
		}
		else
		{
			LblTime.text = string.Empty;
		}
	}
}
