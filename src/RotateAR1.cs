using UnityEngine;

/// <summary>
/// Turns the aircraft model of the Aircraft view slowly around its vertical axis. Reset puts it
/// back to the rotation it had when the view was built.
/// </summary>
public class RotateAR1 : MonoBehaviour
{
    public float Speed = 10f;

    private Quaternion startRotation;

    void Awake()
    {
        startRotation = transform.localRotation;
    }

    void Update()
    {
        transform.Rotate(0f, Speed * Time.deltaTime, 0f);
    }

    public void Reset()
    {
        transform.localRotation = startRotation;
    }
}
