/*
 * Plays ground dust while the parent aircraft hovers in vertical mode below 30 altitude with power
 * above 0.5, and not while exploded or crashed. Each frame the dust is placed on the surface under
 * the aircraft. Otherwise the particles are paused and cleared.
 */
using UnityEngine;

public class VerticalDust : MonoBehaviour {
	Aircraft aircraft;
	public LayerMask layermask = 40960;

	void Awake()
	{
		aircraft = transform.parent.GetComponent<Aircraft>();
	}
	
	void Update()
	{
		if(aircraft.Altitude<30.0f && aircraft.Vertical && aircraft.Potenza>0.5f && aircraft.Stato!=eAereoState.ESPLOSO && aircraft.Stato!=eAereoState.COLLISIONETERRA)
		{
			if(!particleSystem.isPlaying)
			particleSystem.Play();

			// The ray starts 10 units above the aircraft and reaches 50, so it finds ground up to
			// 40 below.
			Ray ray = new Ray(new Vector3(transform.parent.position.x,transform.parent.position.y+10,transform.parent.position.z), new Vector3(0,-1,0));
			RaycastHit hit;			
			if (Physics.Raycast(ray, out hit, 50, layermask)){
				transform.position= new Vector3(transform.position.x,hit.point.y+0.3f,transform.position.z)  ;
			} else {
				// With no hit, the dust is parked 30 below the aircraft.
				transform.localPosition= new Vector3(transform.localPosition.x,-30,transform.localPosition.z)  ;
			}

			// Particles get bigger the further the ground is: 10 below gives size 2, clamped to 1
			// to 5.
			particleSystem.startSize=Mathf.Clamp(Mathf.Abs(transform.localPosition.y/5.0f),1,5);
			// Particles fade with distance: 3 below is opaque, 18 below is half, and 33 or more is
			// invisible.
			particleSystem.startColor=new Color(1,1,1,1-Mathf.Clamp( (Mathf.Abs(transform.localPosition.y)-3.0f)/30.0f ,0,1));

		}
		else{
			if(particleSystem.isPlaying)
			{
				particleSystem.Pause();
				particleSystem.Clear();
			}
		}

	}
	
}
