/*
 * Places and turns a radar blip for the active StateManager's target. The blip is shown only when
 * the target is nearer than Limit, offset from the radar centre by distance/Factor. Its rotation
 * combines the bearing to the target with the difference between the aircraft's yaw and the
 * target's yaw.
 */
using UnityEngine;

public class GUIRadarTarget : MonoBehaviour {
	/// <summary>
	/// Fattore per calcolare la distanza del target
	/// </summary>
	public float Factor = 50000f;
	public float Limit = .06f;
	
	void FixedUpdate () 
	{
		if(StateManager.ActiveStateManager!=null)
		{
			Vector3 aircraftPosition = StateManager.ActiveStateManager.AircraftPosition;
			float aircraftHeading = StateManager.ActiveStateManager.AircraftEulerAngles.y;
			
			// The blip is hidden first on every step, so it stays hidden unless a target exists
			// and is within Limit.
			renderer.enabled = false;
			
			if(!string.IsNullOrEmpty(StateManager.ActiveStateManager.TargetName)) 
			{
				Vector3 targetPosition = StateManager.ActiveStateManager.TargetPosition;
				float targetHeading = StateManager.ActiveStateManager.TargetEulerAngles.y;
				
				float distanza = Vector3.Distance(aircraftPosition,targetPosition);
				if(distanza<Limit) 
				{
					float distancex = aircraftPosition.x - targetPosition.x;
					float distancey = aircraftPosition.z - targetPosition.z;
					float angoloRadianti = Mathf.Atan2(distancex, distancey);
					float angoloTarget = (angoloRadianti*Mathf.Rad2Deg)-270f-aircraftHeading;
					// Heading
					float headingTarget = angoloTarget+90f;
					//Heading relativo
					float headingRel = -targetHeading+aircraftHeading+headingTarget;
					
					transform.localEulerAngles = new Vector3(0, 0, headingRel);
					//Posizione
					transform.localPosition = new Vector3(0,distanza/Factor,0);
					renderer.enabled = true;
				}
			}
		}
	}
}
