/*
 * Plays voice clips from Resources "Audio/<name>" on this object's AudioSource and pauses the
 * background radio while they play. One follow-up message can wait in SecondaryMessage. Update is
 * enabled only while a message is in progress. When the source falls silent, Update plays the
 * waiting clip or disables itself and resumes the background radio.
 */
using UnityEngine;

public class AudioRadio : MonoBehaviour {

	public AudioSource BackgroundRadio;

	[HideInInspector]
	public string SecondaryMessage = string.Empty;

	private string[] OkMessages = { "ok1", "ok2", "ok3", "ok4" };

	public AudioRadio() {}

	void Awake() {
		if(Master.AudioRadioEnabled) {
			audio.volume = 0.7f;
			// The background clip starts at a random point so it does not always begin the same
			// way.
			BackgroundRadio.time = Random.Range(0.0f, BackgroundRadio.clip.length);
		}
		else {
			audio.volume = 0;
		}
	}

	void Update() {

		if(!audio.isPlaying) {
			if(string.IsNullOrEmpty(SecondaryMessage)) {
				enabled = false;

				if(!Master.Paused && Master.AudioRadioEnabled) {		
					BackgroundRadio.Play();
				}
			}
			else {
				audio.clip = (AudioClip)Resources.Load(string.Format("Audio/{0}", SecondaryMessage));
				audio.Play();
				SecondaryMessage = string.Empty;
			}
		}
	}

	public void AddAudioOkMessage()	{
		

		if(Master.GameState != eGameState.PLAYING)
			return;

	
		// An ok clip is dropped, not queued, if a message is already playing.
		string message = OkMessages[Random.Range(0, OkMessages.Length)];

		if(!audio.isPlaying) {
			
			audio.clip = (AudioClip)Resources.Load(string.Format("Audio/{0}", message));
			audio.Play();
			enabled = true;

			if(BackgroundRadio.isPlaying) {
				BackgroundRadio.Pause();
			}
		}
	}

	public void AddAudioMessage(string message) {

		if(audio.isPlaying) {
			// Only one message can wait, so a later call replaces an earlier pending one.
			SecondaryMessage = message;
		}
		else {
			audio.clip = (AudioClip)Resources.Load(string.Format("Audio/{0}", message));
			audio.Play();
			enabled = true;

			if(BackgroundRadio.isPlaying) {
				BackgroundRadio.Pause();
			}
		}
	}

	public void Stop() {
		if(BackgroundRadio.isPlaying) {
			BackgroundRadio.Stop();
		}
		if(audio.isPlaying) {
			audio.Stop();
			enabled = false;
		}
	}
}
