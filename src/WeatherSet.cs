using UnityEngine;

/// <summary>
/// The weather of a level, carried by the WeatherSets/* prefabs (DAY, DAWN, NIGHT, OVERCAST).
/// A level sets its Settings* values and then instantiates one of them; the new instance becomes
/// the active set and lights the scene, adds the level's clouds, fog, rain, snow and storm.
/// </summary>
public class WeatherSet : MonoBehaviour
{
	public static WeatherSet ActiveWeatherSet;

	// Lower-cased it names the Start view's weather sprite; it also names the lightmaps.
	public string Name = "DAY";

	public Vector3 SunDirection = new Vector3 (50, 30, 0);
	public float SunIntensity = 0.6f;
	public Color SunColor = Color.white;
	public Color AmbientLightColor = new Color (0.4f, 0.4f, 0.4f);

	// Landing lights stay on only in sets that need them (dawn, night, overcast).
	public bool Lights;

	public float CloudsHeight = 1500;
	// The set's own cloudiness; the level's SettingsClouds can only add to it.
	public float CloudsLayerIntensity;
	public CloudsSetting Clouds = new CloudsSetting ();

	public bool Rain;
	public bool Snow;
	public bool Storm;

	// Fog end distance with no fog; full fog (SettingsFog 1) brings it to a tenth.
	public float FogDistance = 12000;

	void Awake ()
	{
		ActiveWeatherSet = this;

		var level = Level.ActiveLevel;
		CloudsLayerIntensity = Mathf.Max (CloudsLayerIntensity, level.SettingsClouds);
		Rain = Rain || level.SettingsRain;
		Snow = Snow || level.SettingsSnow;
		Storm = Storm || level.SettingsStorm;

		// Sun and ambient light.
		var sun1 = GameObject.Find ("Sun1");
		sun1.transform.eulerAngles = SunDirection;
		sun1.light.intensity = SunIntensity;
		sun1.light.color = SunColor;
		RenderSettings.ambientLight = AmbientLightColor;

		// Lightmaps baked for this scene and weather: "Lightmaps/{scene}{Name}{slot}".
		var lmd = LightmapSettings.lightmaps;
		for (var i = 0; i < lmd.Length; i++) {
			var lightmapData = new LightmapData ();
			lightmapData.lightmapFar = (Texture2D)Resources.Load (string.Format ("Lightmaps/{0}{1}{2}", Application.loadedLevelName, Name, i));
			lmd [i] = lightmapData;
		}
		LightmapSettings.lightmaps = lmd;

		// Linear fog: a level may still replace the distances after this.
		RenderSettings.fog = true;
		RenderSettings.fogMode = FogMode.Linear;
		RenderSettings.fogStartDistance = 0;
		RenderSettings.fogEndDistance = FogDistance * (1 - 0.9f * Mathf.Clamp01 (level.SettingsFog));

		if (!Lights) {
			foreach (GameObject light in GameObject.FindGameObjectsWithTag("LandingLights"))
				light.SetActive (false);
		}

		// Cloud layer: up to CloudsQuantityMax clouds at CloudsHeight around the centre, fewer as
		// the intensity drops, none on quality levels below ActiveFromQualityLevel.
		if (QualitySettings.GetQualityLevel () >= Clouds.ActiveFromQualityLevel) {
			int count = Mathf.FloorToInt (Random.Range (Clouds.CloudsQuantityMin, Clouds.CloudsQuantityMax + 1) * CloudsLayerIntensity);
			for (int i = 0; i < count; i++) {
				var position = Clouds.Center + new Vector3 (Random.Range (-Clouds.HalfSideWidth, Clouds.HalfSideWidth), CloudsHeight, Random.Range (-Clouds.HalfSideWidth, Clouds.HalfSideWidth));
				Instantiate (Resources.Load ("Scene/Cloud"), position, Quaternion.identity);
			}
		}

		// Rain, storm and snow follow the aircraft (RainFollow); a replay swaps them for the
		// Scene/*Replay versions.
		if (Rain)
			Instantiate (Resources.Load ("Scene/Rain"));
		if (Storm)
			Instantiate (Resources.Load ("Scene/Storm"));
		if (Snow)
			Instantiate (Resources.Load ("Scene/Snow"));
	}
}
