/*
 * Records and replays a camera rig. Each recorded ObjectFrameCameraGroup frame stores the rig's
 * position and rotation, plus a pivot just ahead of the active aircraft. During playback the rig's
 * pose is restored and its camera child orbits that pivot by the pan angles given to SetPanAngle.
 * InitReplay must run before SetReplayFrame, because it caches the main camera transform and the
 * timestamp used for the replay delta time. MoveCamera eases the camera back to rest once panning
 * stops and keeps it above ground found by a downward raycast.
 */
using UnityEngine;

public class CameraGroupReplayController : ReplayObject {
	
	float currentX;
	float currentY;
	
	public float TimeBack = 3;
	
	/// <summary>
	/// Negative means "snap to rest on the next idle call". Positive counts down while easing back
	/// after a pan. Zero means idle with nothing to do.
	/// </summary>
	float timeBack = -1;
	
	Transform cameraObject;
	
	[HideInInspector]
	public float AngleX;
	[HideInInspector]
	public float AngleY;
	
	public void SetPanAngle(Vector2 PanAngle) {
		AngleX = PanAngle.x;
		AngleY = PanAngle.y;
	}

	Vector3 rotationCenter = Vector3.zero;
	float lastUpdateTime;
	
	public override void InitReplay (ObjectFrame Frame)
	{
		transform.position = Frame.Position;
		transform.eulerAngles = Frame.EulerAngles;
		
		transform.GetComponent<RotateAR2>().enabled = false;
		transform.GetComponent<CameraSmooth>().enabled = false;
		
		cameraObject = Level.ActiveLevel.MainCamera.transform;
		
		lastUpdateTime = Time.timeSinceLevelLoad;
	}
	
	public override void SetReplayFrame (ObjectFrame Frame)
	{
		ObjectFrameCameraGroup frame =  Frame as ObjectFrameCameraGroup;
		transform.position = frame.Position;
		transform.eulerAngles = frame.EulerAngles;
		rotationCenter = frame.RotationCenter;
		
		// The delta is wall time between replayed frames, measured with timeSinceLevelLoad, so
		// easing speed follows playback pace.
		MoveCamera(Time.timeSinceLevelLoad - lastUpdateTime);
		lastUpdateTime = Time.timeSinceLevelLoad;
	}
	
	public override ObjectFrame RecordReplayFrame ()
	{
		ObjectFrameCameraGroup frame = new ObjectFrameCameraGroup();
		
		frame.Position = transform.position;
		frame.EulerAngles = transform.eulerAngles;
		// The pivot is the aircraft position extrapolated one frame ahead by its velocity.
		frame.RotationCenter = Level.ActiveLevel.ActiveAircraft.transform.position + Level.ActiveLevel.ActiveAircraft.Velocity * Time.deltaTime;
		// Pending events go into this frame and are then cleared, so each event is stored in only
		// one frame.
		frame.Events = PendingReplayEvents;
		PendingReplayEvents = string.Empty;
		
		return frame;
	}
	
	public void MoveCamera (float localDeltaTime) {
		
		if(AngleX == 0 && AngleY == 0) {
			if(timeBack < 0) {
				timeBack = 0;
				cameraObject.localPosition = Vector3.zero;
				cameraObject.localRotation = Quaternion.identity;
			} else if(timeBack > 0) {
				// The countdown uses Time.deltaTime while the easing below uses the replay delta.
				timeBack -= Time.deltaTime;
				currentX = 0;
				// The lerp factor is delta times 3; for example, a 0.02 s delta moves 6% of the
				// remaining distance.
				cameraObject.localPosition = Vector3.Lerp(cameraObject.localPosition, Vector3.zero, localDeltaTime * 3);
				cameraObject.localRotation = Quaternion.Lerp(cameraObject.localRotation, Quaternion.identity, localDeltaTime * 3);
			}
			
		} else {
			timeBack = TimeBack;
			// Pan inputs are scaled to targets of AngleX·180 degrees yaw and AngleY·20 degrees
			// pitch; for example, AngleX 0.5 eases toward 90 degrees.
			currentX = Mathf.Lerp(currentX, AngleX * 180, localDeltaTime * 3);
			currentY = Mathf.Lerp(currentY, AngleY * 20, localDeltaTime * 3);
			
			// Resetting first makes both RotateAround calls start from the rest pose each time
			// instead of accumulating.
			cameraObject.localPosition = Vector3.zero;
			cameraObject.localRotation = Quaternion.identity;
			
			cameraObject.RotateAround(rotationCenter, Level.ActiveLevel.ActiveAircraft.transform.right, currentY);
			cameraObject.RotateAround(rotationCenter, transform.up, -currentX);

 		}
		
		// The ray starts 100 units above the camera and, with length 200, covers ground up to 100
		// units below it.
		Ray ray = new Ray(new Vector3(cameraObject.position.x, cameraObject.position.y + 100, cameraObject.position.z), Vector3.down);
		RaycastHit hit = new RaycastHit();
		
		int mask = 1 << 13 | 1 << 15;
		if(Physics.Raycast(ray, out hit, 200, mask)) {
			if(hit.point.y > cameraObject.position.y) {
				// If terrain on layers 13 or 15 is above the camera, the camera is lifted to 0.2
				// units over the hit point.
				cameraObject.position = new Vector3(cameraObject.position.x, hit.point.y + 0.2f, cameraObject.position.z);
			}
		}
	}
}
