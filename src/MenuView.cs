/*
 * Menu screens share a base view that shows its own object and an optional Main panel, and hides
 * them again when the view closes. When keyboard input is on, enabling a view moves UI focus to a
 * chosen control. Subclasses handle button clicks in three ways: they switch views through
 * MenuMaster.instance.LoadView, they load a scene, or they set Master.SelectedLevelName and then
 * call Play. Play reads the scenario ID saved in PlayerPrefs, picks the scene and shows the
 * loading object. The in-game view tells taps from holds on the view button, and the map view
 * swaps the scene lighting for flat lighting until Back or Resume restores it.
 */
using System.Linq;
using UnityEngine;

public class MenuView : MonoBehaviour
{
    public GameObject Main;
    public GameObject FirstControlFocus;
    
    /// <summary>
    /// Activating gameObject makes Unity call OnEnable, so focus is set on every InitView.
    /// </summary>
    public virtual void InitView()
    {
        gameObject.SetActive(true);
        if (Main != null)
        {
            Main.SetActive(true);
        }
    }

    protected virtual void OnEnable()
    {
        // Focus moves only when a first control is assigned and keyboard input is on. Switching to
        // the controller scheme and selecting the control lets arrow keys navigate from there.
        if (FirstControlFocus != null && Master.InputKeyboard)
        {
            UICamera.currentScheme = UICamera.ControlScheme.Controller;
            UICamera.selectedObject = FirstControlFocus;
        }
    }

    /// <summary>
    /// Hides only Main and leaves the view object active, unlike CloseView.
    /// </summary>
    public virtual void PreCloseView()
    {
        if (Main != null)
        {
            Main.SetActive(false);
        }
    }
    
    public virtual void CloseView()
    {
        if (Main != null)
        {
            Main.SetActive(false);
        }
        gameObject.SetActive(false);
    }
}

public class MenuViewCampaign : MenuView
{
    public void Home()
    {
        MenuMaster.instance.LoadView("Home");
    }

    public void Campaign()
    {
        Application.LoadLevel("level1");
    }

    /// <summary>
    /// An unset preference falls back to "Islands". An ID with no matching scenario does nothing.
    /// For a scenario whose Level is "X", clicking Mission01 sets the scene to "X" and the level
    /// name to "XMission01". Training uses level1 and leaves the level name unprefixed.
    /// </summary>
    public void Play()
    {
        var id = PlayerPrefs.GetString("Scenario", "Islands");
        if (id == "Training")
        {
            Master.SelectedSceneName = "level1";
            MenuMaster.instance.Loading.SetActive(true);
        }
        else
        {
            var scen = Master.ScenariosAvailable.FirstOrDefault(a => a.ID == id);
            if (scen != null)
            {
                Master.SelectedSceneName = scen.Level;
                Master.SelectedLevelName = scen.Level + Master.SelectedLevelName;
                MenuMaster.instance.Loading.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Every tutorial and mission handler sets the level name before Play, because Play reads it
    /// and prefixes it.
    /// </summary>
    public void Tutorial01()
    {
        Master.SelectedLevelName = "Tutorial1";
        Play();
    }

    public void Tutorial02()
    {
        Master.SelectedLevelName = "Tutorial2";
        Play();
    }

    public void Tutorial03()
    {
        Master.SelectedLevelName = "Tutorial3";
        Play();
    }

    public void Tutorial04()
    {
        Master.SelectedLevelName = "Tutorial4";
        Play();
    }

    public void Tutorial05()
    {
        Master.SelectedLevelName = "Tutorial5";
        Play();
    }

    public void Tutorial00()
    {
        Master.SelectedLevelName = "Tutorial0";
        Play();
    }

    public void Mission01()
    {
        Master.SelectedLevelName = "Mission01";
        Play();
    }

    public void Mission02()
    {
        Master.SelectedLevelName = "Mission02";
        Play();
    }

    public void Mission03()
    {
        Master.SelectedLevelName = "Mission03";
        Play();
    }

    public void Mission04()
    {
        Master.SelectedLevelName = "Mission04";
        Play();
    }

    public void Mission05()
    {
        Master.SelectedLevelName = "Mission05";
        Play();
    }

    public void Mission06()
    {
        Master.SelectedLevelName = "Mission06";
        Play();
    }
}

public class MenuViewExit : MenuView
{
    public void Back()
    {
        MenuMaster.instance.LoadView("Home");
    }

    public void Exit()
    {
        Application.Quit();
    }
}

public class MenuViewFreeFlight : MenuView
{
    public void Home()
    {
        MenuMaster.instance.LoadView("Home");
    }

    public void FreeFlight()
    {
        Application.LoadLevel("level1");
    }

    public void Meteo()
    {
        MenuMaster.instance.LoadView("Meteo");
    }

    /// <summary>
    /// Unlike the campaign Play, this has no Training case and does not prefix the level name, so
    /// the name the handler set is used as is.
    /// </summary>
    public void Play()
    {
        var id = PlayerPrefs.GetString("Scenario", "Islands");
        var scen = Master.ScenariosAvailable.FirstOrDefault(a => a.ID == id);
        if (scen != null)
        {
            Master.SelectedSceneName = scen.Level;
            MenuMaster.instance.Loading.SetActive(true);
        }
    }

    public void CarrierLanding()
    {
        Master.SelectedLevelName = "CarrierLanding";
        Play();
    }

	public void CarrierTakeoff()
    {
		Master.SelectedLevelName = "CarrierTakeoff";
		Play();
	}

	public void AirportLanding()
	{
		Master.SelectedLevelName = "AirportLanding";
		Play();
	}

	public void AirportTakeoff()
	{
		Master.SelectedLevelName = "AirportTakeoff";
		Play();
	}

	public void AirportFinal()
	{
		Master.SelectedLevelName = "AirportFinal";
		Play();
	}

	public void InFlightRefuel()
	{
		Master.SelectedLevelName = "InFlightRefuel";
		Play();
	}

	public void StreetTakeoff()
	{
		Master.SelectedLevelName = "StreetTakeoff";
		Play();
	}

	public void FlyOver_PLT()
	{
		Master.SelectedLevelName = "FlyOver_PLT";
		Play();
	}

	public void FlyOver_ARC()
	{
		Master.SelectedLevelName = "FlyOver_ARC";
		Play();
	}

	public void FlyOver_VLC()
	{
		Master.SelectedLevelName = "FlyOver_VLC";
		Play();
	}
}

public class MenuViewInGame : MenuView
{
    public SingleControlManager BtnView;
	/// <summary>
	/// Holds the real time when the view button went down. Zero means no press is being tracked.
	/// </summary>
	private float pressTime;

	public override void InitView()
	{
		base.InitView();
		// Network clients do not get the level's controls object shown.
		if (!Network.isClient)
		{
			Level.ActiveLevel.Controls.SetActive(true);
		}
	}

	public void Pause()
    {
		if (!Master.Paused)
        {
			InputManager.ActiveInputManager.SetPaused();
        }
        else
        {
            InputManager.ActiveInputManager.SetResumed();
        }
    }

	/// <summary>
	/// Release timing decides a tap. For a press at 10.0 and a release at 10.2, the gap of 0.2 is
	/// under 0.3 and changes the view. For a longer hold, Update has already set pressTime to 0, so
	/// the gap is large and nothing happens.
	/// </summary>
	public void OnViewPress(bool pressed)
	{
		if (pressed)
		{
			pressTime = Time.realtimeSinceStartup;
		}
		else
		{		
			if (Time.realtimeSinceStartup - pressTime < 0.3f)
			{
				InputManager.ActiveInputManager.SetViewChanged();
			}
			pressTime = 0;
		}		
	}

	private void Update()
	{
		// Real time is used, so pausing or a changed timeScale does not stretch the threshold.
		// Zeroing pressTime fires SetViewBase only once per hold.
		if (pressTime > 0 && Time.realtimeSinceStartup - pressTime > 0.3f)
		{
			pressTime = 0;
			InputManager.ActiveInputManager.SetViewBase();
		}

		// While running with keyboard input, Tab changes the view only if the view button is
		// visible, and releasing Return pauses.
		if (!Master.Paused && Master.InputKeyboard)
		{
			if (Input.GetKeyDown(KeyCode.Tab) && BtnView.gameObject.activeSelf) InputManager.ActiveInputManager.SetViewChanged();
			if (Input.GetKeyUp(KeyCode.Return)) InputManager.ActiveInputManager.SetPaused();
		}
	}
}

public class MenuViewKeys : MenuView
{
    public void Home()
    {
        MenuMaster.instance.LoadView("Settings");
    }
}

public class MenuViewLoadingRemote : MenuView
{
    public UITexture Background;

    public override void InitView()
    {
        base.InitView();
        // Set after base.InitView, so the view is already active when the texture is applied.
        Background.mainTexture = Master.LoadingTexture;
    }
}

public class MenuViewMap : MenuView
{
    public Transform MapCamera;
    public UISprite SpriteAircraft;

    public override void InitView()
    {
        MapCamera.gameObject.SetActive(true);
        // Centres the map camera over the aircraft on x and z and keeps the camera's own height.
        // The sprite turns by the negative yaw so the icon follows the heading on the top-down
        // map.
        MapCamera.position = new Vector3(Level.ActiveLevel.ActiveAircraft.transform.position.x, MapCamera.position.y, Level.ActiveLevel.ActiveAircraft.transform.position.z);
        SpriteAircraft.transform.localEulerAngles = new Vector3(0f, 0f, -Level.ActiveLevel.ActiveAircraft.transform.eulerAngles.y);

        // Flattens the lighting: no lightmaps, the sun pointing straight down in neutral grey, no
        // fog and white ambient. restore() reverses this.
        LightmapSettings.lightmaps = null;

        var sun1 = GameObject.Find("Sun1");
        sun1.transform.eulerAngles = new Vector3(90f, 0f, 0f);
        sun1.light.intensity = 1f;
        sun1.light.color = new Color(0.5f, 0.5f, 0.5f);
        RenderSettings.fog = false;
        RenderSettings.ambientLight = Color.white;

        base.InitView();
    }

    public override void CloseView()
    {
        MapCamera.gameObject.SetActive(false);
        base.CloseView();
    }

    /// <summary>
    /// Reloads one far lightmap per current slot from Resources. For level "level1", weather name
    /// "W" and slot 0, the path is "Lightmaps/level1W0". Sun, fog and ambient come back from the
    /// active weather set.
    /// </summary>
    private void restore()
    {
        var lightmaps = LightmapSettings.lightmaps;
        for (var i = 0; i < lightmaps.Length; i++)
        {
            var lightmapData = new LightmapData();
            lightmapData.lightmapFar = (Texture2D)Resources.Load(string.Format("Lightmaps/{0}{1}{2}", Application.loadedLevelName, WeatherSet.ActiveWeatherSet.Name, i));
            lightmapData.lightmapNear = null;
            lightmaps[i] = lightmapData;
        }
        LightmapSettings.lightmaps = lightmaps;

        var sun1 = GameObject.Find("Sun1");
        sun1.transform.eulerAngles = WeatherSet.ActiveWeatherSet.SunDirection;
        sun1.light.intensity = WeatherSet.ActiveWeatherSet.SunIntensity;
        sun1.light.color = WeatherSet.ActiveWeatherSet.SunColor;
        RenderSettings.fog = true;
        RenderSettings.ambientLight = WeatherSet.ActiveWeatherSet.AmbientLightColor;
    }

    /// <summary>
    /// CloseView does not undo the map lighting, so both exits call restore first.
    /// </summary>
    public void Back()
    {
        restore();
        MenuMaster.instance.LoadView("Pause");
    }
    
    public void Resume()
    {
        restore();
        InputManager.ActiveInputManager.SetResumed();
    }
}
