/*
 * Blinks the first child object: every CicleTime seconds blink switches it on and starts
 * switchOff, which switches it off OnTime seconds later. Blinking only starts if an active level
 * with an active aircraft exists at Start.
 */
using UnityEngine;
using System.Collections;

public class TimeLights : MonoBehaviour
{
	public float CicleTime = 2;
	public float OnTime = 1;
	
	private bool LightsOn;
	private GameObject LightsGroup;
	
	void Start ()
	{	
		if (Level.ActiveLevel != null && Level.ActiveLevel.ActiveAircraft != null )
		{
			LightsGroup = transform.GetChild(0).gameObject;
			StartCoroutine(blink());
		}
	}

	IEnumerator blink() 
	{
		while (true)
		{
			LightsOn = true;
			LightsGroup.SetActive(LightsOn);
			StartCoroutine(switchOff());			
			yield return new WaitForSeconds(CicleTime);
		}
	}

	IEnumerator switchOff() 
	{
		yield return new WaitForSeconds(OnTime);
		LightsOn = false;
		LightsGroup.SetActive(LightsOn);
	}

}
