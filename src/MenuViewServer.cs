/*
 * Hosts the network server and keeps a help text updated with the local IP and, once
 * remote-controlled, the client's IP.
 */
using UnityEngine;

public class MenuViewServer : MenuView {
	public UILabel LblText;

	public override void InitView ()
	{
		base.InitView ();

		// The server is started unless the game is already remote-controlled and acting as server.
		if (!Master.RemoteControlled || !Network.isServer) {
			NetworkManager.ActiveNetworkManager.StartServer ();
		}

		LblText.text = string.Format (Localization.Get ("serverhelp"), Network.player.ipAddress) + "\n\n" + Localization.Get ("networkhelp");
	}

	public void Back ()
	{
		NetworkManager.ActiveNetworkManager.CloseServer ();
		MenuMaster.instance.LoadView ("Settings");
	}

	void Update ()
	{
		// The label is rebuilt every frame, so it switches to the networkhelp2 text with the
		// client's IP as soon as RemoteControlled becomes set.
		if (Master.RemoteControlled)
			LblText.text = string.Format (Localization.Get ("serverhelp"), Network.player.ipAddress) + "\n\n" + string.Format (Localization.Get ("networkhelp2"), NetworkManager.ActiveNetworkManager.clientPlayer.ipAddress);
		else
			LblText.text = string.Format (Localization.Get ("serverhelp"), Network.player.ipAddress) + "\n\n" + Localization.Get ("networkhelp");
	}
}
