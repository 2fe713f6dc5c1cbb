/*
 * Runs the settings screen, whose panels are swapped with a cross-fade. InitView hides every panel
 * and reopens the one saved under "LastSettings", defaulting to "Profile". It then loads the
 * sliders and pilot name from Master and builds a landing statistics text. Panel buttons set
 * nextPanel and start CrossFade; CrossFadeMiddle does the swap and saves the panel name, so
 * nextPanel must be set before it runs. Several sliders act as confirm switches, and their action
 * runs only when the value is exactly 1. Home writes audio, sensitivity and pilot name back to
 * Master before loading the "Home" view.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;

public class MenuViewSettings : MenuView {
    public List<GameObject> Panels;
    public MenuCrossFade CrossFade;
    public GameObject Keys;
    public UISlider SldMaster;
    public UISlider SldRadio;
    public UISlider SldMusic;
    public UISlider SldMusicVolume;
    public UISlider SldReset;
    public UISlider SldRestore;
    public UISlider SldServer;
    public UISlider SldRemote;
    public UISlider SldKeys;
    public UISlider SldSensitivity;
    public UIInput InpPilot;
    public UILabel Title;
    public UIButton BtnAchievements;
    public UIButton BtnLeaderboards;
    public UILabel LabelResult;

    [HideInInspector]
    protected GameObject ActivePanel;
    /// <summary>
    /// Set by the panel buttons and read by CrossFadeMiddle.
    /// </summary>
    private GameObject nextPanel;

    public override void InitView() {
        base.InitView();
        foreach (GameObject obj in Panels) {
            obj.SetActive(false);
        }
        // First throws if no panel's name matches the saved string.
        ActivePanel = Panels.First(a => a.name == PlayerPrefs.GetString("LastSettings", "Profile"));
        ActivePanel.SetActive(true);
        if (Master.InputKeyboard) {
            UICamera.currentScheme = UICamera.ControlScheme.Controller;
            // With keyboard input, the UI selection moves to the child named like the active
            // panel, so controller navigation starts there.
            UICamera.selectedObject = Master.FindInChildrens(transform, ActivePanel.name).gameObject;
        }
        Keys.SetActive(Master.InputKeyboard);
        SldMaster.value = Master.SoundOn ? 1f : 0f;
        SldRadio.value = Master.AudioRadioEnabled ? 1f : 0f;
        SldMusic.value = Master.MusicEnabled ? 1f : 0f;
        SldMusicVolume.value = Master.MusicVolume;
        SldSensitivity.value = Master.Sensitivity;
        // Action sliders always start at 0, so each action needs a fresh slide to 1.
        SldServer.value = 0f;
        SldRemote.value = 0f;
        SldKeys.value = 0f;
        InpPilot.value = Master.Username;
        SldReset.value = 0f;
        SldRestore.value = 0f;
        Title.text = String.Format("{0} {1}", Master.ProductName, Master.Version);

        // Stats
        var totalLandings = PlayerPrefs.GetInt("StatTotalLandings", 0);
        var totalAirbaseLandings = PlayerPrefs.GetInt("StatLandingsAirbase", 0);
        var totalWire3Landings = PlayerPrefs.GetInt("StatLandingsWire3", 0);
        var totalWire2Landings = PlayerPrefs.GetInt("StatLandingsWire2", 0);
        var totalWire1Landings = PlayerPrefs.GetInt("StatLandingsWire1", 0);
        var totalWire4Landings = PlayerPrefs.GetInt("StatLandingsWire4", 0);
        var statistics = String.Empty;
        // Percentage of landings counted in the five stats: 10 total with 4 counted gives "40";
        // "0.##" drops trailing zeros, as in "33.33". With no landings the line is just "0".
        if (totalLandings > 0) {
            statistics += String.Format("{0:0.##}\n", ((float)(totalAirbaseLandings + totalWire3Landings + totalWire2Landings + totalWire1Landings + totalWire4Landings) / totalLandings) * 100f);
        } else {
            statistics += "0\n";
        }
        statistics += String.Format(Master.AppCulture, "{0:#,##0}\n", totalAirbaseLandings + totalWire3Landings + totalWire2Landings + totalWire1Landings + totalWire4Landings);
        // Remaining landings are the total minus the five counted kinds, e.g. 10 - 4 = 6.
        statistics += String.Format(Master.AppCulture, "{0:#,##0}\n", totalLandings - (totalAirbaseLandings + totalWire3Landings + totalWire2Landings + totalWire1Landings + totalWire4Landings));
        // After the two totals come wire 1 to wire 4 and then airbase, one value per line, and the
        // label's lines follow this order.
        statistics += String.Format(Master.AppCulture, "{0:#,##0}\n", totalWire1Landings);
        statistics += String.Format(Master.AppCulture, "{0:#,##0}\n", totalWire2Landings);
        statistics += String.Format(Master.AppCulture, "{0:#,##0}\n", totalWire3Landings);
        statistics += String.Format(Master.AppCulture, "{0:#,##0}\n", totalWire4Landings);
        statistics += String.Format(Master.AppCulture, "{0:#,##0}", totalAirbaseLandings);
        LabelResult.text = statistics;
    }

    public void Home() {
        SaveAudioSettings();
        Master.Sensitivity = SldSensitivity.value;
        Master.Username = InpPilot.value;
        MenuMaster.instance.LoadView("Home");
    }

    public void System() {
        nextPanel = Panels.First(a => a.name == "System");
        CrossFade.CrossFade();
    }
    public void Profile() {
        nextPanel = Panels.First(a => a.name == "Profile");
        CrossFade.CrossFade();
    }
    public void Achievements() {
		// Without sign-in, this tap only starts authentication with no callback, so the
		// achievements UI needs another tap.
		if (!Social.localUser.authenticated) {
			Social.localUser.Authenticate(null);
		} else {
			Social.ShowAchievementsUI();
		}
    }
    public void Leaderboards() {
		if (!Social.localUser.authenticated) {
			Social.localUser.Authenticate(null);
		} else {
			Social.ShowLeaderboardUI();
		}
    }
    public void Controls() {
        nextPanel = Panels.First(a => a.name == "Controls");
        CrossFade.CrossFade();
    }
    public void Audio() {
        nextPanel = Panels.First(a => a.name == "Audio");
        CrossFade.CrossFade();
    }
    public void Info() {
        nextPanel = Panels.First(a => a.name == "Info");
        CrossFade.CrossFade();
    }

    private void CrossFadeMiddle() {
        if (ActivePanel != null) {
            // Hides the old panel before the new one is shown, keeping a single panel active.
            ActivePanel.SetActive(false);
        }
        ActivePanel = nextPanel;
        ActivePanel.SetActive(true);
        PlayerPrefs.SetString("LastSettings", ActivePanel.name);
    }

    public void SaveAudioSettings() {
        // Toggle sliders count as on only at exactly 1; any other value turns the setting off.
        Master.SoundOn = SldMaster.value == 1f;
        Master.MusicEnabled = SldMusic.value == 1f;
        Master.MusicVolume = SldMusicVolume.value;
        Master.AudioRadioEnabled = SldRadio.value == 1f;
        // The radio setting is also saved as the slider's float text, e.g. "1" or "0".
        PlayerPrefs.SetString("AudioRadioEnabled", SldRadio.value.ToString());
    }

    public void Reset() {
        // The view loads only when the slider has been pushed fully to 1.
        if (SldReset.value == 1f) {
            MenuMaster.instance.LoadView("Reset");
        }
    }
    public void Restore() {
        if (SldRestore.value == 1f) {
            StoreManager.instance.Restore();
        }
    }
    public void Server() {
        if (SldServer.value == 1f) {
            MenuMaster.instance.LoadView("Server");
        }
    }
    public void Remote() {
        if (SldRemote.value == 1f) {
            MenuMaster.instance.LoadView("Remote");
        }
    }
    public void SetupKeys() {
        if (SldKeys.value == 1f) {
            MenuMaster.instance.LoadView("Keys");
        }
    }
    public void Rate() {
        Application.OpenURL(Master.MarketUrl);
    }
    public void Web() {
		Application.OpenURL("http://www.flightstudio.example");
    }
    public void Video() {
		Application.OpenURL("http://www.youtube.com/user/flightstudio/videos");
    }
}
