/*
 * Remote-session version of the end screen. It uses the loading texture as its background, and its
 * Home and Replay buttons go through the active network manager. Restart follows the local end
 * screen, except that it reloads the current scene directly with Application.LoadLevel.
 */
using UnityEngine;

public class MenuViewEndRemote : MenuView 
{
	public UITexture Background;
	
	public override void InitView()
	{
		base.InitView();
		
		Background.mainTexture = Master.LoadingTexture;
	}
	
	public void Home()
	{
		NetworkManager.ActiveNetworkManager.LoadNetworkMenuServer();
		Master.ActiveMenu = string.Empty;
		Application.LoadLevel("menu");
	}
	
	public void Restart()
	{
		Time.timeScale = 1;
		
		if (Master.SelectedLevelName.Contains("LandingCompetition"))
		{
			var scenarios = Master.ScenariosAvailable.ToArray();
			Master.Aircraft = Master.GetRandomAircraft();
			Master.SelectedSceneName = scenarios[UnityEngine.Random.Range(0,scenarios.Length)].Level;
			
			MenuMaster.PlaySceneLevel(Master.SelectedSceneName);
		}
		else{
			Application.LoadLevel(Application.loadedLevelName);
		}
	}
	
	public void Replay()
	{
		NetworkManager.ActiveNetworkManager.LoadReplayServer();
	}
}
