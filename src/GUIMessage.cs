using UnityEngine;

/// <summary>
/// Types out a message at CharsPerSecond, with a background, a shrinking bar and a typing sound.
/// </summary>
public class GUIMessage : MonoBehaviour {
    public UILabel Label;
    public UISprite Background;
    public UISprite Bar;
    public float CharsPerSecond = 40;
    private string messageText;
    private float timeElapsed;
    private float delay; //do not show message when time elapsed < delay
    private float duration; //do not show message when time elapsed > duration
    private float lastTime;

    private void Update()
    {
        // Real time is used, so messages advance while timeScale is 0.
        float delta = Time.realtimeSinceStartup - lastTime;
        lastTime = Time.realtimeSinceStartup;

        timeElapsed += delta;
        // Before delay nothing is shown; the background and bar stay hidden.
        if (timeElapsed >= delay)
        {
            if (timeElapsed < duration) //Show message only in this time span
			{
				//Show background and bar
                Background.enabled = true;
                if (Bar != null)
                {
                    Bar.enabled = true;
                    // 2000 marks an endless message, which keeps the bar full. Otherwise the bar
                    // shrinks; e.g. delay 1, duration 5, at 3 s the width is 250.
                    if (duration < 2000)
                        Bar.width = Mathf.FloorToInt(500 * (1-((timeElapsed - delay) / (duration - delay))));
                }

                int shownChars = messageText.Length;
                // e.g. 40 per second shows 20 characters after 0.5 s. The typing sound stops once
                // the full text shows.
                if (Mathf.FloorToInt((timeElapsed - delay) * CharsPerSecond) < shownChars)
				{
                    shownChars = Mathf.FloorToInt((timeElapsed - delay) * CharsPerSecond);
                    // The typing sound is stopped while paused, though typing itself continues in
                    // real time.
                    if (!Master.Paused)
                    {
                        /* play sound? */
                        if (!transform.GetComponent<AudioSource>().isPlaying)
                        {
                            transform.GetComponent<AudioSource>().Play();
                        }
                    }
                    else
                    {
                        if (transform.GetComponent<AudioSource>().isPlaying)
                        {
                            transform.GetComponent<AudioSource>().Stop();
                        }
                    }
                }
                else if (transform.GetComponent<AudioSource>().isPlaying)
                {
                    transform.GetComponent<AudioSource>().Stop();
                }
                // At zero characters the label stays empty, as DisplayMessage left it.
                if (shownChars > 0)
                {
                    Label.text = messageText.Substring(0, shownChars);
                }
            }
			else //if the message has the wrong state for displaying
			{	//For chain display reasons hide the GUIMessages description
                // Deactivating ends Update, and isProcessingAMessage turns false so the next
                // message can follow.
                Label.text = string.Empty;
                this.gameObject.SetActive(false);
			}
		}//if
    }

    public void DisplayMessage(string messageText, float duration)
    {
        // Resets lastTime so time spent inactive is not counted as elapsed.
        lastTime = Time.realtimeSinceStartup;
        this.timeElapsed = 0;
        this.delay      = 0;
        // Zero or negative means endless; 2000 stands in for it.
        if (duration > 0)
            this.duration = duration;
        else
            this.duration = 2000; //for infinite message display some big number instead of NaN

        // Hidden until Update passes the delay; the bar restarts at full width.
        Label.text = string.Empty;
        Background.enabled = false;
        if (Bar != null)
        {
            Bar.enabled = false;
            Bar.width = 500;
        }

        gameObject.SetActive(true);
        // The wrapped text is kept for Update to reveal; the label itself stays empty here.
        Label.Wrap(messageText, out this.messageText);
    }

    /// <summary>
    /// Displays a message with box with added delay.
    /// </summary>
    /// <param name="messageText">Message text.</param>
    /// <param name="duration">Duration.</param>
    /// <param name="delay">Delay.</param>
    public void DisplayMessage(string messageText, float duration, float delay)
    {
        lastTime = Time.realtimeSinceStartup;
        this.timeElapsed = 0;
        // delay counts from this call; nothing shows until it passes.
        this.delay      = delay;

        // duration is stored as an end time from the call; e.g. delay 2 and duration 3 end at 5.
        if (duration > 0)
            this.duration = duration + delay;
        else
            this.duration = 2000; //for infinite message display some big number instead of NaN
        
        Label.text = string.Empty;
        Background.enabled = false;
        if (Bar != null)
        {
            Bar.enabled = false;
            Bar.width = 500;
        }

        gameObject.SetActive(true);
        Label.Wrap(messageText, out this.messageText);
    }
    /// <summary>
    /// Stop displaying the specified GUIMessage.
    /// </summary>
    public void Stop()
    {
        this.Label.text = string.Empty;
        this.gameObject.SetActive(false);
    }

    public bool isShowing()
    {
        // False while the message still waits out its delay.
        return gameObject.activeSelf && (timeElapsed >= delay);
    }

    public bool isProcessingAMessage()
    {
        // True from DisplayMessage until the message ends or Stop is called, delay included.
        return this.gameObject.activeSelf;
    }
}
