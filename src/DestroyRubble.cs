/*
 * Waits time seconds and stops new emission from every listed emitter, then destroys the object
 * maxTime seconds later.
 */
using UnityEngine;
using System.Collections;

public class DestroyRubble : MonoBehaviour
{
    public ParticleEmitter[] particleEmitters;
    public float time;
    public float maxTime = 3.0F;
 
    //Kills  game object after time+maxtime
    IEnumerator Start () {
        yield return new WaitForSeconds(time);
 
        for (int i=0;i< particleEmitters.Length;i++)
        {
            // Turning emit off stops new particles, while particles already emitted live on during
            // the second wait.
            particleEmitters[i].emit = false;
        }
        yield return new WaitForSeconds(maxTime);
        Destroy(gameObject);
    }
}
