/*
 * Drives a started level the way a player would, with held and tapped keys and with NGUI sliders
 * and buttons found under the level's Controls object, then advances frames and checks the
 * aircraft, the input manager, the radar and the HUD. Every test goes through Fly, which loads a
 * level of the Islands scene and presses StartLevel. Control resolves a control by its path under
 * Controls, and Key taps a key across two frames. Load, Press, Run, Hold and Dt come from the
 * GameTest base.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class ControlsTests : GameTest
{
	[Fact]
	public void SlidersSwitchesAndKeysReachTheAircraft()
	{
		Aircraft aircraft = Fly("level1Mission01");

		// W is held 3.5 s to bring Potenza to 1, then Space is tapped; 5 s later the aircraft must
		// be flying above its stall speed with the airbrake still at 0.
		Hold(KeyCode.W, 3.5f);
		Run(1.5f);
		Assert.Equal(1, aircraft.Potenza);
		Key(KeyCode.Space);
		Run(5);
		Assert.Equal(eAereoState.INVOLO, aircraft.Stato);
		Assert.True(aircraft.Velocita > aircraft.StallSpeed);
		Assert.Equal(0, aircraft.Airbrake);

		Control<UISlider>("Airbrake/Slider").value = 0.5f;
		Control<UISlider>("Flaps/Slider").value = 0.5f;
		Key(InputKeys.KeyGear);
		Control<UIButton>("Vertical").SendMessage("OnClick");
		Control<UIButton>("EngineFire").SendMessage("OnClick");
		// Unlike the taps above, RightArrow stays held through the whole 3 s run, which is why
		// AsseH reads 1 at the end.
		Input.SetKey(KeyCode.RightArrow, true);
		Run(3);

		// Half travel on each slider shows up as 0.25 airbrake and 15 flaps; the gear key leaves
		// the gear retracting (TOUP) after 3 s, and EngineFire leaves engine 0 with no resulting
		// power.
		Assert.Equal(0.25f, aircraft.Airbrake);
		Assert.Equal(15, aircraft.Flaps);
		Assert.Equal(eGearState.TOUP, aircraft.LandingGearState);
		Assert.True(aircraft.Vertical);
		Assert.Equal(0, aircraft.goEngineManager[0].getResultPower());
		Assert.Equal(1, aircraft.AsseH);
	}

	[Fact]
	public void TheFuelSwitchSmokesTheEngineAndSwitchedBackItRunsCoolAgain()
	{
		Aircraft aircraft = Fly("FreeFlight");
		Engine engine = aircraft.goEngineManager[0];
		Control<UIButton>("EngineFuel").SendMessage("OnClick");
		Run(1);
		// One click of the fuel switch drops the engine's oil to 0.3 within a second; a second
		// click brings it back to 1, and after 6 s the temperature lies between 110 and 130.
		Assert.Equal(0.3f, engine.getCurrenOil());

		Control<UIButton>("EngineFuel").SendMessage("OnClick");
		Run(6);
		Assert.Equal(1f, engine.getCurrenOil());
		Assert.InRange(engine.currentTemp, 110, 130);
	}

	[Fact]
	public void TheTutorialsReducedControlsLockTheRadarAndTieTheFlapsToTheGear()
	{
		Aircraft aircraft = Fly("Tutorial0");
		// In Tutorial0 the R key leaves the radar waypoint as it was and there is no Flaps
		// control; the flaps sit at 40 until the gear is raised, which takes them to 0.
		TargetTag waypoint = Level.ActiveLevel.RadarCurrentWaypoint;
		Key(KeyCode.R);
		Assert.Same(waypoint, Level.ActiveLevel.RadarCurrentWaypoint);
		Assert.Null(Level.ActiveLevel.Controls.transform.Find("Flaps"));
		Assert.Equal(40, aircraft.Flaps);

		Hold(KeyCode.W, 3.5f);
		Key(KeyCode.Space);
		Run(3);
		Key(InputKeys.KeyGear);
		Run(1);

		Assert.Equal(eGearState.TOUP, aircraft.LandingGearState);
		Assert.Equal(0, aircraft.Flaps);
	}

	[Fact]
	public void TheRadarButtonAndKeyMarkTheNextWaypointInTurn()
	{
		Fly("level1Mission01");
		Level level = Level.ActiveLevel;
		TargetTag[] waypoints = level.TargetTags.ToArray();
		Assert.Contains(waypoints, tag => tag.Name == "WP1");

		Key(InputKeys.KeyRadar);
		TargetTag first = level.RadarCurrentWaypoint;
		Control<UIButton>("RadarButton/Button").SendMessage("OnClick");
		Run(0.1f);
		// The expected waypoint is the one after the first in TargetTags order, wrapping to the
		// start: with five tags and the first at index 4, (4 + 1) % 5 picks index 0.
		TargetTag second = waypoints[(Array.IndexOf(waypoints, first) + 1) % waypoints.Length];
		Assert.Equal(second, level.RadarCurrentWaypoint);
		Assert.Equal(second.Name, level.Gui.GetComponentInChildren<GUITargetMark>().TargetID.guiText.text);
		Assert.Equal(second.Name, StateManager.ActiveStateManager.TargetName);
		Assert.Equal(second.transform.position, StateManager.ActiveStateManager.TargetPosition);
	}

	[Fact]
	public void TheThrottleSliderEasesThePowerAndBack()
	{
		Fly("FreeFlight");
		var throttle = Control<GUI_ThrottleSlider_NGUI>("Throttle");
		Control<UISlider>("Throttle").value = 0.5f;
		Run(4);
		Assert.Equal(0.25f, InputManager.ActiveInputManager.Potenza, 3);

		// The slider is zeroed first, so the 0.5 read back can only come from setByCurrentState
		// mapping Potenza 0.25 onto the slider, the reverse of the half-slider, quarter-power
		// result above.
		Control<UISlider>("Throttle").value = 0;
		InputManager.ActiveInputManager.Potenza = 0.25f;
		throttle.setByCurrentState();
		Assert.Equal(0.5f, Control<UISlider>("Throttle").value, 3);
	}

	/// <summary>
	/// Each slider position lands in a flap band after 6 s: 1 and 0.89 give 0, 0.8 gives 10, 0.3
	/// gives 25 and 0.1 gives 40.
	/// </summary>
	[Theory]
	[InlineData(1f, 0f)]
	[InlineData(0.89f, 0f)]
	[InlineData(0.8f, 10f)]
	[InlineData(0.3f, 25f)]
	[InlineData(0.1f, 40f)]
	public void TheFlapsSliderPicksItsBand(float slider, float flaps)
	{
		Fly("FreeFlight");
		Control<UISlider>("Flaps/Slider").value = slider;
		Run(6);

		Assert.Equal(flaps, Level.ActiveLevel.ActiveAircraft.Flaps);
	}

	[Fact]
	public void TheGearTakesFiveSecondsItsLightSeven()
	{
		Aircraft aircraft = Fly("FreeFlight");

		Key(InputKeys.KeyGear);
		// Retraction is still under way (TOUP) at 4.8 s and finished (UP) by 5.2 s, while the
		// GearMoving light stays on until after that; by 7.2 s both it and GearDown are off.
		Run(4.8f);
		Assert.Equal(eGearState.TOUP, aircraft.LandingGearState);
		Assert.True(Control<Transform>("Gear/GearMoving").gameObject.activeSelf);
		Run(0.4f);
		Assert.Equal(eGearState.UP, aircraft.LandingGearState);
		Run(2);
		Assert.False(Control<Transform>("Gear/GearMoving").gameObject.activeSelf);
		Assert.False(Control<Transform>("Gear/GearDown").gameObject.activeSelf);
	}

	[Fact]
	public void PauseStopsTheFlightAndItsControlsUntilResumed()
	{
		Aircraft aircraft = Fly("FreeFlight");
		// While paused the aircraft must not move and the gear key must not reach the input
		// manager; after Resume the same key starts the gear retracting.
		Press("InGame", "Pause");
		Vector3 position = aircraft.transform.position;
		Key(InputKeys.KeyGear);
		Run(1);

		Assert.True(Master.Paused);
		Assert.Equal(position, aircraft.transform.position);
		Assert.Equal(eGearState.DOWN, InputManager.ActiveInputManager.StatoLandingGear);

		Press("Pause", "Resume");
		Key(InputKeys.KeyGear);
		Run(1);

		Assert.False(Master.Paused);
		Assert.NotEqual(position, aircraft.transform.position);
		Assert.Equal(eGearState.TOUP, InputManager.ActiveInputManager.StatoLandingGear);
	}

	Aircraft Fly(string levelName)
	{
		Load("Islands", levelName);
		Press("Start", "StartLevel");
		return Level.ActiveLevel.ActiveAircraft;
	}

	static T Control<T>(string path) where T : Component
	{
		return Level.ActiveLevel.Controls.transform.Find(path).GetComponent<T>();
	}

	static void Key(KeyCode key)
	{
		// One frame with the key down and one with it up, so code that reads keys each frame sees
		// a single short press.
		Input.SetKey(key, true);
		EngineLoop.Frame(Dt);
		Input.SetKey(key, false);
		EngineLoop.Frame(Dt);
	}
}
