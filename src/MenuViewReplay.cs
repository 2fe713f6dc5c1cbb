/*
 * Plays back a recorded run and provides its replay controls. InitView sets Master.Replay and
 * starts replay index 0. The buttons re-init and restart the replay, toggle play or pause, or
 * cycle the camera. Update moves a thumb along a progress bar in step with the replay frame index.
 */
using UnityEngine;

public class MenuViewReplay : MenuView {
	public UILabel CameraTitle;
	public Transform ThumbReplay;
	public GameObject BtnRecStart, BtnRecStop;
	bool recording;
	
	UIRoot mRoot;
	
	public override void InitView ()
	{
		base.InitView ();
		// mRoot's scale is needed in Update to convert the screen aspect into UI units.
		mRoot = NGUITools.FindInParents<UIRoot> (gameObject);

		recording = false;
		BtnRecStart.SetActive (false);
		BtnRecStop.SetActive (false);

		Master.Replay = true;

		Level.ActiveLevel.InitReplay (0);
		Level.ActiveLevel.StartReplay ();
	}

	public void Back ()
	{
		Level.ActiveLevel.StopReplay ();
		Master.Replay = false;

		// Time is frozen again before returning to the end-of-level view, picked as Win or End
		// from GameState.
		Time.timeScale = 0;
		if (Master.GameState == eGameState.WIN)
			MenuMaster.instance.LoadView ("Win");
		else
			MenuMaster.instance.LoadView ("End");
	}

	public void Restart ()
	{
		Level.ActiveLevel.InitReplay (0);
		Level.ActiveLevel.StartReplay ();
	}

	public void PlayPause ()
	{
		Level.ActiveLevel.PlayPauseReplay ();
	}

	public void View ()
	{
		Level.ActiveLevel.NextReplayCamera ();
	}
	
	/// <summary>
	/// Each replay_playNClick starts replay index N-1, from 0 to 4.
	/// </summary>
	public void replay_play1Click ()
	{
		Level.ActiveLevel.InitReplay (0);
		Level.ActiveLevel.StartReplay ();
	}

	public void replay_play2Click ()
	{
		Level.ActiveLevel.InitReplay (1);
		Level.ActiveLevel.StartReplay ();
	}

	public void replay_play3Click ()
	{
		Level.ActiveLevel.InitReplay (2);
		Level.ActiveLevel.StartReplay ();
	}

	public void replay_play4Click ()
	{
		Level.ActiveLevel.InitReplay (3);
		Level.ActiveLevel.StartReplay ();
	}

	public void replay_play5Click ()
	{
		Level.ActiveLevel.InitReplay (4);
		Level.ActiveLevel.StartReplay ();
	}

	void Update ()
	{
		// Network clients skip this, so the thumb only moves on the machine that runs the replay.
		if (!Network.isClient) {
			// The bar width in UI units is 2 times the aspect ratio divided by the root scale.
			// With a 1920x1080 screen and a root scale of 0.002, that is about 1777.8.
			var _width = 1 / mRoot.transform.localScale.x * 2 * Screen.width / Screen.height;
			var _percent = (float)((Level_Replay)Level.ActiveLevel).replayIndex / ((Level_Replay)Level.ActiveLevel).ReplayFrameCount;
			// The thumb has 24 units of padding at each end. With a width of 1777.8, x runs from
			// about -864.9 at 0% to 864.9 at 100%.
			ThumbReplay.localPosition = new Vector3 (-_width / 2 + 24 + (_width - 48) * _percent, ThumbReplay.localPosition.y, ThumbReplay.localPosition.z);
		}
	}

	public void RecStart ()
	{
	}

	public void RecStop ()
	{
	}
}
