/*
 * Camera replay frame that adds the pivot the camera orbits around.
 */
using UnityEngine;

public class ObjectFrameCameraGroup : ObjectFrame
{	
	public Vector3 RotationCenter;
}
