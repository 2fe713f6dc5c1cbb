/*
 * Sets both level cameras to this component's field of view, then mounts the main camera exactly
 * at this object's position and rotation.
 */
using UnityEngine;

public class AircraftCamera : MonoBehaviour {
	public float FieldOfView = 60;
	public void Init ()
	{
		Level.ActiveLevel.MainCamera.camera.fieldOfView = FieldOfView;
		Level.ActiveLevel.AircraftCamera.camera.fieldOfView = FieldOfView;
		
		// Parenting before zeroing local position and angles makes the main camera follow this
		// object as it moves.
		Level.ActiveLevel.MainCamera.transform.parent= this.transform;
		Level.ActiveLevel.MainCamera.transform.localPosition = Vector3.zero;
		Level.ActiveLevel.MainCamera.transform.localEulerAngles = Vector3.zero;
	}
}
