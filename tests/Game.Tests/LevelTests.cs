using System;
using System.Linq;
using UnityEngine;
using Xunit;
using Xunit.Abstractions;

public class LevelTests : GameTest
{
    readonly ITestOutputHelper o;
    public LevelTests(ITestOutputHelper o) { this.o = o; }

    public static TheoryData<string, string> All()
    {
        var d = new TheoryData<string, string>();
        for (int l = 1; l <= 5; l++)
            for (int m = 1; m <= (l == 5 ? 6 : 5); m++)
                d.Add("level" + l, "level" + l + "Mission0" + m);
        foreach (var n in new[] { "Tutorial0", "CarrierLanding", "CarrierTakeoff", "FlyOver_PLT", "FlyOver_ARC", "FlyOver_VLC", "FreeFlight", "AirportLanding", "StreetTakeoff", "LandingCompetition", "FastLandingCompetition" })
            d.Add("level1", n);
        return d;
    }

    [Theory, MemberData(nameof(All))]
    public void Explore(string scene, string name)
    {
        try { Load(scene, name); } catch (Exception e) { o.WriteLine("LOAD " + e); }
        Dump("load");
        if (MenuMaster.instance != null && ActiveView == "Start")
        {
            Press("Start", "StartLevel");
            Dump("start");
            Input.SetKey(KeyCode.W, true); Run(5); Input.SetKey(KeyCode.Space, true); Run(0.1f); Input.SetKey(KeyCode.Space, false);
            Run(3); Input.SetKey(KeyCode.DownArrow, true); Run(1.5f); Input.SetKey(KeyCode.DownArrow, false); Run(20);
            Dump("30s");
            Press("InGame", "Pause"); Press("Pause", "Exit"); Run(6); Dump("exit");
            Press(ActiveView, "Restart"); Run(1); Dump("restart");
        }
        EngineLoop.Errors.Clear();
    }

    [Fact]
    public void Flow()
    {
        Load("level1", "CarrierTakeoff");
        Press("Start", "StartLevel"); Dump("start");
        Input.SetKey(KeyCode.W, true); Run(4); Dump("thr");
        Input.SetKey(KeyCode.Space, true); Run(0.1f); Input.SetKey(KeyCode.Space, false); Run(3); Dump("launch");
        Input.SetKey(KeyCode.DownArrow, true); Run(2); Input.SetKey(KeyCode.DownArrow, false); Run(10); Dump("climb");
        Press("InGame", "Pause"); Dump("pause");
        Press("Pause", "Map"); Dump("map");
        Press("Map", "Back"); Dump("back");
        Press("Pause", "Calibrate"); Dump("calib");
        Press("InGame", "Pause"); Press("Pause", "Exit"); Dump("exit0"); Run(6); Dump("exit");
        o.WriteLine(SceneBuilder.Screen());
        var w = View<MenuViewWin>("Win");
        o.WriteLine($"win enabled={w.enabled} active={w.gameObject.activeInHierarchy} summary={w.SummaryGo.activeSelf} lbl12={w.Lbl12.text} ts={Time.timeScale} te={typeof(MenuViewWin).GetField("timeElapsed", System.Reflection.BindingFlags.NonPublic|System.Reflection.BindingFlags.Instance).GetValue(w)} path={SceneBuilder.Path(w.Lbl12.transform)} act={w.Lbl12.gameObject.activeInHierarchy}");
        EngineLoop.Errors.Clear();
    }

    [Fact]
    public void Landing()
    {
        Load("level1", "level1Mission01");
        Press("Start", "StartLevel"); Run(1); Dump("start");
        var l = Level.ActiveLevel; var a = l.ActiveAircraft;
        l.SetStep(2); Dump("step2");
        a.transform.position = new Vector3(0, 300, 0); Run(0.5f); Dump("air");
        a.transform.position = new Vector3(0, 2.5f, 0); a.transform.eulerAngles = Vector3.zero; a.rigidbody.velocity = new Vector3(0, -1, 10);
        Run(0.5f); Dump("placed");
        Run(3); Dump("after");
        Run(6); Dump("after6");
        o.WriteLine(SceneBuilder.Screen());
        o.WriteLine("time=" + PlayerPrefs.GetFloat("time_level1Mission01") + " locked2=" + PlayerPrefs.GetInt("locked_level1Mission02") + " stat=" + PlayerPrefs.GetInt("StatTotalLandings") + "/" + PlayerPrefs.GetInt("StatLandingsAirbase"));
        EngineLoop.Errors.Clear();
    }

    [Fact]
    public void CarrierLand()
    {
        Load("level1", "LandingCompetition");
        Press("Start", "StartLevel"); Run(1); Dump("start");
        var l = Level.ActiveLevel; var a = l.ActiveAircraft;
        a.transform.position = new Vector3(0, 60, 11000); a.transform.eulerAngles = Vector3.zero; 
        Run(0.5f); Dump("near");
        a.transform.position = new Vector3(0, 22.5f, 11850); a.transform.eulerAngles = Vector3.zero; a.rigidbody.velocity = new Vector3(0, -1, 30); o.WriteLine("hook=" + a.HookEnabled);
        Run(0.2f); Dump("deck");
        Run(4); Dump("after");
        Run(6); Dump("after6");
        o.WriteLine(SceneBuilder.Screen());
        o.WriteLine("score=" + PlayerPrefs.GetInt("LandScore1") + " best=" + PlayerPrefs.GetInt("StatBestScore") + " wire=" + a.WireNumber);
        EngineLoop.Errors.Clear();
    }

    [Fact]
    public void Dbg()
    {
        Load("level1", "level2Mission02"); Press("Start", "StartLevel"); Dump("st");
        var l = Level.ActiveLevel; var a = l.ActiveAircraft; l.SetStep(3); Dump("set");
        var jp = GameObject.Find("ARP2").transform.position; o.WriteLine("arp2 " + jp);
        a.transform.position = jp + new Vector3(0, 300, 0); a.rigidbody.velocity = new Vector3(0, -1, 100); Run(0.2f); Dump("air");
        a.transform.position = jp + new Vector3(0, 2.5f, 0); a.transform.eulerAngles = Vector3.zero; a.rigidbody.velocity = new Vector3(0, -1, 60);
        for (int i = 0; i < 10; i++) { Run(0.05f); Dump("t" + i); }
        EngineLoop.Errors.Clear();
    }

    void Dump(string when)
    {
        foreach (var e in EngineLoop.Errors.Select(e => e.GetType().Name + " " + e.Message + " @" + string.Join(" | ", e.StackTrace?.Split('\n').Take(4) ?? new string[0])).Distinct()) o.WriteLine(Master.SelectedLevelName + " " + when + " ! " + e);
        EngineLoop.Errors.Clear();
        var l = Level.ActiveLevel;
        if (l == null) { o.WriteLine(when + " no level"); return; }
        var a = l.ActiveAircraft;
        o.WriteLine($"{Master.SelectedLevelName} {when}: alt={a?.Altitude} pot={a?.Potenza} view={MenuMaster.instance?.ActiveMenuView?.name} state={Master.GameState} step={l.CurrentStep?.GetType().Name} ac={(a == null ? "null" : a.Stato + " " + a.transform.position + " v=" + a.Velocita)} t={l.LevelTime} end={l.EndMessage}");
    }
}
