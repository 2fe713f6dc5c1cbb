using UnityEngine;
using Xunit;

public class FlightTests : GameTest
{
    Aircraft Fly(string levelName, string model = "F18")
    {
        Master.Aircraft = model;
        Load("level1", levelName);
        Press("Start", "StartLevel");
        return Level.ActiveLevel.ActiveAircraft;
    }

    static void Place(Aircraft a, Vector3 position, float dive, float speed)
    {
        a.transform.position = position;
        a.transform.eulerAngles = new Vector3(dive, 0, 0);
        a.rigidbody.velocity = a.transform.forward * speed;
    }

    static GameObject Wingman
    {
        get { return GameObject.Find("F182"); }
    }

    [Fact]
    public void FullThrottleOnTheRunwayTakesOffAndClimbsUntilTheFuelIsGone()
    {
        Aircraft a = Fly("level1Mission03");
        Assert.Equal(eAereoState.ATERRA, a.Stato);
        Run(1);
        Assert.Equal(a.InitialFuel, a.FuelLeft);

        Input.SetKey(KeyCode.W, true);
        Run(9);
        Assert.Equal(eAereoState.ATERRA, a.Stato);
        Assert.InRange(a.Velocita, 60, a.StallSpeed);
        Assert.True(a.Altitude < 3);

        Hold(KeyCode.DownArrow, 0.3f);
        Run(8);
        Assert.Equal(eAereoState.INVOLO, a.Stato);
        Assert.True(a.Altitude > 60 && a.Velocity.y > 10 && a.Velocita > 100);
        Assert.IsType<LevelStep_FlyTo>(Level.ActiveLevel.CurrentStep);

        a.FuelLeft = 0;
        float speed = a.Velocita;
        Run(2);
        Assert.Equal(0, a.goEngineManager.getPowerFactor().powerFactor);
        Assert.True(a.Velocita < speed - 5);
    }

    [Fact]
    public void TheCatapultHoldsTheAircraftUntilLaunchThenItFliesOffTheDeck()
    {
        Aircraft a = Fly("CarrierTakeoff");
        Hold(KeyCode.W, 5);
        Assert.Equal(eAereoState.INPONTE, a.Stato);
        Assert.Equal(0, a.Velocita);

        Hold(KeyCode.Space, 0.1f);
        Run(5);
        Assert.Equal(eAereoState.INVOLO, a.Stato);
        Assert.True(a.Velocita > a.StallSpeed && a.Altitude > 20);
        Run(9);
        Assert.IsType<LevelStep_FreeFlight>(Level.ActiveLevel.CurrentStep);
        Assert.Equal(Localization.Get("msg_freeflight"), Level.ActiveLevel.GUIMessage.Label.text.Replace("\n", " "));
    }

    [Theory]
    [InlineData("F18", true)]
    [InlineData("F16", false)]
    public void AHookedLandingOnDeckStopsOnAWireAndScoresIt(string model, bool hook)
    {
        Aircraft a = Fly("LandingCompetition", model);
        Place(a, new Vector3(0, 26, 11780), 2.5f, 88);
        Run(6);

        if (!hook)
        {
            // No hook, no wire: the aircraft rolls off the bow and flies on.
            Assert.Equal(eAereoState.INVOLO, a.Stato);
            Assert.Equal(0, a.WireNumber);
            return;
        }
        Assert.Equal(eAereoState.APPONTATO, a.Stato);
        Assert.True(a.Agganciato);
        CarrierWire wire = GameObject.Find("cavo" + a.WireNumber).GetComponent<CarrierWire>();
        LineRenderer line = wire.GetComponent<LineRenderer>();
        Assert.True(line.useWorldSpace);
        Assert.Equal(a.Wire.position, line.GetPosition(1));
        Assert.Equal(wire.WireEndB.position, line.GetPosition(3));
        Assert.Equal("Win", ActiveView);
        Assert.True(PlayerPrefs.GetInt("LandScore1") > 0);
    }

    [Fact]
    public void TheMissionsWingmanFliesToItsPointAndIsTakenOnBoardTheCarrier()
    {
        Load("level1", "level1Mission02");
        Press("Start", "StartLevel");
        Run(7);
        var controller = Wingman.GetComponent<TrajectoryControllerAircraft>();
        Assert.True(Wingman.GetComponent<Aircraft2>().BurnDx.activeSelf);
        Assert.False(Wingman.rigidbody.isKinematic);
        Assert.Equal("P0", controller.NextTarget.name);

        // Just before the point south of the carrier, heading north.
        Wingman.transform.position = new Vector3(0, 150, 6200);
        Wingman.transform.eulerAngles = Vector3.zero;
        controller.SetNextTarget(GameObject.Find("level1Mission02(Clone)/Trajectory/TRJ260").transform);
        Run(100);
        Assert.Same(Level.ActiveLevel.ActiveCarrier.transform, Wingman.transform.parent);
        Assert.True(Wingman.rigidbody.isKinematic);
        Assert.Null(controller.NextTarget);
    }

    [Fact]
    public void ALaunchedWingmanLeavesTheDeckAndRaisesItsGearAtItsFirstPoint()
    {
        Load("level1", "level1Mission01");
        Press("Start", "StartLevel");
        Run(7);
        Assert.True(GameObject.Find("Catapult2").particleSystem.isPlaying);
        Assert.Null(Wingman.transform.parent);
        Assert.Equal(eGearState.DOWN, Wingman.GetComponent<Aircraft2>().LandingGearState);

        Run(55);
        Assert.Equal("P1", Wingman.GetComponent<TrajectoryControllerAircraft>().NextTarget.name);
        Assert.Equal(eGearState.UP, Wingman.GetComponent<Aircraft2>().LandingGearState);
        Assert.False(Wingman.GetComponent<Aircraft2>().GearsGo[0].activeSelf);
    }

    [Theory]
    [InlineData("F18", 4, 72, 9, 0.2f)]
    [InlineData("A6", 2, 56, 7, 0.1f)]
    [InlineData("A7", 1, 58, 4, 0)]
    [InlineData("C2A", 0, 54, 15, 0)]
    [InlineData("F14", 4, 70.2f, 9, 0.2f)]
    public void TheFlapsSetTheBandOfTheirAircraftType(string model, int presses, float stall, float drag, float lift)
    {
        Aircraft a = Fly("FreeFlight", model);
        for (int i = 0; i < presses; i++)
        {
            Hold(KeyCode.Q, 0.05f);
            Run(0.05f);
        }
        Run(6);
        Assert.Equal(stall, a.StallSpeed, 3);
        Assert.Equal(drag, a.CoefficienteAerodinamica, 3);
        Assert.Equal(lift, a.CoefficientePortanzaFlap, 3);
    }

    [Fact]
    public void BelowTheStallSpeedTheNoseDropsAndTheAircraftFalls()
    {
        Aircraft a = Fly("FreeFlight");
        Hold(KeyCode.DownArrow, 0.6f);
        Run(7);
        Assert.False(a.Stallo);
        Assert.True(a.Velocity.y > 20);

        Run(3);
        Assert.True(a.Stallo);
        Assert.True(a.Velocita < a.StallSpeed);
        Run(2);
        Assert.True(a.Velocity.y < -30);
        Assert.True(a.transform.forward.y < -0.5f);
    }

    [Theory]
    [InlineData(0, 2, true, eAereoState.ATERRA, "")]
    [InlineData(0, 6, true, eAereoState.COLLISIONETERRA, "msg_hardlanding")]
    [InlineData(0, 2, false, eAereoState.COLLISIONETERRA, "msg_crash")]
    [InlineData(5000, 2, true, eAereoState.COLLISIONETERRA, "msg_crash")]
    public void ATouchdownLandsOnlyGentlyOnGroundWithTheGearDown(float x, float dive, bool gear, eAereoState state, string message)
    {
        Aircraft a = Fly("FreeFlight");
        if (!gear)
        {
            InputManager.ActiveInputManager.AnimLandingGearUp();
        }
        Place(a, GameObject.Find("ARP1").transform.position + new Vector3(x, 16, -1400), dive, 100);
        Run(5);
        Assert.Equal(state, a.Stato);
        Assert.Equal(message, Level.ActiveLevel.EndMessage);
        Assert.Equal(message == "" ? "InGame" : "End", ActiveView);
    }

    [Fact]
    public void FuelBurnsWithThePowerTheThrottleGives()
    {
        Aircraft a = Fly("FreeFlight");
        Level.ActiveLevel.Controls.GetComponentInChildren<GUI_ThrottleSlider_NGUI>().GetComponent<UISlider>().value = 0.5f;
        Run(6);
        float fuel = a.FuelLeft;
        Run(2);
        Assert.Equal(3, fuel - a.FuelLeft, 1);
    }

    [Fact]
    public void TheAirlinerFliesOnAndAFailedWingmanSmokesAndDropsAParachute()
    {
        Fly("FreeFlight");
        Transform airliner = GameObject.Find("767").transform;
        Vector3 start = airliner.position;
        Run(2);
        Assert.Equal(start + airliner.forward * 300, airliner.position);

        Wingman.SendMessage("Failure");
        var aircraft = Wingman.GetComponent<Aircraft2>();
        Assert.Equal(eAereoState.ESPLOSO, aircraft.Stato);
        Assert.True(aircraft.Smoke.particleSystem.isPlaying);
        aircraft.Parachute(1);
        Run(0.5f);
        Assert.Null(GameObject.Find("Parachute(Clone)"));
        Run(1);
        Vector3 chute = GameObject.Find("Parachute(Clone)").transform.position;
        Assert.Equal(Wingman.transform.position.x, chute.x);
        Assert.True(chute.y < Wingman.transform.position.y);
    }
}
