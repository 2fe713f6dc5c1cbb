/*
 * Redirects a passing object along a trajectory. When a collider with the configured name enters,
 * the parent's TrajectoryControllerSimple gets NextTarget and, if OverridesSpeed is set,
 * TargetSpeed. Then Message goes to the active level and to that parent.
 */
using UnityEngine;

public class TrajectoryTrigger : MonoBehaviour 
{
	public Transform NextTarget;
	public bool OverridesSpeed=false;
	public string Message=string.Empty;
	public string TriggerColliderName=string.Empty;

	public float TargetSpeed=15;

	protected virtual void OnTriggerEnter(Collider other)
	{
		// Matching is by object name, so the entering collider must be a child named
		// TriggerColliderName whose parent carries the controller.
		if (other.name == TriggerColliderName)
		{
			other.transform.parent.GetComponent<TrajectoryControllerSimple>().NextTarget = NextTarget;
			if (OverridesSpeed)
			{
				other.transform.parent.GetComponent<TrajectoryControllerSimple>().TargetSpeed = TargetSpeed;
			}

			if (!string.IsNullOrEmpty(Message))
			{
				// DontRequireReceiver lets the message go out without error when no method of that
				// name exists.
				Level.ActiveLevel.SendMessage(Message,SendMessageOptions.DontRequireReceiver);
				other.transform.parent.SendMessage(Message,SendMessageOptions.DontRequireReceiver);
			}
		}
	}
}
