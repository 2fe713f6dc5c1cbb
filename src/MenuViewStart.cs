/*
 * Fills the pre-mission briefing screen and starts the mission. InitView sets the description,
 * background, control-mode sliders, briefing text, recent landing-competition scores and a weather
 * icon from Level.ActiveLevel and WeatherSet.ActiveWeatherSet. StartLevel copies the slider
 * choices back to Master, then calibrates input, starts the mission and resumes input, at most
 * once per instance.
 */
using UnityEngine;
using System;
using System.Linq;

public class MenuViewStart : MenuView {
    public UITexture Background;
    public GameObject Settings;
    public GameObject Mode;
    public UISlider SldControls;
    public UISlider SldMode;
    public UILabel LblDescription;
    public UILabel LblText;
    public UILabel LblText1;
    public UILabel LblText2;
    public UISprite SprMeteo;

    void Start() {
        // Menu Music
        MenuMusic.instance.PlayClip(2);
    }

    public override void InitView() {
        base.InitView();

        // Competition levels are recognised by a name substring, while the scenario is matched
        // against the loaded scene name.
        if (Master.SelectedLevelName.Contains("LandingCompetition")) {
            // Title and Description
            var scenario = Master.Scenarios.FirstOrDefault(a => a.Level == Application.loadedLevelName);
            if (scenario != null) {
                LblDescription.text = "   " + Localization.Get("msg_landingcompetition") + " // " + Localization.Get(scenario.ID);
            } else {
                LblDescription.text = "   " + Localization.Get("msg_landingcompetition");
            }
        } else {
            // Title and Description
            LblDescription.text = "   " + Localization.Get(String.Format("msg_{0}", Master.SelectedLevelName.ToLower()));
        }
        if (Master.LoadingTexture != null) {
            Background.mainTexture = Master.LoadingTexture;
        } else {
            // Without a stored texture the background is blurred instead; endblur later keeps the
            // background texture in Master.LoadingTexture.
            Background.GetComponent<ScreenBlurInGame>().enabled = true;
        }
        // Standalone hides both option groups; a tutorial hides only Settings and leaves Mode as
        // it is.
        if (Master.IsStandalone) {
            Settings.SetActive(false);
            Mode.SetActive(false);
        } else {
            if (!Level.ActiveLevel.IsTutorial) {
                Settings.SetActive(true);
                SldControls.value = Master.ControlModeFull ? 1f : 0f;
                SldMode.value = Master.ControlModeSimulation ? 1f : 0f;
            } else {
                Settings.SetActive(false);
            }
        }

        if (Master.SelectedLevelName.Contains("LandingCompetition")) {
            // Briefing
            LblText.text = String.Format("[b]{0}[/b]\n{1}", Level.ActiveLevel.AircraftItem.Name, Level.ActiveLevel.BriefingText);

            // Last Scores
            int lastSlot = 0;
            // Finds the highest index in an unbroken run from 1 and stops at the first gap, e.g.
            // keys 1–4 and 6 give lastSlot = 4.
            for (int j = 1; j <= 10; j++) {
                // check if consecutive scores are available
                if (!PlayerPrefs.HasKey("LandScore" + j.ToString())) {
                    break;
                } else {
                    lastSlot = j;
                }
            }
            // 10 last scores
            int k = 1;
            // Lists from the highest index down. The first five go to LblText1 and the rest to
            // LblText2, e.g. lastSlot = 8 puts 8–4 left and 3–1 right. Lines are appended to the labels'
            // current text.
            for (int j = lastSlot; j >= 1; j--) {
                // Missing keys read as 0, though the loop above only reaches slots that exist.
                int score = PlayerPrefs.GetInt("LandScore" + j.ToString(), 0);
                if (k > 5) {
                    LblText2.text += String.Format(Master.AppCulture, "{0:00}: [b]{1:#,##0}[/b] pts\n", j, score);
                } else {
                    // Left-column lines carry a white color tag; "{0:00}" pads the slot, e.g. 3
                    // becomes "03", and scores get group separators from Master.AppCulture.
                    LblText1.text += String.Format(Master.AppCulture, "[FFFFFF]{0:00}: [b]{1:#,##0}[/b] pts\n", j, score);
                }
                k++;
            }
        } else {
            // Briefing
            LblText.text = String.Format("[b]{0}[/b]\n\n{1}", Level.ActiveLevel.AircraftItem.Name, Level.ActiveLevel.BriefingText);
        }

        // Meteo
        if (WeatherSet.ActiveWeatherSet.Name == "OVERCAST") {
            // OVERCAST uses "day_" sprites with priority snow, then rain, then clouds.
            if (WeatherSet.ActiveWeatherSet.Snow) {
                SprMeteo.spriteName = "day_snow";
            } else {
                if (WeatherSet.ActiveWeatherSet.Rain) {
                    SprMeteo.spriteName = "day_rain";
                } else {
                    SprMeteo.spriteName = "day_clouds";
                }
            }
        } else {
            // Other weather sets use the lowercased name plus "_rain", or "_clouds" above 0.5
            // cloud intensity, e.g. "NIGHT" at 0.7 gives "night_clouds"; snow is not checked here.
            if (WeatherSet.ActiveWeatherSet.Rain) {
                SprMeteo.spriteName = String.Format("{0}_{1}", WeatherSet.ActiveWeatherSet.Name.ToLower(), "rain");
            } else {
                if (WeatherSet.ActiveWeatherSet.CloudsLayerIntensity > 0.5f) {
                    SprMeteo.spriteName = String.Format("{0}_{1}", WeatherSet.ActiveWeatherSet.Name.ToLower(), "clouds");
                } else {
                    SprMeteo.spriteName = WeatherSet.ActiveWeatherSet.Name.ToLower();
                }
            }
        }
    }

    private void endblur() {
        // Keeps the current background so later InitView calls use it instead of enabling the
        // blur.
        Master.LoadingTexture = Background.mainTexture;
    }

    /// <summary>
    /// Guards StartLevel so repeated presses do not start the mission twice.
    /// </summary>
    private bool started = false;
    public void StartLevel() {
        // start level
        if (!started) {
            started = true;
            if (Master.IsStandalone) {
                // Standalone ignores the sliders and forces both modes on.
                Master.ControlModeSimulation = true;
                Master.ControlModeFull = true;
            } else {
                // In a tutorial the controls slider is hidden, so ControlModeFull keeps its
                // previous value; simulation mode is still read from SldMode.
                if (!Level.ActiveLevel.IsTutorial) {
                    Master.ControlModeFull = SldControls.value == 1f;
                }
                Master.ControlModeSimulation = SldMode.value == 1f;
            }
            // Input is calibrated before the mission starts and resumed after it.
            InputManager.ActiveInputManager.SetCalibration();
            Level.ActiveLevel.StartMission();
            InputManager.ActiveInputManager.SetResumed();
        }
    }
}
