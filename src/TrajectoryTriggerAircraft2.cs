/*
 * Retargets aircraft like its base trigger and also pushes follow mode, turn rate, speed easing
 * factor and lead distance into the parent's TrajectoryControllerAircraft, then sends Message the
 * same way.
 */
using UnityEngine;

public class TrajectoryTriggerAircraft2 : TrajectoryTrigger 
{
	public bool SimplifyFollow;
	public float RotationSpeed=1;
	public float SpeedFactor = 5f;
	public float TargetDistance = 200;

	protected override void OnTriggerEnter(Collider other)
	{
		if (other.name == TriggerColliderName)
		{
			// Requires the parent to carry TrajectoryControllerAircraft rather than just the
			// simple controller.
			TrajectoryControllerAircraft targetController =other.transform.parent.GetComponent<TrajectoryControllerAircraft>();
			targetController.NextTarget = NextTarget;
			if (OverridesSpeed)
			{
				targetController.TargetSpeed = TargetSpeed;
			}
			// Unlike TargetSpeed, these four are copied on every matching entry, so each trigger
			// replaces the aircraft's values with its own.
			targetController.SimplifyFollow = SimplifyFollow;
			targetController.RotationSpeed = RotationSpeed;
			targetController.SpeedFactor = SpeedFactor;
			targetController.TargetDistance = TargetDistance;

			if (!string.IsNullOrEmpty(Message))
			{
				Level.ActiveLevel.SendMessage(Message,SendMessageOptions.DontRequireReceiver);
				other.transform.parent.SendMessage(Message,SendMessageOptions.DontRequireReceiver);
			}
		}
	}
}
