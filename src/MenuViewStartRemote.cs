/*
 * Start screen on the remote side; StartLevel calibrates input and resumes, and endblur stores the
 * background for MenuViewPauseRemote.
 */
using UnityEngine;

public class MenuViewStartRemote : MenuView {
	public UITexture Background;

	bool started = false;

	public override void InitView ()
	{
		base.InitView ();
	}

	void endblur ()
	{
		Master.LoadingTexture = Background.mainTexture;
	}

	public void StartLevel ()
	{
		// The flag is never cleared, so calibration and resume happen only once per instance of
		// this component.
		if (!started) {
			started = true;
			InputManager.ActiveInputManager.SetCalibration ();
			InputManager.ActiveInputManager.SetResumed ();
		}
	}
}
