/*
 * Walks the menu scene's views by pressing their handlers, then checks the active view, what
 * labels and grids show, and which prefs, addresses, scenes and Master fields the presses leave
 * behind. Menu loads the menu and replays presses written as View.Handler. Prefs set before Load,
 * or before a new Master, are what the views read. Reflection reaches the sliders and the private
 * moregames text that the handlers depend on.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
    /// <summary>
    /// Each press must contain a dot; a string without one throws when its second part is read.
    /// </summary>
    void Menu(params string[] presses)
    {
        Load("menu");
        foreach (string press in presses)
        {
            Press(press.Split('.')[0], press.Split('.')[1]);
        }
    }

    static void OwnCanyon()
    {
        // Adds the Canyon entry from the full scenario list to the owned ones; First throws if
        // that ID is missing.
        Master.ScenariosAvailable.Add(Master.Scenarios.First(s => s.ID == "Canyon"));
    }

    static string[] Titles(GameObject grid)
    {
        // Collects the text of every label named Title under the grid, in hierarchy order.
        return grid.GetComponentsInChildren<UILabel>().Where(l => l.name == "Title").Select(l => l.text).ToArray();
    }

    static UIButtonKeys Keys(GameObject go)
    {
        return go.GetComponentInChildren<UIButtonKeysE>();
    }

    [Theory]
    [InlineData("italian", "title_italian=Ciao\ntitle_english=Hello\ndescription_english=Fly\nnoise\nurl=http://ads.example", "Ciao", "Fly", "http://ads.example")]
    [InlineData("english", "title_english=A\ntitle_english=B", "", "", "http://www.flightstudio.example")]
    public void IntroOpensTheStoredAdWithItsLanguageOrEnglish(string language, string ads, string title, string description, string url)
    {
        // The stored ad is lines of key=value. The title comes from title_ plus the current
        // language, falling back to title_english, and a line without = is skipped. With
        // title_english given twice, the test expects no title, the default address and the stored
        // ad deleted.
        PlayerPrefs.SetString("CyvavanAds", ads);
        Master.CurrentLanguage = language;
        Load(Scenes.First);
        Run(Scenes.IntroSeconds);
        var ad = View<MenuViewCyvavanAds>("UICyvavanAds");
        Assert.Equal("UICyvavanAds", ActiveView);
        Assert.Equal(title, ad.LblTitle.text);
        Assert.Equal(description, ad.LblDescription.text);
        Assert.Equal(title != "", PlayerPrefs.HasKey("CyvavanAds"));
        // Showing the ad counts one view.
        Assert.Equal(1, PlayerPrefs.GetInt("CyvavanAdsViewed"));

        Press("UICyvavanAds", "LinkClick");
        Press("UICyvavanAds", "NextClick");
        // Only the link opens an address; Next goes on to the menu scene.
        Assert.Equal(new[] { url }, Application.OpenedUrls);
        Assert.Equal("menu", Application.loadedLevelName);
    }

    [Theory]
    [InlineData(4, 1)]
    [InlineData(5, 13)]
    public void TheAdShowsAtMostFiveTimesTwelveHoursApart(int viewed, int hoursAgo)
    {
        // With four views the ad is kept but not shown one hour after the last view; with five it
        // is deleted even 13 hours later. Both runs reach the menu.
        PlayerPrefs.SetString("CyvavanAds", "title_english=Hello");
        PlayerPrefs.SetInt("CyvavanAdsViewed", viewed);
        PlayerPrefs.SetString("CyvavanAdsViewedDate", DateTime.Now.AddHours(-hoursAgo).Ticks.ToString());
        Load(Scenes.First);
        Run(Scenes.IntroSeconds);

        Assert.Equal("menu", Application.loadedLevelName);
        Assert.Equal(viewed < 5, PlayerPrefs.HasKey("CyvavanAds"));
    }

    [Fact]
    public void HomeShowsPilotScoreTotalAndEachMedalOnce()
    {
        PlayerPrefs.SetString("Username", "Ace");
        PlayerPrefs.SetInt("LandScore1", 120);
        PlayerPrefs.SetInt("LandScore7", 80);
        PlayerPrefs.SetInt("StatBestScore", 150);
        // ach00 and ach03 are complete and show as Medal1 and Medal4; ach04 at 0.9 shows no medal.
        PlayerPrefs.SetFloat("ach00", 1f);
        PlayerPrefs.SetFloat("ach03", 1f);
        PlayerPrefs.SetFloat("ach04", 0.9f);
        // A new Master reads back the prefs set above.
        new Master();
        // Leaving Home and returning checks that the medals are not added a second time.
        Menu("Home.Aircraft", "Aircraft.Home");

        var home = View<MenuViewHome>("Home");
        Assert.Equal("Ace", home.LblPilotName.text);
        // 200 is LandScore1 plus LandScore7, 120 + 80.
        Assert.Equal("Landing competition: 200 points. Best score: 150", home.LblScores.text);
        Assert.Equal(new[] { "Medal1", "Medal4" }, home.MedalsGrid.transform.Cast<Transform>().Select(t => t.name).OrderBy(n => n));
    }

    [Theory]
    [InlineData("Campaign", "F14", false, "F18")]
    [InlineData("FreeFlight", "A6", false, "F18")]
    [InlineData("FreeFlight", "F14", true, "F14")]
    public void HomeOpensItsViewsReplacingAnUnownedAircraftWithF18(string handler, string aircraft, bool canyon, string saved)
    {
        // Without Canyon, F14 and A6 are both saved as F18; once Canyon is owned, F14 is kept.
        Master.Aircraft = aircraft;
        if (canyon)
        {
            OwnCanyon();
        }
        Menu("Home." + handler);

        Assert.Equal(handler, ActiveView);
        Assert.Equal(saved, PlayerPrefs.GetString("Aircraft"));
    }

    [Fact]
    public void EscapeOpensExitWhoseBackReturnsAndQuitQuits()
    {
        Load("menu");
        // Holding Escape for 0.2 s on Home opens the Exit view.
        Input.SetKey(KeyCode.Escape, true);
        Run(0.2f);
        Input.SetKey(KeyCode.Escape, false);
        Assert.Equal("Exit", ActiveView);

        Press("Exit", "Back");
        Assert.Equal("Home", ActiveView);
        Press("Home", "Exit");
        Press("Exit", "Exit");
        Assert.True(Application.QuitRequested);
    }

    [Theory]
    [InlineData("LandingCompetition")]
    [InlineData("FastLandingCompetition")]
    public void LandingCompetitionsLoadARandomAvailableAircraftAndScenario(string handler)
    {
        OwnCanyon();
        Master.Aircraft = "A6";
        Menu("Home." + handler);

        // The chosen aircraft is one of the owned ones, and the competition's scene, level1 or
        // level2, is the one then loaded.
        Assert.Contains(Master.AircraftsAvailable, a => a.ID == Master.Aircraft);
        Assert.Equal(handler, Master.SelectedLevelName);
        Assert.Contains(Master.SelectedSceneName, new[] { "level1", "level2" });
        Assert.Equal(Master.SelectedSceneName, Application.loadedLevelName);
    }

    [Theory]
    [InlineData("Campaign", "Islands", "Mission03", "level1Mission03", "level1")]
    [InlineData("Campaign", "Training", "Tutorial02", "Tutorial2", "level1")]
    [InlineData("Campaign", "Artic", "Mission01", "Mission01", "")]
    [InlineData("FreeFlight", "Canyon", "CarrierLanding", "CarrierLanding", "level2")]
    [InlineData("FreeFlight", "Artic", "CarrierLanding", "CarrierLanding", "")]
    public void ScenarioViewsStartTheShownScenarioOnlyWhenAvailable(string view, string scenario, string handler, string level, string scene)
    {
        // Canyon is owned and Artic is not. A press in an unowned scenario selects no scene and
        // shows no loading panel, while an owned one selects its level and scene.
        OwnCanyon();
        Master.SelectedSceneName = "";
        PlayerPrefs.SetString("Scenario", scenario);
        Menu("Home." + view);
        // Called without running the loop, so the loading panel is checked before the scene
        // switches.
        Program.Press(view, handler);

        Assert.Equal(level, Master.SelectedLevelName);
        Assert.Equal(scene, Master.SelectedSceneName);
        Assert.Equal(scene != "", MenuMaster.instance.Loading.activeSelf);
    }

    [Fact]
    public void CampaignSlidesShowLocksAndBestTimes()
    {
        // A locked_ value of 1 marks a mission as open: missions 1 and 2 are enabled and the third
        // is locked.
        PlayerPrefs.SetInt("locked_level1Mission02", 1);
        PlayerPrefs.SetFloat("time_level1Mission02", 83.456f);
        Menu("Home.Campaign");

        var islands = View<MenuViewCampaign>("Campaign").GetComponent<SlideScenario>().Scenarios[1];
        var boxes = islands.GetComponentsInChildren<MissionBox>();
        Assert.True(islands.gameObject.activeSelf);
        Assert.Equal(new[] { true, true, false }, boxes.Take(3).Select(b => b.GetComponent<UIButton>().isEnabled));
        // 83.456 s shows as minutes, seconds and hundredths, 01:23.45, with the last digit cut
        // off.
        Assert.Equal("TIME: 01:23.45", boxes[1].LblTime.text);
        Assert.True(boxes[2].SprLocked.enabled);

        // Next moves to the Canyon slide and saves it as the scenario. Without OwnCanyon every
        // button on that slide is disabled.
        Press("Campaign", "Next");
        var canyon = View<MenuViewCampaign>("Campaign").GetComponent<SlideScenario>().Scenarios[2];
        Assert.False(islands.gameObject.activeSelf);
        Assert.Equal("Canyon", PlayerPrefs.GetString("Scenario"));
        Assert.All(canyon.GetComponentsInChildren<UIButton>(), b => Assert.False(b.isEnabled));
    }

    [Theory]
    [InlineData(0.4f, "day", 0f)]
    [InlineData(0.5f, "dawn", 0.5f)]
    [InlineData(1f, "night", 1f)]
    public void MeteoHomeSavesTheWeatherPrefs(float time, string saved, float shown)
    {
        // Mode 1 shows the settings panel. The time slider saves day below 0.5, dawn at 0.5 and
        // night at 1, and when the view is reopened the slider shows 0, 0.5 or 1.
        Menu("Home.FreeFlight", "FreeFlight.Meteo");
        var meteo = View<MenuViewMeteo>("Meteo");
        meteo.SldMode.value = 1;
        meteo.SldTime.value = time;
        meteo.SldClouds.value = 0.2f;
        meteo.SldFog.value = 0.3f;
        meteo.SldWind.value = 0.7f;
        Assert.True(meteo.PanelSettings.activeSelf);
        Press("Meteo", "Home");

        Assert.Equal("FreeFlight", ActiveView);
        Assert.Equal("settings", Master.WeatherEngine);
        Assert.Equal("settings", PlayerPrefs.GetString("weatherengine"));
        Assert.Equal(saved, PlayerPrefs.GetString("weathertime"));
        Assert.Equal(new[] { 0.2f, 0.3f, 0.7f }, new[] { "weatherclouds", "weatherfog", "weatherwind" }.Select(k => PlayerPrefs.GetFloat(k)));

        Press("FreeFlight", "Meteo");
        Assert.Equal(shown, meteo.SldTime.value);
        Assert.Equal(0.7f, meteo.SldWind.value);

        // A free flight then uses the weather set of the saved time, named in capitals, and the
        // saved fog.
        Load("level1", "FreeFlight");
        Assert.Equal(saved.ToUpper(), WeatherSet.ActiveWeatherSet.Name);
        Assert.Equal(0.3f, Level.ActiveLevel.SettingsFog);
    }

    [Fact]
    public void AircraftViewShowsTheModelAndSendsAnUnownedOneToTheStore()
    {
        Master.Aircraft = "A6";
        Menu("Home.Aircraft");
        var view = View<MenuViewAircraft>("Aircraft");

        Assert.Equal("A-6 Intruder", view.LblAircraftTitle.text);
        Assert.StartsWith("Carrier-based all-weather", view.LblAircraftDetails.text);
        // Only the chosen aircraft's model is active; A6 isn't owned, so the store button shows.
        Assert.Equal(new[] { "A6" }, view.Aircrafts.Where(a => a.activeSelf).Select(a => a.name));
        Assert.True(view.BtnStore.activeSelf);

        Press("Aircraft", "StoreClick");
        Assert.Equal("More", ActiveView);
        Assert.Equal(new[] { "Arctic", "Canyon and Arctic pack", "Full version" }, Titles(View<MenuViewMore>("More").grid));
        Press("More", "Back");
        Assert.Equal("Aircraft", ActiveView);
    }

    [Fact]
    public void SettingsHomeSavesAudioSensitivityAndPilotName()
    {
        Menu("Home.Settings");
        var settings = View<MenuViewSettings>("Settings");
        // Master and radio at 0 turn sound and radio off, while music stays on at 0.25.
        settings.SldMaster.value = 0;
        settings.SldRadio.value = 0;
        settings.SldMusicVolume.value = 0.25f;
        settings.SldSensitivity.value = 0.8f;
        settings.InpPilot.value = "Ace";
        Press("Settings", "Home");
        // A new Master reads the saved prefs back.
        new Master();

        Assert.Equal("Ace", View<MenuViewHome>("Home").LblPilotName.text);
        Assert.Equal(new object[] { false, true, 0.25f, false, 0.8f, "Ace" },
            new object[] { Master.SoundOn, Master.MusicEnabled, Master.MusicVolume, Master.AudioRadioEnabled, Master.Sensitivity, Master.Username });
    }

    [Fact]
    public void SettingsPanelsCrossFadeAndTheLastIsKeptUntilHome()
    {
        Menu("Home.Settings");
        var settings = View<MenuViewSettings>("Settings");
        Press("Settings", "Audio");
        Run(1f);
        // After a one-second cross-fade only the Audio panel is active.
        Assert.Equal(new[] { "Audio" }, settings.Panels.Where(p => p.activeSelf).Select(p => p.name));

        settings.SldKeys.value = 1;
        Press("Settings", "SetupKeys");
        Press("Keys", "Home");
        // Going to the keys view and back keeps Audio open; Home then resets the Settings view to
        // Profile.
        Assert.True(settings.Panels.First(p => p.name == "Audio").activeSelf);

        Press("Settings", "Home");
        Press("Home", "Settings");
        Assert.Equal(new[] { "Profile" }, settings.Panels.Where(p => p.activeSelf).Select(p => p.name));
    }

    [Fact]
    public void SettingsShowTheLandingStatistics()
    {
        PlayerPrefs.SetInt("StatTotalLandings", 8);
        PlayerPrefs.SetInt("StatLandingsAirbase", 1);
        PlayerPrefs.SetInt("StatLandingsWire1", 2);
        PlayerPrefs.SetInt("StatLandingsWire3", 3);
        Menu("Home.Settings");

        // The lines in order: 75 % of 8 landings, 6 landings from 1 airbase + 2 + 3 by wire, 2
        // left over (8 - 6), wires 1 to 4 at 2, 0, 3 and 0, and 1 airbase landing.
        Assert.Equal("75\n6\n2\n2\n0\n3\n0\n1", View<MenuViewSettings>("Settings").LabelResult.text);
    }

    [Theory]
    [InlineData("SldReset", "Reset", "Reset", "Back")]
    [InlineData("SldServer", "Server", "Server", "Back")]
    [InlineData("SldRemote", "Remote", "Remote", "Back")]
    [InlineData("SldKeys", "SetupKeys", "Keys", "Home")]
    public void SlideToConfirmOpensItsViewOnlyAtOne(string slider, string handler, string view, string back)
    {
        Menu("Home.Settings");
        // Reads the named slider field from the Settings view by reflection.
        var confirm = (UISlider)typeof(MenuViewSettings).GetField(slider).GetValue(View<MenuViewSettings>("Settings"));
        // At 0.95 the Settings view stays active; only a full 1 opens the view.
        confirm.value = 0.95f;
        Press("Settings", handler);
        Assert.Equal("Settings", ActiveView);

        confirm.value = 1;
        Press("Settings", handler);
        Assert.Equal(view, ActiveView);
        Press(view, back);
        Assert.Equal("Settings", ActiveView);
    }

    [Fact]
    public void ResetViewClearsThePrefs()
    {
        Master.Username = "Ace";
        PlayerPrefs.SetFloat("time_level1Mission01", 50f);
        Menu("Home.Settings");
        View<MenuViewSettings>("Settings").SldReset.value = 1;
        Press("Settings", "Reset");
        // Confirming Reset deletes the prefs and sets the pilot name back to Pilot, both in Master
        // and in the input.
        Press("Reset", "Reset");

        Assert.Equal("Settings", ActiveView);
        Assert.False(PlayerPrefs.HasKey("time_level1Mission01"));
        Assert.Equal("Pilot", Master.Username);
        Assert.Equal("Pilot", View<MenuViewSettings>("Settings").InpPilot.value);
    }

    [Fact]
    public void SettingsLinksOpenTheirAddresses()
    {
        Menu("Home.Settings");
        foreach (string handler in new[] { "Rate", "Web", "Video", "Achievements", "Leaderboards" })
        {
            Press("Settings", handler);
        }

        // Five handlers open three addresses, the market address first.
        Assert.Equal(3, Application.OpenedUrls.Count);
        Assert.Equal(Master.MarketUrl, Application.OpenedUrls[0]);
    }

    [Fact]
    public void MoreListsFiveStoreEntriesWhenOnlyCanyonIsOwned()
    {
        OwnCanyon();
        Menu("Home.More");
        var more = View<MenuViewMore>("More");

        Assert.Equal("More", ActiveView);
        Assert.Equal(new[] { "Arctic", "Archipelago", "Volcano", "Archipelago and Volcano pack", "Full version" }, Titles(more.grid));
        var items = more.grid.GetComponentsInChildren<UIButtonKeysE>();
        // Key navigation runs from the store button down to the first entry, through the entries
        // in order, and from the last entry down to the More button.
        Assert.Same(items[0], Keys(more.BtnStore).selectOnDown);
        Assert.Same(items[3], items[4].selectOnUp);
        Assert.Same(Keys(more.BtnMore), items[4].selectOnDown);
    }

    [Fact]
    public void StoreAndMorePanelsCrossFadeAndMoreGamesEndAtBack()
    {
        Menu("Home.More");
        var more = View<MenuViewMore>("More");
        // More cross-fades to the games panel, whose four entries are chained between the More and
        // Back buttons. Store fades back to the store grid, which shows seven titles without
        // OwnCanyon.
        Press("More", "More");
        Run(1f);

        Assert.Equal(new[] { false, true }, more.Panels.Select(p => p.activeSelf));
        var games = more.grid1.GetComponentsInChildren<UIButtonKeysE>();
        Assert.Equal(4, games.Length);
        Assert.Same(games[3], Keys(more.BtnBack).selectOnUp);
        Assert.Same(games[0], Keys(more.BtnMore).selectOnDown);

        Press("More", "Store");
        Run(1f);
        Assert.Equal(new[] { true, false }, more.Panels.Select(p => p.activeSelf));
        Assert.Equal(7, Titles(more.grid).Length);
    }

    [Theory]
    [InlineData("", 5)]
    [InlineData("http://i.example/a.png;Game A;Text;http://a.example;extra\nshort;line\n\nb;Game B;Text;http://b.example", 3)]
    public void MoregamesListIsBuiltInOrParsedFromFetchedText(string fetched, int count)
    {
        // Outside the lite version, Home's More opens the Moregames view.
        Master.LiteVersion = false;
        Load("menu");
        var view = View<MenuViewMoregames>("Moregames");
        // The private moregames field holds the fetched text. Empty gives the built-in list of
        // five. For the text of ';' fields with short and empty lines, the test expects three
        // boxes, the last one with the final line's address.
        typeof(MenuViewMoregames).GetField("moregames", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(view, fetched);
        Press("Home", "More");

        var games = view.grid.GetComponentsInChildren<MoreBox>();
        Assert.Equal("Moregames", ActiveView);
        Assert.Equal(count, games.Length);
        // The last box and the Back button point to each other for key navigation.
        Assert.Same(Keys(games[count - 1].gameObject), Keys(view.BtnBack).selectOnUp);
        Assert.Same(Keys(view.BtnBack), Keys(games[count - 1].gameObject).selectOnDown);
        if (fetched != "")
        {
            Assert.Equal("http://b.example", games[2].Url);
        }
    }
}
