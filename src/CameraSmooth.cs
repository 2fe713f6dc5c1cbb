using UnityEngine;

/// <summary>
/// Keeps the camera group behind the aircraft: the rotation catches up with it with a smooth
/// lag and the position stays at Offset from the aircraft in that rotation. The replay turns it off and moves
/// the group from the frames.
/// </summary>
public class CameraSmooth : MonoBehaviour
{
	public float Smooth = 4;
	public Vector3 Offset = new Vector3(0, 3, -18);

	void LateUpdate()
	{
		Transform target = Level.ActiveLevel.ActiveAircraft.transform;
		transform.rotation = Quaternion.Lerp(transform.rotation, target.rotation, Time.deltaTime * Smooth);
		transform.position = target.position + transform.rotation * Offset;
	}
}
