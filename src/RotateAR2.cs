using UnityEngine;

/// <summary>
/// Turns the main camera around the aircraft by the pan angle set with
/// CameraGroupReplayController.SetPanAngle (a full input is worth 180 degrees of yaw and 20 of
/// pitch); with no input it goes back to the resting pose. The replay turns it off.
/// </summary>
public class RotateAR2 : MonoBehaviour
{
	public float Speed = 3;

	float currentX;
	float currentY;

	void LateUpdate()
	{
		Transform cameraObject = Level.ActiveLevel.MainCamera.transform;
		// Only the follow view hangs the camera on this group; the other views are left alone.
		if (cameraObject.parent != transform)
			return;

		CameraGroupReplayController controller = GetComponent<CameraGroupReplayController>();
		currentX = Mathf.Lerp(currentX, controller.AngleX * 180, Time.deltaTime * Speed);
		currentY = Mathf.Lerp(currentY, controller.AngleY * 20, Time.deltaTime * Speed);

		Transform aircraft = Level.ActiveLevel.ActiveAircraft.transform;
		cameraObject.localPosition = Vector3.zero;
		cameraObject.localRotation = Quaternion.identity;
		cameraObject.RotateAround(aircraft.position, aircraft.right, currentY);
		cameraObject.RotateAround(aircraft.position, transform.up, -currentX);
	}
}
