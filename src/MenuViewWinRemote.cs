/*
 * Win screen for the remote side. It shows Master.LoadingTexture as the background, and Home and
 * Replay go through the active network manager. Restart reloads the current scene with time
 * running again.
 */
using UnityEngine;

public class MenuViewWinRemote : MenuView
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
		Application.LoadLevel(Application.loadedLevelName);
	}
	
	public void Replay()
	{
		NetworkManager.ActiveNetworkManager.LoadReplayServer();
	}
}
