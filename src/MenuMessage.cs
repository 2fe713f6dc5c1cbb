/*
 * Shows a message one character at a time. DisplayMessage activates the object, clears the label
 * and resets the timer. Update then reveals CharsPerSecond characters per real second after delay,
 * playing the AudioSource while characters remain and the game is not paused. Once elapsed time
 * reaches duration, it clears the label and deactivates itself.
 */
using UnityEngine;

public class MenuMessage : MonoBehaviour
{
    public UILabel Label;
    public UISprite Background;
    public float CharsPerSecond=40f;

    private string messageText;
    private float timeElapsed;
    private float delay;
    private float duration;
    private float lastTime;

    void Update()
    {
        // Real time keeps the text appearing while paused; only the sound reacts to Master.Paused.
        float deltaTime = Time.realtimeSinceStartup - lastTime;
        lastTime = Time.realtimeSinceStartup;
        timeElapsed += deltaTime;

        // If the object is active without a DisplayMessage call, duration is 0, so the first
        // Update clears the label and deactivates it.
        if (timeElapsed >= delay)
            if (timeElapsed < duration)
            {
                int numberOfChars = messageText.Length;

                // With 40 characters per second, 0.5 s after the delay shows 20 characters, and a
                // 30-character message is complete at 0.75 s.
                if (Mathf.FloorToInt((timeElapsed - delay) * CharsPerSecond) < numberOfChars)
                {
                    numberOfChars = Mathf.FloorToInt((timeElapsed - delay) * CharsPerSecond);

                    if (!Master.Paused)
                    {
                        if (!transform.GetComponent<AudioSource>().isPlaying)
                            transform.GetComponent<AudioSource>().Play();
                    }
                    else
                        if (transform.GetComponent<AudioSource>().isPlaying)
                            transform.GetComponent<AudioSource>().Stop();
                }
                else
                    if (transform.GetComponent<AudioSource>().isPlaying)
                        transform.GetComponent<AudioSource>().Stop();

                if (numberOfChars > 0)
                    Label.text = messageText.Substring(0, numberOfChars);
            }
            else
            {
                Label.text = string.Empty;
                gameObject.SetActive(false);
            }
    }

    public void DisplayMessage(string messageText,float duration)
    {
        gameObject.SetActive(true);
        lastTime = Time.realtimeSinceStartup;
        timeElapsed = 0;
        delay = 0;
        this.messageText = messageText;
        // A duration of zero or less becomes 2000 seconds.
        this.duration = duration > 0 ? duration : 2000;
        Label.text = string.Empty;
    }

    public void DisplayMessage(string messageText, float duration,float delay)
    {
        gameObject.SetActive(true);
        lastTime = Time.realtimeSinceStartup;
        timeElapsed = 0;
        this.delay = delay;
        this.messageText = messageText;
        // Delay is added so the message stays visible for the full duration; duration 5 with delay
        // 2 hides it at 7 s.
        this.duration = duration>0?duration+delay:2000;
        Label.text = string.Empty;
    }
}
