/*
 * Pause menu for the remote-controller side. It shows the texture stored in Master.LoadingTexture
 * as its background. It uses the same Restart rule as MenuViewPause, but it reads LevelTime from
 * StateManager, and Exit ends the network client.
 */
using UnityEngine;

public class MenuViewPauseRemote : MenuView
{

	public UIButton GoRestart;
	public UITexture Background;

	public override void InitView ()
	{
		base.InitView ();
		Background.mainTexture = Master.LoadingTexture;
		// Restart is enabled outside LandingCompetition levels, or within one only while LevelTime
		// is below 10.
		GoRestart.isEnabled = !Master.SelectedLevelName.Contains ("LandingCompetition") || StateManager.ActiveStateManager.LevelTime < 10;
	}

	public void Resume ()
	{
		InputManager.ActiveInputManager.SetResumed ();
	}

	public void Exit ()
	{
		NetworkManager.ActiveNetworkManager.EndClient ();
	}

	public void Restart ()
	{
		Time.timeScale = 1;

		if (Master.SelectedLevelName.Contains ("LandingCompetition")) {
			var scenarios = Master.ScenariosAvailable.ToArray ();
			Master.Aircraft = Master.GetRandomAircraft ();
			Master.SelectedSceneName = scenarios [UnityEngine.Random.Range (0, scenarios.Length)].Level;
			MenuMaster.PlaySceneLevel (Master.SelectedSceneName);
		}
		else
			Application.LoadLevel (Application.loadedLevelName);
	}

	public void Calibrate ()
	{
		InputManager.ActiveInputManager.SetCalibration ();
		Resume ();
	}
}
