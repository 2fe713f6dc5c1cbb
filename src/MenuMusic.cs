/*
 * Plays menu music from AudioClips through a short playlist, fading volume on real time. PlayClip,
 * PlayClips and RandomPlayClip replace the playlist. If audio is already playing they set
 * targetFactor to 0 so Update fades out and then calls play; otherwise play starts at once. play
 * fades in the first queued clip and loops it only if it is the last. When a non-looping clip
 * stops, Update calls playsecond, which starts the next clip without a fade. Stop empties the
 * playlist and fades out. Update disables itself once a fade is finished and nothing is queued.
 */
using UnityEngine;
using System.Collections.Generic;

public class MenuMusic : MonoBehaviour
{
    public AudioClip[] AudioClips;
    [HideInInspector]
    public static MenuMusic instance;
    float targetFactor;
    float factor;
    bool random;
    List<AudioClip> playlist = new List<AudioClip>();
    float lasttime;

    public void Awake()
    {
        // The object survives scene loads, and instance points to the most recently awakened copy.
        DontDestroyOnLoad(this);
        instance = this;
        gameObject.name = "MenuMusic";
    }

    public void PlayClips(int clipnumber1, int clipnumber2)
    {
        playlist = new List<AudioClip>();
        playlist.Add(AudioClips[clipnumber1]);
        playlist.Add(AudioClips[clipnumber2]);
        random = false;

        if (gameObject.audio.isPlaying)
        {
            targetFactor = 0;
            lasttime = Time.realtimeSinceStartup;
            enabled = true;
        }
        else
            play();
    }

    void play()
    {
        targetFactor = 1;
        audio.volume = 0;
        factor = 0;
        audio.clip = playlist[0];
        // A clip loops only when nothing follows it; PlayClips(2, 5) plays clip 2 once, then loops
        // clip 5.
        audio.loop = playlist.Count == 1;
        playlist.RemoveAt(0);

        // RandomPlayClip starts at a random point in the clip rather than at its start.
        if (random)
            audio.time = Random.Range(0, audio.clip.length);

        audio.Play();
        lasttime = Time.realtimeSinceStartup;
        enabled = true;
    }

    void playsecond()
    {
        audio.clip = playlist[0];
        audio.loop = playlist.Count == 1;
        playlist.RemoveAt(0);
        audio.Play();
    }

    public void PlayClip(int clipnumber)
    {
        playlist = new List<AudioClip>();
        playlist.Add(AudioClips[clipnumber]);
        random = false;

        if (gameObject.audio.isPlaying)
        {
            targetFactor = 0;
            lasttime = Time.realtimeSinceStartup;
            enabled = true;
        }
        else
            play();
    }

    public void RandomPlayClip(int clipnumber)
    {
        playlist = new List<AudioClip>();
        playlist.Add(AudioClips[clipnumber]);
        random = true;

        if (gameObject.audio.isPlaying)
        {
            targetFactor = 0;
            lasttime = Time.realtimeSinceStartup;
            enabled = true;
        }
        else
            play();
    }

    public void Stop()
    {
        playlist = new List<AudioClip>();

        if (gameObject.audio.isPlaying)
        {
            targetFactor = 0;
            lasttime = Time.realtimeSinceStartup;
            enabled = true;
        }
    }

    protected virtual void Update()
    {
        float deltaTime = Time.realtimeSinceStartup - lasttime;
        lasttime = Time.realtimeSinceStartup;

        // Frames with a gap of 0.4 s or more, such as after a load hitch, are skipped, so the fade
        // does not jump in one step.
        if (deltaTime < 0.4f)
        {
            // This is checked before the fade logic so the second clip starts as soon as the first
            // ends.
            if (!audio.isPlaying && targetFactor == 1 && playlist.Count > 0)
                playsecond();
            else if (factor == targetFactor)
            {
                if (targetFactor == 1)
                {
                    if (playlist.Count == 0)
                        enabled = false;
                }
                else
                    if (playlist.Count == 0)
                        enabled = false;
                    else
                        play();
            }
            else
            {
                if (targetFactor == 1)
                    factor = Mathf.Min(1, factor + deltaTime * 2);
                else
                    factor = Mathf.Max(0, factor - deltaTime * 2);

                // With music disabled, factor resets each frame, so a fade-in never reaches 1 and
                // Update stays enabled.
                if (!Master.MusicEnabled)
                    factor = 0;

                // Volume follows MusicVolume only while a fade is in progress.
                audio.volume = factor * Master.MusicVolume;
            }
        }
    }
}
