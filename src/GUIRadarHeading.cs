/*
 * Each physics step rotates this radar needle to point from the aircraft toward the active
 * StateManager's target, relative to the aircraft's yaw. It also chooses a secondary marker: a
 * runway symbol when IflolsState is above -2, otherwise a target blip. When no target name is set,
 * all three markers are hidden.
 */
using UnityEngine;

public class GUIRadarHeading : MonoBehaviour {
	/// <summary>
	/// Heading
	/// </summary>
	public Transform Heading;
	/// <summary>
	/// Target
	/// </summary>
	public Transform Target;
	/// <summary>
	/// Runway
	/// </summary>
	public Transform Runway;
	/// <summary>
	/// Angolo target
	/// </summary>
	[HideInInspector]
	public float TargetAngle;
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
			
			if(!string.IsNullOrEmpty(StateManager.ActiveStateManager.TargetName)) {
				Heading.renderer.enabled = true;
				Vector3 targetPosition = StateManager.ActiveStateManager.TargetPosition;
				
				float distancex = aircraftPosition.x - targetPosition.x;
				float distancey = aircraftPosition.z - targetPosition.z;
				// For example, with yaw 0 and the target straight ahead along +z, distancex is 0
				// and distancey is negative, so Atan2 gives 180°. Then 180 - 270 - 0 = -90,
				// TargetAngle becomes 0, and the needle has no rotation.
				float angoloRadianti = Mathf.Atan2(distancex, distancey);
				float angoloTarget = (angoloRadianti*Mathf.Rad2Deg)-270f-aircraftHeading;
				// Heading
				TargetAngle = angoloTarget+90f;
				transform.localEulerAngles = new Vector3(0, 0, -TargetAngle);
				//Action on target
				if(StateManager.ActiveStateManager.IflolsState>-2) 
				{
					Target.renderer.enabled = false;
					Runway.renderer.enabled = true;
					//Compute offset between aircraft and runway direction
					float headingDif = StateManager.ActiveStateManager.AircraftEulerAngles.y-StateManager.ActiveStateManager.TargetEulerAngles.y;
					Runway.localEulerAngles = new Vector3(0,0,headingDif);
				} 
				else 
				{
					Runway.renderer.enabled = false;
					float distanza = Vector3.Distance(aircraftPosition,targetPosition);
					// The blip appears only inside Limit, placed distance/Factor along the
					// needle's local Y axis.
					if(distanza<Limit) 
					{
						Target.localPosition = new Vector3(0,distanza/Factor,0);
						Target.renderer.enabled = true;
					} 
					else
					{
						Target.renderer.enabled = false;
					}
				}
			} 
			else
			{
				Target.renderer.enabled = false;
				Runway.renderer.enabled = false;
				Heading.renderer.enabled = false;
			}
		}
	}
}
