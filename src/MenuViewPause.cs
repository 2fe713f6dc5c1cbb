/*
 * Builds the in-game pause menu and carries out its buttons. InitView fills the briefing area from
 * the active level, stops its GUI message and hides its controls. CloseView removes the step rows
 * that InitView added to Grid. Each button handler returns at once while Master.RemoteControlled
 * is set, so this view's buttons do nothing in that mode.
 */
using System.Collections.Generic;
using UnityEngine;

public class MenuViewPause : MenuView
{

	public UIButton GoRestart;
	public UILabel LblDescription, LblText;
	public Transform Grid;
	public UITexture Background;

	public override void InitView ()
	{
		base.InitView ();
		// The three leading spaces are part of the label text. The key is built from the
		// lowercased level name, so a level named "Canyon" is looked up as "msg_canyon".
		LblDescription.text = "   " + Localization.Get (string.Format ("msg_{0}", Master.SelectedLevelName.ToLower ()));
		Level.ActiveLevel.GUIMessage.Stop ();
		Level.ActiveLevel.Controls.SetActive (false);
		// The first pass only decides which layout to use: step rows if any step has a briefing,
		// otherwise the single BriefingText label.
		bool _hasSteps = false;
		foreach (var step in Level.ActiveLevel.Steps)
			if (!string.IsNullOrEmpty (step.MessageBriefing)) {
				_hasSteps = true;
				break;
			}
		if (_hasSteps) {
			foreach (var step in Level.ActiveLevel.Steps) {
				if (!string.IsNullOrEmpty (step.MessageBriefing)) {
					// Each row is a new instance of the "Menu/Step" resource. CloseView destroys
					// these rows, so they do not pile up when the menu is opened again.
					var _go = (GameObject)Instantiate (Resources.Load ("Menu/Step"));
					_go.transform.parent = Grid;
					// Setting the parent keeps the world transform, so the local scale is reset to
					// one after parenting.
					_go.transform.localScale = Vector3.one;
					_go.GetComponentInChildren<UILabel> ().text = step.MessageBriefing;
					if (step.Accomplished)
						_go.GetComponentInChildren<UISprite> ().spriteName = "briefing_check_box_on";
				}
			}

			// Reposition lays the new rows out in the grid after they have all been added.
			Grid.GetComponent<UIGrid> ().Reposition ();
		}
		else
			LblText.text = Level.ActiveLevel.BriefingText;

		// In a LandingCompetition level, Restart stays enabled only during the first 10 units of
		// LevelTime. At LevelTime 12 the button is disabled; in any other level it is always
		// enabled.
		GoRestart.isEnabled = !Master.SelectedLevelName.Contains ("LandingCompetition") || Level.ActiveLevel.LevelTime < 10;
	}

	public override void CloseView ()
	{
		// The children are copied into a list first, so the loop over Grid finishes before any
		// child is destroyed.
		List<Transform> _items = new List<Transform> ();
		foreach (Transform child in Grid)
			_items.Add (child);
		foreach (var child in _items)
			NGUITools.Destroy (child.gameObject);
		base.CloseView ();
	}

	void endblur ()
	{
		// Stores this view's background texture for reuse; MenuViewPauseRemote shows
		// Master.LoadingTexture as its background.
		Master.LoadingTexture = Background.mainTexture;
	}

	public void Resume ()
	{
		if (Master.RemoteControlled)
			return;
		InputManager.ActiveInputManager.SetResumed ();
	}

	public void Map ()
	{
		if (Master.RemoteControlled)
			return;
		MenuMaster.instance.LoadViewImmediate ("Map");
	}

	public void Exit ()
	{
		if (Master.RemoteControlled)
			return;
		// Unpauses and restores normal time before the level ends.
		Master.Paused = false;
		Time.timeScale = 1;
		// Leaving during a free-flight step counts as a win for that step. Leaving during any
		// other step ends the game.
		var _step = Level.ActiveLevel.CurrentStep as LevelStep_FreeFlight;
		if (_step != null) {
			_step.Accomplished = true;
			Level.ActiveLevel.Win ();
		}
		else
			Level.ActiveLevel.GameOver ();
	}

	public void Restart ()
	{
		if (Master.RemoteControlled)
			return;
		Time.timeScale = 1;

		// A LandingCompetition restart does not reload the same scene. It picks a random aircraft
		// and a random scenario from ScenariosAvailable and plays that scene.
		if (Master.SelectedLevelName.Contains ("LandingCompetition")) {
			var scenarios = Master.ScenariosAvailable.ToArray ();
			Master.Aircraft = Master.GetRandomAircraft ();
			Master.SelectedSceneName = scenarios [UnityEngine.Random.Range (0, scenarios.Length)].Level;
			MenuMaster.PlaySceneLevel (Master.SelectedSceneName);
		}
		else
			MenuMaster.PlaySceneLevel (Application.loadedLevelName);
	}

	public void Calibrate ()
	{
		if (Master.RemoteControlled)
			return;
		InputManager.ActiveInputManager.SetCalibration ();
		// Calibration is followed at once by a resume, so the pause menu closes after calibrating.
		Resume ();
	}
}
