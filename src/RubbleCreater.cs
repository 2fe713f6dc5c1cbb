/*
 * On Start, spawns a burst of copies of the bits rigidbody at this transform, each thrown with a
 * random velocity in this object's local axes.
 */
using UnityEngine;

public class RubbleCreater : MonoBehaviour
{
    public Rigidbody bits;
    public bool useUp = false;
    public float vel = 3;
    public float up = 3;
    public int amount = 15;
    public int amountRandom = 5;

    //Creates object called bits
    void Start()
    {
            CreateObject();
    }
 
    //Instantiates new "bits" as gameobjects
    public void CreateObject()
    {
        int count=0;

        // Integer Random.Range excludes its maximum, so defaults 15 and 5 give 10 to 19 pieces at
        // quality 3 or above; lower quality gives 2 to 5.
        if (QualitySettings.GetQualityLevel () >= 3)
            count=amount+Random.Range( -amountRandom, amountRandom);
        else
            count=4+ Random.Range( -2, 2);

        for(int i=0;i<count;i++)
        {
            Rigidbody body = (Rigidbody)Instantiate (bits, transform.position, transform.rotation);
            float velocityX = Random.Range(-vel, vel);
            float velocityZ = Random.Range(-vel, vel);

            // With useUp the vertical speed is between up/2 and up, always upward for positive up;
            // otherwise it ranges from -up to up. TransformDirection turns this local vector into
            // world space.
            if (useUp == true)
                body.rigidbody.velocity = transform.TransformDirection(velocityX, Random.Range(up/2, up),velocityZ);
            else
                body.rigidbody.velocity = transform.TransformDirection(velocityX, Random.Range(-up, up),velocityZ);
        }
    }
}
