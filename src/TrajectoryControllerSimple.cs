using UnityEngine;

/// <summary>
/// Segue una traiettoria: i figli di Trajectory sono i punti. Parte da StartFromPoint (o a caso),
/// vola verso NextTarget girando a velocità limitata e porta la velocità verso TargetSpeed. I
/// TrajectoryTrigger dei punti cambiano NextTarget quando l'aereo li attraversa.
/// </summary>
public class TrajectoryControllerSimple : MonoBehaviour
{
	public GameObject Trajectory;
	public Transform NextTarget;
	public float TargetSpeed = 100;
	/// <summary>
	/// Quanto in fretta la velocità raggiunge TargetSpeed.
	/// </summary>
	public float SpeedFactor = 1;
	public bool RandomStart;
	public int StartFromPoint;
	/// <summary>
	/// Gradi al secondo di virata.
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
