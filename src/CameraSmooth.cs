using UnityEngine;

/// <summary>
/// Tiene il gruppo della telecamera dietro l'aereo: la rotazione lo raggiunge con un ritardo
/// morbido e la posizione sta a Offset dall'aereo in quella rotazione. La replay lo spegne e muove
/// il gruppo dai frame.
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
