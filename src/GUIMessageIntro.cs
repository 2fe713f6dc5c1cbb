using UnityEngine;

/// <summary>
/// Types a message out character by character at CharsPerSecond, playing a typing sound while
/// characters are still being added, then hides itself once the duration has passed.
/// </summary>
public class GUIMessageIntro : MonoBehaviour
{
	public float CharsPerSecond = 40f;
	public UILabel Label;
	
	private string messageText;
	private float timeElapsed;
	private float delay;
	private float duration;
	private float lastTime;
	
	private void Update()
	{
		// Uses real time rather than scaled time so the text keeps advancing when the game's time
		// scale changes.
		float delta = Time.realtimeSinceStartup - lastTime;
		lastTime = Time.realtimeSinceStartup;
		
		timeElapsed = timeElapsed + delta;
		
		if(timeElapsed >= delay)
		{
			if(timeElapsed < duration)
			{
				int shownChars = messageText.Length;
				//calcola il numero di caratteri da inserire
				if(Mathf.FloorToInt((timeElapsed-delay) * CharsPerSecond) < shownChars)
				{
					// Example: 1.5 s after the delay at 40 chars/s shows the first 60 characters.
					shownChars = Mathf.FloorToInt((timeElapsed-delay) * CharsPerSecond);
					if(!Master.Paused)
					{
						if(!transform.GetComponent<AudioSource>().isPlaying)
						{
							transform.GetComponent<AudioSource>().Play();
						}
					}
					else
					{
						if(transform.GetComponent<AudioSource>().isPlaying)
						{
							transform.GetComponent<AudioSource>().Stop();
						}
					}
				}
				else
				{
					// All characters are shown, so the typing sound stops while the text stays
					// until the duration ends.
					if(transform.GetComponent<AudioSource>().isPlaying)
						transform.GetComponent<AudioSource>().Stop();
				}
				
				if(shownChars>0)
					Label.text = messageText.Substring(0, shownChars);
			}
			else
			{
				// Hides and deactivates the object; Update will not run again until DisplayMessage
				// reactivates it.
				Label.text = string.Empty;
				gameObject.SetActive(false);
			}
		}
	}
	
	/// <summary>
	/// Attiva il messaggio
	/// </summary>
	/// <param name='messageText'>
	/// Messaggio da visualizzare.
	/// </param>
	/// <param name='duration'>
	/// Durata di visualizzazione (se viene specificato negativo il messaggio viene visualizzato per 2000 secondi).
	/// </param>
	public void DisplayMessage(string messageText, float duration)
	{
		lastTime = Time.realtimeSinceStartup; 
		
		timeElapsed = 0f;
		delay = 0f;
		this.messageText = messageText;
		// Any duration of zero or less becomes 2000 seconds.
		this.duration = duration > 0 ? duration : 2000;
		
		Label.text = string.Empty;
		gameObject.SetActive(true);
	}
	
	/// <summary>
	/// Attiva il messaggio
	/// </summary>
	/// <param name='messageText'>
	/// Messaggio da visualizzare.
	/// </param>
	/// <param name='duration'>
	/// Durata di visualizzazione (se viene specificato negativo il messaggio viene visualizzato per 2000 secondi).
	/// </param>
	/// <param name='delay'>
	/// Ritardo di visualizzazione (se viene specificato negativo il messaggio viene visualizzato subito).
	/// </param>
	public void DisplayMessage(string messageText, float duration, float delay)
	{
		lastTime = Time.realtimeSinceStartup; 
		
		timeElapsed = 0f;
		this.delay =  delay;
		this.messageText = messageText;
		// Duration is measured from the call, so the delay is added; a non-positive duration gives
		// 2000 seconds with no delay added.
		this.duration = duration > 0 ? duration + delay : 2000;
		
		Label.text = string.Empty;
		gameObject.SetActive(true);
	}
	
	public void Stop()
	{
		Label.text = string.Empty;
		gameObject.SetActive(false);
	}
}
