using UnityEngine;

public class SonicBoom : MonoBehaviour
{	
	private AudioSource sonicBoom;	
	bool supersonic = true;
/////////////////////////////////////////////////////////////////////
	void Start ()
	{
		sonicBoom = transform.GetComponent<AudioSource>();
	}

    /// <summary>
    /// Plays once per crossing above 330. It rearms only after speed drops below 320, so hovering
    /// near 330 never retriggers. The supersonic flag starts true, so there is no boom at load.
    /// </summary>
    void FixedUpdate()
    {
		if (!Master.Replay && Level.ActiveLevel.ActiveAircraft.Velocita > 330f)
		{
				if (supersonic == false)
				{
						supersonic = true;
						sonicBoom.Play();
				}                         
		}
		else if (Level.ActiveLevel.ActiveAircraft.Velocita < 320f)
		{
				supersonic = false;
		}
	}
/////////////////////////////////////////////////////////////////////
}
