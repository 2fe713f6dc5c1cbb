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
            // No further steps run before the object goes, so Destroyed is called once.
            this.enabled = false;
            if (Destroyed != null)
            {
                Destroyed();
            }
        }

        this.Delay -= Time.deltaTime;
    }
}
