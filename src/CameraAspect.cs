/*
 * Forces the attached camera's aspect ratio to Aspect on Awake.
 */
using UnityEngine;

public class CameraAspect : MonoBehaviour
{
	public float Aspect = 1;

    void Awake()
    {
    camera.aspect = Aspect;
    }

}
