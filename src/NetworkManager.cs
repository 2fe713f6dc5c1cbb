using UnityEngine;

/// <summary>
/// Remote control. One copy of the game is the server (Settings, Server): the flight runs there.
/// The other is the remote (Settings, Remote): it looks for the server, then picks the levels,
/// and its controls and its Start/Pause/Win/End/Replay views drive the server's flight; its HUD
/// (StateManager) shows the server's flight. Kept across scenes; messages are RPCs on the
/// NetworkView it adds to its object.
/// </summary>
public class NetworkManager : MonoBehaviour
{
	public static NetworkManager ActiveNetworkManager;

	public int Port = 25000;
	// Seconds between two tries while the remote looks for the server.
	public float SearchInterval = 1;

	// Server: the remote connected to it.
	[HideInInspector]
	public NetworkPlayer clientPlayer;
	// Remote: the address of the server it found; empty until then.
	[HideInInspector]
	public string ServerIP = string.Empty;

	NetworkView view;

	bool searching;
	float nextSearch;

	// Remote: the level the server was last told to load.
	Level sentLevel;

	// Server: the view the remote was last told to show, and the view the remote last showed.
	MenuView shownView;
	string remoteView;
	// Server: the remote's throttle, flaps, airbrake and stick (AsseH, AsseV) in this level; null
	// until it sends them.
	float[] remoteControls;

	void Awake ()
	{
		// The menu scene brings a new one each time it loads; the first one stays.
		if (ActiveNetworkManager != null) {
			enabled = false;
			Destroy (gameObject);
			return;
		}
		ActiveNetworkManager = this;
		DontDestroyOnLoad (gameObject);
		view = gameObject.AddComponent<NetworkView> ();
	}

	// ---- Server ----

	public void StartServer ()
	{
		Network.Disconnect ();
		Network.InitializeServer (1, Port, false);
	}

	public void CloseServer ()
	{
		Network.Disconnect ();
	}

	void OnPlayerConnected (NetworkPlayer player)
	{
		clientPlayer = player;
		Master.RemoteControlled = true;
		shownView = null;
		remoteView = null;
	}

	void OnPlayerDisconnected (NetworkPlayer player)
	{
		clientPlayer = new NetworkPlayer ();
		Master.RemoteControlled = false;
	}

	// ---- Remote ----

	/// <summary>Looks for the server at this machine's network address (the network setting).</summary>
	public void StartClient ()
	{
		if (Network.isClient)
			return;
		Network.Disconnect ();
		searching = true;
		nextSearch = 0;
	}

	public void StopClient ()
	{
		searching = false;
		Network.Disconnect ();
	}

	/// <summary>Ends the flight on the server, as the pause view's Exit does there.</summary>
	public void EndClient ()
	{
		view.RPC ("EndServer", RPCMode.Server);
	}

	public void LoadNetworkMenuServer ()
	{
		view.RPC ("LoadMenuServer", RPCMode.Server);
	}

	public void LoadReplayServer ()
	{
		view.RPC ("ReplayServer", RPCMode.Server, "Load");
	}

	public void ReplayBackServer ()
	{
		view.RPC ("ReplayServer", RPCMode.Server, "Back");
	}

	public void ReplayRestartServer ()
	{
		view.RPC ("ReplayServer", RPCMode.Server, "Restart");
	}

	public void ReplayPlayPauseServer ()
	{
		view.RPC ("ReplayServer", RPCMode.Server, "PlayPause");
	}

	public void ReplayViewServer ()
	{
		view.RPC ("ReplayServer", RPCMode.Server, "View");
	}

	void LaunchClient ()
	{
		view.RPC ("LaunchServer", RPCMode.Server);
	}

	void OnConnectedToServer ()
	{
		searching = false;
		ServerIP = Network.player.ipAddress;
		sentLevel = Level.ActiveLevel;
	}

	void OnDisconnectedFromServer (NetworkDisconnection info)
	{
		ServerIP = string.Empty;
		clientPlayer = new NetworkPlayer ();
		Master.RemoteControlled = false;
	}

	// ---- Every frame ----

	void Update ()
	{
		if (searching && Network.peerType == NetworkPeerType.Disconnected && Time.realtimeSinceStartup >= nextSearch) {
			nextSearch = Time.realtimeSinceStartup + SearchInterval;
			Network.Connect (Network.player.ipAddress, Port);
		}

		if (Network.isClient)
			UpdateRemote ();
		else if (Network.isServer && Master.RemoteControlled)
			UpdateServer ();
	}

	void UpdateRemote ()
	{
		// A level loaded here (chosen in the menu, restarted) is loaded on the server too.
		if (Level.ActiveLevel != sentLevel) {
			sentLevel = Level.ActiveLevel;
			if (sentLevel != null)
				view.RPC ("LoadLevelServer", RPCMode.Server, Application.loadedLevelName, Master.SelectedLevelName, Master.Aircraft);
		}

		var level = Level.ActiveLevel;
		if (level != null) {
			var input = InputManager.ActiveInputManager;
			var shown = MenuMaster.instance.ActiveMenuView;
			// The flight runs on the server: here the level only gives the remote its controls and
			// HUD when the flight starts (StartMission does that on the server), the controls shown
			// while the InGame view is open (that view leaves them hidden on a client).
			if (level.Controls == null && shown is MenuViewInGame) {
				level.InitMission ();
				// The launch button fires the server's catapult, where the aircraft is, not this one's.
				if (level.ActiveCarrier != null) {
					var launch = Level.FindGO (level.Controls, "LaunchButton").GetComponentsInChildren<UIButton> (true) [0].onClick;
					launch.Clear ();
					launch.Add (new EventDelegate (this, "LaunchClient"));
				}
				level.SetGUIEnabled (true);
			}
			if (level.Controls != null)
				level.Controls.SetActive (shown is MenuViewInGame);
			view.RPC ("ControlsServer", RPCMode.Server, input.Potenza, input.Flaps, input.Airbrake, input.AsseH, input.AsseV,
				(int)input.StatoLandingGear, (int)input.StatoWings, shown != null ? shown.gameObject.name : string.Empty);
		}
	}

	// The remote's controls, set after this device's own controls and tilt have set theirs, so
	// the aircraft takes the remote's at its next physics step.
	void LateUpdate ()
	{
		var input = InputManager.ActiveInputManager;
		if (!Network.isServer || !Master.RemoteControlled || remoteControls == null || input == null)
			return;
		input.Potenza = remoteControls [0];
		input.Flaps = remoteControls [1];
		input.Airbrake = remoteControls [2];
		input.AsseH = remoteControls [3];
		input.AsseV = remoteControls [4];
	}

	void UpdateServer ()
	{
		if (Level.ActiveLevel == null)
			return;

		// The remote shows the remote version of the view shown here (PauseRemote for Pause ...).
		if (MenuMaster.instance.ActiveMenuView != shownView) {
			shownView = MenuMaster.instance.ActiveMenuView;
			if (shownView != null)
				view.RPC ("ShowViewClient", RPCMode.Others, shownView.gameObject.name);
		}

		var state = StateManager.ActiveStateManager;
		view.RPC ("StateClient", RPCMode.Others, state.AircraftPosition, state.AircraftEulerAngles, state.Speed, state.Altitude, state.VerticalSpeed,
			state.DeltaSpeed, state.FuelLeft, state.Vertical, state.LevelTime, state.TargetName ?? string.Empty, state.TargetPosition, state.TargetEulerAngles,
			state.TargetAlt, state.TargetSpeed, state.ILSState, state.IflolsState, state.ControlModeFull);
	}

	// ---- Messages run on the server ----

	[RPC]
	void LoadLevelServer (string sceneName, string levelName, string aircraft)
	{
		Master.SelectedSceneName = sceneName;
		Master.SelectedLevelName = levelName;
		Master.Aircraft = aircraft;
		Master.Replay = false;
		remoteView = null;
		remoteControls = null;
		view.RPC ("ShowViewClient", RPCMode.Others, "Loading");
		MenuMaster.PlaySceneLevel (sceneName);
	}

	[RPC]
	void LoadMenuServer ()
	{
		// The server's menu opens on the Server view, which shows the connection.
		Master.Replay = false;
		Master.ActiveMenu = "Server";
		MenuMaster.PlaySceneLevel ("menu");
	}

	// Down or on its way down.
	static bool Down (eGearState state)
	{
		return state == eGearState.DOWN || state == eGearState.TODOWN;
	}

	[RPC]
	void ControlsServer (float potenza, float flaps, float airbrake, float asseH, float asseV, int gear, int wings, string shownView)
	{
		var input = InputManager.ActiveInputManager;
		if (Level.ActiveLevel == null)
			return;

		remoteControls = new[] { potenza, flaps, airbrake, asseH, asseV };

		if (Down ((eGearState)gear) && !Down (input.StatoLandingGear))
			input.AnimLandingGearDown ();
		else if (!Down ((eGearState)gear) && Down (input.StatoLandingGear))
			input.AnimLandingGearUp ();
		if (Down ((eGearState)wings) && !Down (input.StatoWings))
			input.AnimWingsDown ();
		else if (!Down ((eGearState)wings) && Down (input.StatoWings))
			input.AnimWingsUp ();

		// The remote pausing (its Pause view opens) or going back to the flight (its InGame view
		// opens) does the same here; back to the flight from the Start view starts the mission.
		if (shownView != remoteView) {
			remoteView = shownView;
			var active = MenuMaster.instance.ActiveMenuView;
			if (shownView == "InGame") {
				if (active is MenuViewStart)
					((MenuViewStart)active).StartLevel ();
				else if (Master.Paused)
					input.SetResumed ();
			} else if (shownView == "Pause" && !Master.Paused && active is MenuViewInGame)
				input.SetPaused ();
		}
	}

	[RPC]
	void LaunchServer ()
	{
		Level.ActiveLevel.ActiveCarrier.GetComponent<Carrier> ().Launch ();
	}

	[RPC]
	void EndServer ()
	{
		// What the pause view's Exit does, which it leaves to the remote here.
		Master.Paused = false;
		Time.timeScale = 1;
		var step = Level.ActiveLevel.CurrentStep as LevelStep_FreeFlight;
		if (step != null) {
			step.Accomplished = true;
			Level.ActiveLevel.Win ();
		} else
			Level.ActiveLevel.GameOver ();
	}

	[RPC]
	void ReplayServer (string action)
	{
		if (action == "Load") {
			MenuMaster.instance.LoadView ("Replay");
			return;
		}
		var replay = MenuMaster.instance.ActiveMenuView as MenuViewReplay;
		if (replay == null)
			return;
		if (action == "Back")
			replay.Back ();
		else if (action == "Restart")
			replay.Restart ();
		else if (action == "PlayPause")
			replay.PlayPause ();
		else
			replay.View ();
	}

	// ---- Messages run on the remote ----

	[RPC]
	void ShowViewClient (string name)
	{
		var menu = MenuMaster.instance;
		if (menu == null)
			return;
		if (menu.GetView (name + "Remote") != null)
			name = name + "Remote";
		if (menu.GetView (name) != null && (menu.ActiveMenuView == null || menu.ActiveMenuView.gameObject.name != name))
			menu.LoadView (name);
	}

	[RPC]
	void StateClient (Vector3 aircraftPosition, Vector3 aircraftEulerAngles, float speed, float altitude, float verticalSpeed,
		float deltaSpeed, float fuelLeft, bool vertical, float levelTime, string targetName, Vector3 targetPosition, Vector3 targetEulerAngles,
		float targetAlt, float targetSpeed, int ilsState, int iflolsState, bool controlModeFull)
	{
		var state = StateManager.ActiveStateManager;
		if (state == null)
			return;
		state.AircraftPosition = aircraftPosition;
		state.AircraftEulerAngles = aircraftEulerAngles;
		state.Speed = speed;
		state.Altitude = altitude;
		state.VerticalSpeed = verticalSpeed;
		state.DeltaSpeed = deltaSpeed;
		state.FuelLeft = fuelLeft;
		state.Vertical = vertical;
		state.LevelTime = Level.ActiveLevel.LevelTime = levelTime;
		if (state.TargetName != targetName)
			state.SetTargetName (targetName);
		state.TargetPosition = targetPosition;
		state.TargetEulerAngles = targetEulerAngles;
		state.TargetAlt = targetAlt;
		state.TargetSpeed = targetSpeed;
		state.ILSState = ilsState;
		state.IflolsState = iflolsState;
		state.ControlModeFull = controlModeFull;
	}
}
