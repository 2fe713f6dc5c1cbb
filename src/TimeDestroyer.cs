using UnityEngine;

public class TimeDestroyer : MonoBehaviour
{
    public float Delay;

    [HideInInspector]
    public OnDestroyed Destroyed;

    void FixedUpdate()
    {
        // A Delay at or below zero destroys on the first step. Destroy takes effect later, so
        // Destroyed runs while the object still exists.
        if (this.Delay <= 0)
        {
            Destroy(this.gameObject);
            if (Destroyed != null)
            {
                Destroyed();
            }
        }

        this.Delay -= Time.deltaTime;
    }
}
