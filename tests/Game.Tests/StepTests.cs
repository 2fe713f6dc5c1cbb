/*
 * Checks each level step's rule by starting a level at a chosen step, staging a situation with the
 * active aircraft, then checking whether the step moves on, holds or ends the level. StartAt
 * selects the mission, loads scene level1, starts play and jumps to the step. Act turns each
 * situation string into placements, held keys and run time. Place, Land and Hook move the aircraft
 * directly and are shared with ReplayTests. A situation string must match a case label in Act
 * exactly, since an unmatched string does nothing.
 */
using UnityEngine;
using Xunit;

public class StepTests : GameTest
{
    [Theory]
    [InlineData("level1Mission03", 0, "airborne far from the start")]
    [InlineData("level1Mission03", 1, "near the carrier")]
    [InlineData("level1Mission05", 1, "low for 30 s")]
    [InlineData("level1Mission01", 1, "follow completed")]
    [InlineData("level1Mission05", 3, "low near PRT for 10 s")]
    [InlineData("level2Mission02", 3, "stopped on ARP2")]
    [InlineData("CarrierLanding", 1, "hooked on the deck")]
    [InlineData("level2Mission04", 2, "stopped near JP1")]
    [InlineData("CarrierTakeoff", 1, "through the gate")]
    [InlineData("Tutorial0", 4, "message shown")]
    [InlineData("Tutorial0", 1, "throttle up")]
    [InlineData("Tutorial0", 7, "throttle idle")]
    [InlineData("Tutorial0", 3, "gear up")]
    [InlineData("Tutorial0", 8, "gear down")]
    public void StepMovesOnWhenItsRuleIsMet(string levelName, int index, string situation)
    {
        Level level = StartAt(levelName, index, situation);
        LevelStep step = level.CurrentStep;

        Act(situation);

        Assert.True(step.Accomplished);
        // For a step that isn't the last, success means CurrentStep has moved past index. For the
        // last step, the level is won.
        if (index < level.Steps.Count - 1)
        {
            Assert.True(level.Steps.IndexOf(level.CurrentStep) > index);
        }
        else
        {
            Assert.Equal(eGameState.WIN, Master.GameState);
        }
    }

    [Theory]
    [InlineData("level1Mission03", 0, "rolling far from the start")]
    [InlineData("level1Mission05", 1, "low for 20 s")]
    [InlineData("CarrierTakeoff", 1, "flying on")]
    [InlineData("level1Mission05", 3, "low far from PRT")]
    [InlineData("level2Mission02", 3, "rolling on ARP2")]
    public void StepHoldsWhileItsRuleIsNotMet(string levelName, int index, string situation)
    {
        Level level = StartAt(levelName, index, situation);

        Act(situation);

        // Holding means the very same step object is current, it is not accomplished and the game
        // is still PLAYING.
        Assert.Same(level.Steps[index], level.CurrentStep);
        Assert.False(level.CurrentStep.Accomplished);
        Assert.Equal(eGameState.PLAYING, Master.GameState);
    }

    [Theory]
    [InlineData("level1Mission05", 2, "above the altitude limit", "msg_altitudelimit")]
    [InlineData("level1Mission01", 1, "far behind the leader", "msg_targetlost")]
    [InlineData("level1Mission03", 1, "stopped without fuel", "msg_fuelout")]
    public void BrokenRuleEndsTheLevelInTheEndView(string levelName, int index, string situation, string reason)
    {
        Level level = StartAt(levelName, index, situation);

        Act(situation);
        // A further 5.5 s lets the end sequence reach the End view, whose text must be the
        // localized reason.
        Run(5.5f);

        Assert.Equal(eGameState.GAMEOVER, Master.GameState);
        Assert.Equal(reason, level.EndMessage);
        Assert.Equal("End", ActiveView);
        Assert.Equal(Localization.Get(reason), View<MenuViewEnd>("End").LblEndText.text);
    }

    static Level StartAt(string levelName, int index, string situation)
    {
        // The selected name picks the mission loaded inside scene level1, and 0.2 s lets the Start
        // view appear before StartLevel.
        Master.SelectedLevelName = levelName;
        Application.LoadLevel("level1");
        Run(0.2f);
        Press("Start", "StartLevel");
        Level level = Level.ActiveLevel;
        // The gate case builds a 50 by 50 by 2 trigger at (0, 500, 300) and inserts a gate step at
        // index, so the step under test is the gate. With wind at 0, an aircraft placed at (0,
        // 500, 0) moving 100 along z covers those 300 in about 3 s, within Act's 4 s run.
        if (situation == "through the gate")
        {
            var gate = new GameObject("Gate");
            gate.transform.position = new Vector3(0, 500, 300);
            gate.AddComponent<BoxCollider>().size = new Vector3(50, 50, 2);
            gate.GetComponent<BoxCollider>().isTrigger = true;
            gate.AddComponent<Gate>();
            level.Steps.Insert(index, new LevelStep_Gate { TargetGO = gate });
            level.SettingsWind = 0;
        }
        // Jumps straight to index, skipping the earlier steps.
        level.SetStep(index);
        return level;
    }

    static void Act(string situation)
    {
        Aircraft aircraft = Level.ActiveLevel.ActiveAircraft;
        // PRT is looked up for every situation, so every level used here needs an object named
        // PRT, or .transform throws.
        Vector3 prt = GameObject.Find("PRT").transform.position;
        switch (situation)
        {
            case "airborne far from the start":
            case "above the altitude limit":
                // Both situations start 300 above the origin at speed 100.
                Place(new Vector3(0, 300, 0), 100);
                Run(0.5f);
                break;
            case "rolling far from the start":
                // Rolling at 20, 300 behind ARP1 and 3 above it.
                Place(GameObject.Find("ARP1").transform.position + new Vector3(0, 3, -300), 20);
                Run(0.5f);
                break;
            case "near the carrier":
                Place(new Vector3(0, 300, 10000), 100);
                Run(0.5f);
                break;
            case "low for 30 s":
            case "low for 20 s":
                Place(new Vector3(0, 100, 0), 100);
                // Holding W for 31 s passes the 30 s rule, while 20 s stays short of it.
                Hold(KeyCode.W, situation == "low for 30 s" ? 31 : 20);
                break;
            case "follow completed":
                Level.ActiveLevel.SendMessage("FollowCompleted");
                Run(0.1f);
                break;
            case "low near PRT for 10 s":
                Place(prt + new Vector3(0, 100, -500), 100);
                Hold(KeyCode.W, 10.5f);
                break;
            case "low far from PRT":
                Place(prt + new Vector3(0, 100, -5000), 100);
                Hold(KeyCode.W, 10.5f);
                // Far from PRT, the recon timer stays at its full 10 s.
                Assert.Equal(10f, ((LevelStep_Recoinssance)Level.ActiveLevel.CurrentStep).RecoinssanceTimeLeft);
                break;
            case "stopped on ARP2":
                Land(GameObject.Find("ARP2").transform.position, 4);
                break;
            case "rolling on ARP2":
                Land(GameObject.Find("ARP2").transform.position, 60);
                break;
            case "stopped near JP1":
                Land(GameObject.Find("JP1").transform.position, 4);
                break;
            case "hooked on the deck":
                Hook();
                break;
            case "through the gate":
                Place(new Vector3(0, 500, 0), 100);
                Run(4);
                break;
            case "flying on":
                Place(new Vector3(0, 500, 0), 100);
                Hold(KeyCode.W, 20);
                break;
            case "message shown":
                // Runs 9.5 s of play before the step is checked.
                Run(9.5f);
                break;
            case "throttle up":
                Hold(KeyCode.W, 6);
                break;
            case "throttle idle":
            case "gear down":
                // These two situations only let 0.5 s of play pass before the step is checked.
                Run(0.5f);
                break;
            case "gear up":
                Place(new Vector3(0, 500, 0), 100);
                // G is tapped at height 500, then 5 s are run before the check.
                Hold(KeyCode.G, 0.1f);
                Run(5);
                break;
            case "far behind the leader":
                Place(new Vector3(0, 1000, -20000), 100);
                Run(0.5f);
                break;
            case "stopped without fuel":
                // Emptying the fuel, then running 0.5 s, is the situation for the fuel-out ending.
                aircraft.FuelLeft = 0;
                Run(0.5f);
                break;
        }
    }

    internal static void Place(Vector3 position, float speed)
    {
        Aircraft aircraft = Level.ActiveLevel.ActiveAircraft;
        // Levels the aircraft and gives it a velocity of 1 downward plus the given speed along +z.
        // For example, Place((0, 300, 0), 100) moves at (0, -1, 100).
        aircraft.transform.position = position;
        aircraft.transform.eulerAngles = Vector3.zero;
        aircraft.rigidbody.velocity = new Vector3(0, -1, speed);
    }

    /// <summary>
    /// Flies far off, then touches down on the ground at point from a little height and rolls on:
    /// a slow touchdown until it stops.
    /// </summary>
    internal static void Land(Vector3 point, float speed)
    {
        // First sets the aircraft 10000 back and 300 above the point for 0.2 s, then 2.5 above the
        // point at the given speed. Speeds above 20 run only 0.5 s, so 60 is still rolling, while
        // 4 runs 5 s to come to a stop.
        Place(point + new Vector3(0, 300, -10000), 100);
        Run(0.2f);
        Place(point + new Vector3(0, 2.5f, 0), speed);
        Run(speed > 20 ? 0.5f : 5);
    }

    /// <summary>
    /// Comes in over the stern and touches down on the carrier's deck among the wires.
    /// </summary>
    internal static void Hook()
    {
        // Spends 0.2 s at (0, 60, 11000), then sets the aircraft at (0, 22.5, 11850) at speed 30
        // and runs 4 s.
        Place(new Vector3(0, 60, 11000), 100);
        Run(0.2f);
        Place(new Vector3(0, 22.5f, 11850), 30);
        Run(4);
    }
}
