/*
 * Drives rain that follows the active aircraft while it is below cloud height plus 800, playing
 * the particle system there and stopping it above. While raining, Invoke schedules thunder; each
 * flash flickers the ambient light for 0.5–0.8 s, then restores the weather set's ambient colour
 * and schedules the next flash. The static instance holds the most recently awakened component.
 */
using UnityEngine;

public class RainFollow : MonoBehaviour {
	
	public bool Storm;
	
	public AudioSource ThunderAudio;
	
	public static RainFollow instance;
	
	[HideInInspector]
	public bool IsRaining;
	
	protected bool thunder;
	protected float thunderTime;
	
	public float AngleForVelocity = 45;
	
	void Awake() {
		instance = this;
	}
	
	void Update () {
		if(  Level.ActiveLevel.ActiveAircraft.transform.position.y < WeatherSet.ActiveWeatherSet.CloudsHeight + 800) {
			if(particleSystem.isStopped) {
				particleSystem.Play();
				// The integer Random.Range excludes its upper bound, so the first flash comes
				// after 6 to 14 whole seconds.
				Invoke("startThunder", Random.Range(6,15));
			}
			
			IsRaining = true;
			
			// The rain sits 50 units up and ahead by 30 plus 30 per 150 speed; for example, speed
			// 150 puts it 60 ahead.
			transform.position = Level.ActiveLevel.ActiveAircraft.transform.position + Vector3.up * 50 + Level.ActiveLevel.ActiveAircraft.transform.forward * (30 + (StateManager.ActiveStateManager.Speed/150) * 30);
			// Pitch tilts from 90 by velocity/150 × AngleForVelocity, with the extra tilt capped
			// at 90; for example, velocity 75 gives 112.5.
			transform.eulerAngles = new Vector3(90 + Mathf.Min(90, (Level.ActiveLevel.ActiveAircraft.Velocita/150)*AngleForVelocity), Level.ActiveLevel.ActiveAircraft.transform.eulerAngles.y, 0);
		} else  {
			if(particleSystem.isPlaying) {
				particleSystem.Stop();
				// Cancelling drops any pending flash, and a flash in progress is ended so ambient
				// light is restored.
				CancelInvoke();
				if(thunder) {
					thunder = false;
					RenderSettings.ambientLight = WeatherSet.ActiveWeatherSet.AmbientLightColor;
				}
				
			}
			
			IsRaining = false;
		}
		
		if(thunder) {
			thunderTime -= Time.deltaTime;
			if(thunderTime < 0) {
				thunder = false;
				RenderSettings.ambientLight = WeatherSet.ActiveWeatherSet.AmbientLightColor;
				Invoke("startThunder", Random.Range(6,15));
			} else {
				float f = Random.Range(0.0f, 1.0f);
				// f in 0–1 makes the ambient light random grey, anywhere from white to black.
				RenderSettings.ambientLight = Color.white - new Color(f,f,f);
			}
		}
	}
	
	void startThunder() {
		if(ThunderAudio != null && Random.value > 0.8f)
			ThunderAudio.Play();
		
		thunder = true;
		thunderTime = Random.Range(0.5f, 0.8f);
	}
}
