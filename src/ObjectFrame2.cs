/*
 * Replay frame carrying a second position and rotation pair.
 */
using UnityEngine;

public class ObjectFrame2 : ObjectFrame
{
	public Vector3 Position2;
	
	public Vector3 EulerAngles2;
}
