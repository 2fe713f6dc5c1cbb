/*
 * Keeps the visible wheel mesh in step with its WheelCollider while playing or in the intro. The
 * mesh follows the contact height, reports each ground contact to the aircraft, and spins the rim
 * from the aircraft's speed. It also records and restores the mesh position and rim rotation for
 * replays.
 */
using UnityEngine;

public class Wheel : ReplayObject {

	public Transform WheelMesh;
	public Transform WheelRMesh;

	public float WheelRadius;

	public bool Atterraggio = true;

	WheelCollider wheelCollider;
	float wheelMeshOffsetY;
	float currentPositionY;

	void Awake()
	{
		wheelCollider = transform.GetComponent<WheelCollider>();
		// The mesh rest height relative to a fully extended suspension is taken once here, and
		// every later placement adds it back.
		wheelMeshOffsetY = WheelMesh.position.y + wheelCollider.radius + wheelCollider.suspensionDistance - transform.position.y - WheelMesh.parent.localPosition.y;
		// The wheel starts fully extended, one radius plus the suspension travel below the
		// collider.
		currentPositionY = -(wheelCollider.radius + wheelCollider.suspensionDistance);

	}

	void Update()
	{
		// Outside these states the mesh is left where it is.
		if(Master.GameState != eGameState.PLAYING && Master.GameState != eGameState.INTRO)
		{
			return;
		}

		// update visual wheel
		// apply position to visual wheel
		WheelMesh.transform.localPosition = new Vector3(WheelMesh.transform.localPosition.x, transform.localPosition.y + currentPositionY + wheelMeshOffsetY, WheelMesh.localPosition.z);
		// The mesh has already been placed using last frame's height, so contact changes show one
		// frame later.
		WheelHit hit;
		if(wheelCollider.GetGroundHit(out hit)) 
		{
			
			if(Atterraggio)
			{
				// Atterraggio is called on every frame with ground contact, not only the first.
				Level.ActiveLevel.ActiveAircraft.Atterraggio(hit.collider);
			}
			
			// The contact point in this transform's space gives how far the suspension is
			// compressed.
			currentPositionY = transform.InverseTransformPoint(hit.point).y;
			
			//rotazione ruota
			
			if(WheelRMesh!=null)
			{
				// Degrees per second are speed divided by circumference, times 360. With radius
				// 0.5 and speed 31.4, that is about 10 turns, or 3600 degrees.
				WheelRMesh.Rotate(-Level.ActiveLevel.ActiveAircraft.Velocita / (WheelRadius*2*Mathf.PI) * 360 * Time.deltaTime, 0.0f, 0.0f, Space.Self);
			}
			
		} else 
		{
			// With the gear not down, the last contact height is kept.
			if(Level.ActiveLevel.ActiveAircraft.LandingGearState == eGearState.DOWN)
			{
			// In the air the wheel relaxes toward full extension at a rate of 5 per second.
			currentPositionY = Mathf.Lerp(currentPositionY, -(wheelCollider.radius + wheelCollider.suspensionDistance), Time.deltaTime*5);
			}
		}
	}

	public override ObjectFrame RecordReplayFrame()
	{
		ObjectFrame frame = new ObjectFrame();
		frame.Position = WheelMesh.transform.localPosition;
		if(WheelRMesh!=null)
		{
			// With no rim mesh, the frame keeps its default rotation.
			frame.EulerAngles = WheelRMesh.eulerAngles;
		}

		return frame;
	}

	public override void SetReplayFrame(ObjectFrame Frame)
	{
		WheelMesh.transform.localPosition = Frame.Position;
		if(WheelRMesh!=null)
		{
			WheelRMesh.eulerAngles = Frame.EulerAngles;
		}
	}

	
	public override void InitReplay(ObjectFrame Frame)
	{
		WheelMesh.transform.localPosition = Frame.Position;
		if(WheelRMesh!=null)
		{
			WheelRMesh.eulerAngles = Frame.EulerAngles;
		}
	}
}
