/*
 * Plays a random clip from a list of resource paths. Play must run first because it fetches the
 * AudioSource.
 */
using UnityEngine;

public class RandomMusic : MonoBehaviour
{
	
	public string[] ClipResources;
	
	private int index;
	
	private AudioSource audioSource;
	
	public void PlayClip(int _index)
	{
		
		index = _index;
	
		audioSource.clip = Resources.Load(ClipResources[index]) as AudioClip;
		audioSource.Play();
	}
	
	public void Play()
	{
		audioSource = transform.GetComponent<AudioSource>();
		
		if (ClipResources.Length > 0)
		{
			// The integer Range excludes Length, so every index is valid; an empty list plays
			// nothing.
			PlayClip (Random.Range(0, ClipResources.Length));
		}
	}
}
