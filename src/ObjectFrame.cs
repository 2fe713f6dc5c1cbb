/*
 * One replay snapshot: world position, Euler rotation and accumulated event text.
 */
using UnityEngine;

public class ObjectFrame {

	public Vector3 Position;
	public Vector3 EulerAngles;
	public string Events = string.Empty;
}
