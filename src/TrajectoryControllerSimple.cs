using UnityEngine;

/// <summary>
/// Follows a trajectory: the children of Trajectory are the points. It starts from StartFromPoint (or at random),
/// flies towards NextTarget turning at a limited rate and brings the speed towards TargetSpeed. The
/// points' TrajectoryTrigger change NextTarget when the aircraft passes through them.
/// </summary>
public class TrajectoryControllerSimple : MonoBehaviour
{
	public GameObject Trajectory;
	public Transform NextTarget;
	public float TargetSpeed = 100;
	/// <summary>
	/// How quickly the speed reaches TargetSpeed.
	/// </summary>
	public float SpeedFactor = 1;
	public bool RandomStart;
	public int StartFromPoint;
	/// <summary>
	/// Degrees per second of turn.
	/// </summary>
	public float TurnRate = 20;

	protected float currentSpeed;

	public virtual void Start()
	{
		currentSpeed = TargetSpeed;
		int count = Trajectory.transform.childCount;
		int startIndex = RandomStart ? Random.Range(0, count) : StartFromPoint;
		int nextIndex = startIndex + 1;
		if (nextIndex == count)
			nextIndex = 0;

		transform.position = Trajectory.transform.GetChild(startIndex).position;
		NextTarget = Trajectory.transform.GetChild(nextIndex);
		transform.LookAt(NextTarget.position);
		rigidbody.useGravity = false;
		rigidbody.velocity = transform.forward * currentSpeed;
	}

	protected virtual void FixedUpdate()
	{
		if (Master.Replay || rigidbody.isKinematic)
			return;
		if (Master.GameState != eGameState.PLAYING || NextTarget == null)
		{
			rigidbody.velocity = Vector3.zero;
			return;
		}

		Vector3 newDir = Vector3.RotateTowards(transform.forward, NextTarget.position - transform.position, TurnRate * Mathf.Deg2Rad * Time.deltaTime, 0f);
		transform.rotation = Quaternion.LookRotation(newDir);
		currentSpeed = Mathf.Lerp(currentSpeed, TargetSpeed, Time.deltaTime * SpeedFactor);
		rigidbody.velocity = transform.forward * currentSpeed;
	}
}
