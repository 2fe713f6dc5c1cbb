/*
 * Replay controls for the remote side; each button only forwards to the matching NetworkManager
 * server call.
 */
using UnityEngine;

public class MenuViewReplayRemote : MenuView
{
	public override void InitView ()
	{
		base.InitView ();
	}

	public void Back ()
	{
		NetworkManager.ActiveNetworkManager.ReplayBackServer ();
	}

	public void Restart ()
	{
		NetworkManager.ActiveNetworkManager.ReplayRestartServer ();
	}

	public void PlayPause ()
	{
		NetworkManager.ActiveNetworkManager.ReplayPlayPauseServer ();
	}

	public void View ()
	{
		NetworkManager.ActiveNetworkManager.ReplayViewServer ();
	}
}
