/*
 * Drives whole missions through the game's own views. Each test loads a level scene with a level
 * name, presses view handlers as buttons would, then checks the active view, the time scale, the
 * game state and the prefs the level writes. Several tests jump ahead with SetStep and finish a
 * flight through the StepTests helpers, then run 5.5 s so the end view has time to appear.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests : GameTest
{
    [Fact]
    public void StartViewBriefsTheMissionAndStartLevelStartsIt()
    {
        Load("level1", "level1Mission01");
        Level level = Level.ActiveLevel;
        var start = View<MenuViewStart>("Start");

        Assert.Equal("Start", ActiveView);
        // Before StartLevel the level stands still at time scale 0 while the Start view briefs the
        // mission.
        Assert.Equal(0, Time.timeScale);
        Assert.Equal("   " + Localization.Get("msg_level1mission01"), start.LblDescription.text);
        Assert.Equal("[b]" + level.AircraftItem.Name + "[/b]\n\n" + Localization.Get("msg_level1mission01_00"), start.LblText.text);
        Assert.Equal("day", start.SprMeteo.spriteName);

        // A controls slider at 1 selects full control mode, which the Flaps control and
        // ControlModeFull confirm after the start.
        start.SldControls.value = 1;
        Press("Start", "StartLevel");

        Assert.Equal("InGame", ActiveView);
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(eGameState.PLAYING, Master.GameState);
        Assert.True(Master.ControlModeFull);
        Assert.NotNull(Level.FindGO(level.Controls, "Flaps"));
        Assert.True(level.Controls.activeSelf);
        Assert.Same(level.Steps[0], level.CurrentStep);
        Assert.Equal("takeoffcarrier", level.Radio.audio.clip.name);
        Assert.Equal("RED2", StateManager.ActiveStateManager.TargetName);
    }

    [Theory]
    [InlineData("level1Mission03", "ARP1", eAereoState.ATERRA)]
    [InlineData("CarrierTakeoff", "Carrier", eAereoState.INPONTE)]
    [InlineData("Tutorial0", "Carrier", eAereoState.INPONTE)]
    [InlineData("FreeFlight", null, eAereoState.INVOLO)]
    public void AircraftStartsWhereTheFirstStepSays(string levelName, string ground, eAereoState state)
    {
        Load("level1", levelName);
        Aircraft aircraft = Level.ActiveLevel.ActiveAircraft;
        // Free flight has no ground object and starts 1000 m up at the origin; the other levels
        // start on the TakeoffTag under the named airbase or carrier.
        Vector3 start = ground == null ? new Vector3(0, 1000, 0) : Level.FindGO(GameObject.Find(ground), "TakeoffTag").transform.position;

        Assert.Equal(start, aircraft.transform.position);
        Press("Start", "StartLevel");
        Run(1);
        // After one second the aircraft's state tells where it stands: on the ground, on the deck
        // or in flight.
        Assert.Equal(state, aircraft.Stato);
    }

    [Fact]
    public void MissionWonStoresItsBestTimeUnlocksTheNextAndNextPlaysIt()
    {
        // A stored best of 999 s lets this run's shorter time replace it, which the LevelTime
        // assert below checks.
        PlayerPrefs.SetFloat("time_level1Mission02", 999);
        Load("level1", "level1Mission02");
        Level level = Level.ActiveLevel;
        Press("Start", "StartLevel");
        level.SetStep(3);

        // Step 3 is the landing, and setting down at ARP1 from there wins the mission.
        StepTests.Land(GameObject.Find("ARP1").transform.position, 4);

        Assert.Equal(eGameState.WIN, Master.GameState);
        Assert.Equal(level.LevelTime, PlayerPrefs.GetFloat("time_level1Mission02"));
        Assert.Equal(1, PlayerPrefs.GetInt("locked_level1Mission03"));
        // One airbase landing is expected to bring achievement ach01 to 1/6 and to count one
        // airbase landing in the stats.
        Assert.Equal(1 / 6f, PlayerPrefs.GetFloat("ach01"), 3);
        Assert.Equal(1, PlayerPrefs.GetInt("StatLandingsAirbase"));
        // The Win view only comes up after these 5.5 s of running.
        Run(5.5f);
        var win = View<MenuViewWin>("Win");
        Assert.Equal("Win", ActiveView);
        Assert.Equal(Master.FormatTime(level.LevelTime), win.Lbl12.text);
        // Both time labels show this run's time, since it is now also the stored best.
        Assert.Equal(win.Lbl12.text, win.Lbl22.text);

        // Next loads the mission unlocked above and stops at its Start view.
        Press("Win", "Next");

        Assert.IsType<Level1_Mission03>(Level.ActiveLevel);
        Assert.Equal("Start", ActiveView);
    }

    [Theory]
    [InlineData("Restart", "level1", "Start")]
    [InlineData("Home", "menu", "Campaign")]
    public void CrashEndsInTheEndViewAndItsButtonsLeaveIt(string button, string scene, string view)
    {
        Load("level1", "level1Mission02");
        Press("Start", "StartLevel");
        Level.ActiveLevel.SetStep(3);

        // Landing at z -20000 ends in a crash: the End text says so, the total landings count it,
        // and no airbase landing key is written.
        StepTests.Land(new Vector3(0, 0, -20000), 60);
        Run(5.5f);

        Assert.Equal("End", ActiveView);
        Assert.Equal(Localization.Get("msg_crash"), View<MenuViewEnd>("End").LblEndText.text);
        Assert.Equal(1, PlayerPrefs.GetInt("StatTotalLandings"));
        Assert.False(PlayerPrefs.HasKey("StatLandingsAirbase"));

        // Restart reloads the level scene at its Start view; Home goes back to the menu scene's
        // Campaign view.
        Press("End", button);

        Assert.Equal(scene, Application.loadedLevelName);
        Assert.Equal(view, ActiveView);
    }

    [Fact]
    public void PauseShowsTheStepsCheckedAndItsButtonsWork()
    {
        Load("level1", "CarrierTakeoff");
        Level level = Level.ActiveLevel;
        Press("Start", "StartLevel");
        // Marking step 0 done and moving on to step 1 gives the pause list one checked and one
        // unchecked box, in step order.
        level.Steps[0].Accomplished = true;
        level.SetStep(1);
        var inGame = View<MenuViewInGame>("InGame");
        // One press and release of the view button moves the camera to view 1 and turns the
        // cockpit camera on.
        inGame.OnViewPress(true);
        inGame.OnViewPress(false);
        Assert.Equal(1, level.CameraView);
        Assert.True(level.CockpitCamera.activeSelf);

        Press("InGame", "Pause");
        Assert.Equal("Pause", ActiveView);
        Assert.Equal(0, Time.timeScale);
        Assert.False(level.Controls.activeSelf);
        Assert.Equal(new[] { "briefing_check_box_on", "briefing_check_box_off" },
            View<MenuViewPause>("Pause").Grid.Cast<Transform>().Select(row => row.GetComponentInChildren<UISprite>().spriteName));

        Press("Pause", "Map");
        Assert.Equal("Map", ActiveView);
        Assert.False(RenderSettings.fog);
        Transform lines = View<MenuViewMap>("Map").MapCamera.Find("Lines");
        // The open map draws 26 lines under its camera with fog turned off; Back removes the lines
        // and restores the fog and the sun's intensity.
        Assert.Equal(26, lines.childCount);
        Press("Map", "Back");
        Assert.Equal("Pause", ActiveView);
        Assert.Equal(0, lines.childCount);
        Assert.True(RenderSettings.fog);
        Assert.Equal(WeatherSet.ActiveWeatherSet.SunIntensity, GameObject.Find("Sun1").light.intensity);

        Press("Pause", "Resume");
        Assert.Equal("InGame", ActiveView);
        Assert.Equal(1, Time.timeScale);
        Assert.True(level.Controls.activeSelf);

        Press("InGame", "Pause");
        Press("Pause", "Exit");
        // Exiting here, after the first step is done, ends in WIN and the Win view.
        Assert.Equal(eGameState.WIN, Master.GameState);
        Assert.Equal("Win", ActiveView);
    }

    [Theory]
    [InlineData("LandingCompetition", 5, true)]
    [InlineData("LandingCompetition", 12, false)]
    [InlineData("level1Mission01", 12, true)]
    public void PauseRestartIsForCompetitionsOnlyEarlyAndExitLosesAMission(string levelName, float seconds, bool restart)
    {
        // Restart in the pause view is enabled for a competition at 5 s but not at 12 s, and for a
        // mission at 12 s; Exit leads to the End view in all three cases.
        Load("level1", levelName);
        Press("Start", "StartLevel");
        Run(seconds);

        Press("InGame", "Pause");
        Assert.Equal(restart, View<MenuViewPause>("Pause").GoRestart.isEnabled);
        Press("Pause", "Exit");

        Assert.Equal("End", ActiveView);
    }

    [Theory]
    [InlineData("LandingCompetition", 1)]
    [InlineData("FastLandingCompetition", 2)]
    public void LandingCompetitionWinScoresTheLandingByWire(string levelName, int divisor)
    {
        // Seeds a full table of ten scores, LandScore1 to LandScore10 holding 1 to 10, and a best
        // score of 1000.
        for (int i = 1; i <= 10; i++)
        {
            PlayerPrefs.SetInt("LandScore" + i, i);
        }
        PlayerPrefs.SetInt("StatBestScore", 1000);
        Load("level1", levelName);
        // The Start view lists the table from its tenth entry, worth 10 points.
        Assert.StartsWith("[FFFFFF]10: [b]10[/b] pts\n", View<MenuViewStart>("Start").LblText1.text);
        Level level = Level.ActiveLevel;
        Press("Start", "StartLevel");

        StepTests.Hook();

        int wire = level.ActiveAircraft.WireNumber;
        // Points per wire come from the array by wire number and are halved in the fast
        // competition; each whole second of level time costs 10. For example, wire 3 at 12.7 s in
        // the plain competition gives 10000 - 120 = 9880.
        int points = new[] { 3500, 5000, 7500, 10000, 5000 }[wire] / divisor;
        int time = Mathf.FloorToInt(level.LevelTime) * 10;
        Assert.True(wire > 0);
        // The new score takes slot 10 and the older entries move down one, so slot 1 now holds 2.
        Assert.Equal(points - time, PlayerPrefs.GetInt("LandScore10"));
        Assert.Equal(2, PlayerPrefs.GetInt("LandScore1"));
        Assert.Equal(points - time, PlayerPrefs.GetInt("StatBestScore"));
        Run(5.5f);
        var win = View<MenuViewWin>("Win");
        Assert.Equal(string.Format(Master.AppCulture, Localization.Get("landingcompetitionwincarrier"), wire, points, Master.FormatTime(level.LevelTime), -time, points - time), win.LblEndText.text);
        // The total adds the nine kept scores, 2 to 10, which sum to 54, to the new one.
        Assert.Equal(string.Format(Master.AppCulture, Localization.Get("landingcompetitionscore"), 54 + points - time), win.LblText3.text);
        // The new score beats the seeded best of 1000, so the trophy label reads as a new record.
        Assert.Equal(Localization.Get("NEWRECORD"), win.LblTrofeoDesc.text);
    }
}
