using UnityEngine;
using Xunit;

public class HudTests : GameTest
{
	[Fact]
	public void TheFlightStateDrivesTheHud()
	{
		Load("Islands", "LandingCompetition");
		// On the carrier's glide slope, 3704 m (2 nm) before it, at 130 knots, stalling, fuel at 0.16.
		Aircraft aircraft = Hold(new Vector3(0, 226.5f, 12000 - 3704), 0);
		aircraft.Velocita = 66.88f;
		aircraft.Altitude = 226.5f;
		aircraft.Velocity = new Vector3(0, -10, 66.88f);
		aircraft.FuelLeft = 0.16f * aircraft.InitialFuel;
		aircraft.Stallo = true;
		Run(0.1f);
		Press("Start", "StartLevel");
		Run(1.5f);

		Assert.Equal("130", Label("Speed"));
		Assert.Equal("170 150 130 110 90", Ticks("SpeedRuler"));
		Assert.Equal("1100 900 700 500 300", Ticks("AltitudeRuler"));
		Assert.Equal("CAR", Label("TargetName"));
		Assert.Equal("2.0", Label("TargetDistance"));
		Assert.Equal("0", Label("TargetSpeed"));
		Assert.Equal("CAR", Hud<GUIText>("TargetMark/TargetID").text);
		Assert.Equal("321", Label("Engine/OilLabel"));
		Assert.Equal("00:01", Label("Time"));
		Assert.Equal("FUEL_1", Hud<UISprite>("Fuel").spriteName);
		Assert.Equal("IFLOLS_2", Hud<UISprite>("IFLOLS").spriteName);
		Assert.True(Hud<UISprite>("Stall").enabled);
		Assert.Equal(Color.yellow, Hud<UISprite>("VerticalSpeed").color);
		// The carrier is dead ahead: the radar arrow points up and shows the deck's direction.
		Assert.Equal(0, Hud<GUIRadarHeading>("Radar").TargetAngle, 3);
		Assert.True(Hud<Transform>("Radar/Runway").renderer.enabled);

		StateManager.ActiveStateManager.SetTargetName(string.Empty);
		Run(0.1f);
		Assert.False(Hud<Transform>("Radar/Runway").renderer.enabled);
	}

	[Fact]
	public void LandingAidsShownAgainDrawTheApproachOfThatMoment()
	{
		Load("Islands", "level1Mission01");
		Press("Start", "StartLevel");
		Level.ActiveLevel.SetStep(Level.ActiveLevel.Steps.FindIndex(s => s is LevelStep_LandingAirbase));
		Hold(new Vector3(0, 156, -4400), 0);
		Run(0.5f);
		Assert.Equal("RADAR_2", Hud<UISprite>("ILS").spriteName);
		ShownAgainTurnedAway();
		Assert.Equal("RADAR_0", Hud<UISprite>("ILS").spriteName);

		Load("Islands", "LandingCompetition");
		Press("Start", "StartLevel");
		Hold(new Vector3(0, 156.7f, 11290), 0);
		Run(0.5f);
		Assert.Equal("IFLOLS_3", Hud<UISprite>("IFLOLS").spriteName);
		ShownAgainTurnedAway();
		Assert.Equal("IFLOLS_0", Hud<UISprite>("IFLOLS").spriteName);
	}

	/// <summary>
	/// Hides the HUD, turns the aircraft off the approach where it is, then shows the HUD again.
	/// </summary>
	static void ShownAgainTurnedAway()
	{
		Level.ActiveLevel.SetGUIEnabled(false);
		Hold(Level.ActiveLevel.ActiveAircraft.transform.position, 90);
		Run(0.5f);
		Level.ActiveLevel.SetGUIEnabled(true);
		Run(0.5f);
	}

	[Fact]
	public void TheLowLegToTheCarrierShowsTheDecksDirectionOnTheRadar()
	{
		Load("level2", "level2Mission05");
		Press("Start", "StartLevel");
		Level.ActiveLevel.SetStep(Level.ActiveLevel.Steps.FindIndex(s => s is LevelStep_FlyUnder));
		Run(0.5f);

		Assert.Equal("CAR", Label("TargetName"));
		Assert.True(Hud<Transform>("Radar/Runway").renderer.enabled);
	}

	[Fact]
	public void TheIflolsMeasuresTheGlideSlopeToTheWiresAtDeckHeight()
	{
		Load("Islands", "LandingCompetition");
		Press("Start", "StartLevel");
		// 600 m before the middle of the wires (z 11890), 36.7 m above the deck (y 20): 3.5 degrees.
		Hold(new Vector3(0, 56.7f, 11290), 0);
		Run(0.5f);

		Assert.Equal("IFLOLS_2", Hud<UISprite>("IFLOLS").spriteName);
	}

	[Theory]
	// The glide slope meets the runway at its take-off point (z -1400): 3 km before it lies z -4400.
	[InlineData(-4400, 50, 0, 1, "RADAR_1")]
	[InlineData(-4400, 156, 0, 2, "RADAR_2")]
	[InlineData(-4400, 300, 0, 3, "RADAR_3")]
	[InlineData(-4400, 156, 90, 0, "RADAR_0")]
	[InlineData(-1000, 156, 0, 0, "RADAR_0")]
	public void TheIlsTellsWhereTheGlideSlopeIs(float z, float height, float heading, int state, string sprite)
	{
		Load("Islands", "level1Mission01");
		Press("Start", "StartLevel");
		Level.ActiveLevel.SetStep(Level.ActiveLevel.Steps.FindIndex(s => s is LevelStep_LandingAirbase));
		Hold(new Vector3(0, height, z), heading);
		Run(0.5f);

		Assert.Equal(state, StateManager.ActiveStateManager.ILSState);
		Assert.Equal(-2, StateManager.ActiveStateManager.IflolsState);
		Assert.Equal(sprite, Hud<UISprite>("ILS").spriteName);
	}

	/// <summary>
	/// Keeps the aircraft where the test puts it: its flight model stops, StateManager still reads it.
	/// </summary>
	static Aircraft Hold(Vector3 position, float heading)
	{
		Aircraft aircraft = Level.ActiveLevel.ActiveAircraft;
		aircraft.enabled = false;
		aircraft.transform.position = position;
		aircraft.transform.eulerAngles = new Vector3(0, heading, 0);
		return aircraft;
	}

	static T Hud<T>(string path) where T : Component
	{
		return Level.ActiveLevel.Gui.transform.Find(path).GetComponent<T>();
	}

	static string Label(string path)
	{
		return Hud<UILabel>(path).text;
	}

	static string Ticks(string ruler)
	{
		return string.Join(" ", System.Array.ConvertAll(Hud<Transform>(ruler + "/Ticks").GetComponentsInChildren<UILabel>(), l => l.text));
	}
}
