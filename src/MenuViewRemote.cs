/*
 * Searches for a server as a network client. It shows the local IP address, waits for
 * NetworkManager to report a server IP, then switches to the Home view one second later.
 */
using UnityEngine;

public class MenuViewRemote : MenuView {
	public UILabel LblText;

	bool connected;

	public override void InitView ()
	{
		base.InitView ();
		// Reset on each open, so a reopened view can detect a new connection.
		connected = false;

		NetworkManager.ActiveNetworkManager.StartClient ();
		LblText.text = string.Format (Localization.Get ("serversearch"), Network.player.ipAddress) + "\n\n" + Localization.Get ("networkhelp");
	}

	public void Back ()
	{
		NetworkManager.ActiveNetworkManager.StopClient ();
		MenuMaster.instance.LoadView ("Settings");
	}

	void Update ()
	{
		if (!string.IsNullOrEmpty (NetworkManager.ActiveNetworkManager.ServerIP) && !connected) {
			// Setting the flag makes this block run only once, so Home is scheduled a single time
			// even though Update keeps polling.
			connected = true;
			LblText.text = string.Format (Localization.Get ("connectedto"), NetworkManager.ActiveNetworkManager.ServerIP);
			Invoke ("Home", 1);
		}
	}

	public void Home ()
	{
		MenuMaster.instance.LoadView ("Home");
	}
}
