/*
 * Records the level as a rolling buffer of snapshots and plays them back. While the game is
 * PLAYING, FixedUpdate stores one ReplayFrame holding a recorded state for each object in
 * ReplayObjectList once more than frameSpan of LevelTime has passed, keeping at most 2700 frames.
 * When Master.Replay is set, FixedUpdate instead applies the stored frames in order. InitReplay
 * positions objects, swaps weather effects, gathers cameras and picks one. Start, PlayPause and
 * Stop drive Time.timeScale, and NextReplayCamera cycles through cameras that can see the
 * aircraft.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Level_Replay : Level
{
    protected float replayTime;

    protected float lastReplayFrame;

    public int replayIndex;

    protected List<ReplayCamera> replayCameras;
    
    protected float lastFrame;

    /// <summary>
    /// -2 means no camera has been chosen yet, -1 means the follow view (ActiveReplayCamera is then
    /// null), and 0 or more is an index into replayCameras. InitReplay only picks an Important
    /// camera while the value is still -2.
    /// </summary>
    protected int replayCameraIndex = -2;

    /// <summary>
    /// Roughly one frame per 1/30 s, so a full buffer of 2700 frames spans at least 2700 × 0.0334 ≈
    /// 90 s of LevelTime.
    /// </summary>
    protected float frameSpan = .0334f;
    
    protected List<ReplayFrame> replayFrames = new List<ReplayFrame>();

    public int ReplayFrameCount
    {
        get { return replayFrames.Count; }
    }

    public ReplayCamera ActiveReplayCamera
    {
        get
        {
            if (replayCameraIndex == -1) return null;
            else
                return replayCameras[replayCameraIndex];
        }
    }


    protected override void FixedUpdate()
    {
        // Playback advances only in FixedUpdate, which Unity does not call while Time.timeScale is
        // 0; pausing relies on this.
        if (Master.Replay)
        {
            replayTime += Time.deltaTime;
            if (replayTime - lastReplayFrame > frameSpan)
            {
                lastReplayFrame = replayTime;
                foreach (GameObject o in ReplayObjectList)
                {
                    // Objects that have no entry in this frame are left where they are.
                    if (replayFrames[replayIndex].ObjectFrames.ContainsKey(o))
                    {
                        o.GetComponent<ReplayObject>().SetReplayFrame(
                            replayFrames[replayIndex].ObjectFrames[o]);
                    }
                }

                // After the last frame, InitReplay(0) rewinds to the first frame and sets
                // timeScale to 0, so playback halts at the start instead of looping on its own.
                // The replay menu, if it is the active view, is told that the recording stopped.
                if (replayIndex == replayFrames.Count - 1)
                {
                    InitReplay(0);
                    
                    MenuViewReplay menuViewReplay = MenuMaster.instance.ActiveMenuView as MenuViewReplay;
                    
                    if(menuViewReplay != null)
                        menuViewReplay.RecStop();

                }
                else
                {
                    replayIndex++;
                }

                if (replayCameraIndex > -1)
                    replayCameras[replayCameraIndex].AnimationStep();
            }
        }
        else if (Master.GameState == eGameState.PLAYING)
        {
            if (LevelTime - lastFrame > frameSpan)
            {
                lastFrame = LevelTime;
                // Dropping the oldest frame before adding a new one caps the buffer at 2700 once
                // it is full.
                if (replayFrames.Count == 2700) replayFrames.RemoveAt(0);
                ReplayFrame frame = new ReplayFrame();
                foreach (GameObject o in ReplayObjectList)
                {
                    frame.ObjectFrames.Add(o, o.GetComponent<ReplayObject>().RecordReplayFrame());
                }
                replayFrames.Add(frame);
            }
            base.FixedUpdate();
        }
    }

    public int GetReplayFramesCount()
    {
        return replayFrames.Count;
    }

    /// <summary>
    /// The index selects one of five equal parts of the buffer. With 2700 frames, index 2 gives
    /// floor(540 × 2) = 1080, and index 0 gives the first frame.
    /// </summary>
    public override void InitReplay(int index)
    {

        replayIndex = Mathf.FloorToInt((ReplayFrameCount / 5f) * index);



        GUIMessage.Stop();
        // Live rain, snow and storm effects are each found by their clone name and replaced with
        // their replay variant.
        GameObject remove = GameObject.Find("Rain(Clone)");
        if (remove != null)
        {
            Destroy(remove);
            Instantiate(Resources.Load("Scene/RainReplay"));
        }

        remove = GameObject.Find("Snow(Clone)");
        if (remove != null)
        {
            Destroy(remove);
            Instantiate(Resources.Load("Scene/SnowReplay"));
        }

        remove = GameObject.Find("Storm(Clone)");
        if (remove != null)
        {
            Destroy(remove);
            Instantiate(Resources.Load("Scene/StormReplay"));
        }

        // Time stops before the empty check, so with no recorded frames the level is frozen and
        // nothing else is set up.
        Time.timeScale = 0;
        if (replayFrames.Count == 0) return;

        ActiveAircraft.enabled = false;

        foreach (GameObject o in ReplayObjectList)
        {
            if (replayFrames[replayIndex].ObjectFrames.ContainsKey(o))
            {
                o.GetComponent<ReplayObject>().InitReplay(replayFrames[replayIndex].ObjectFrames[o]);
            }
        }

        if (!WeatherSet.ActiveWeatherSet.Lights)
        {
            foreach (GameObject light in GameObject.FindGameObjectsWithTag("LandingLights"))
                light.SetActive(false);
        }

        if (QualitySettings.GetQualityLevel() == 0)
        {
            foreach (GameObject light in GameObject.FindGameObjectsWithTag("LandingLights"))
            {
                foreach (Light _light in light.GetComponentsInChildren<Light>())
                {
                    _light.enabled = false;
                }
            }
        }
        replayCameras = new List<ReplayCamera>();
        foreach (object o in FindObjectsOfType(typeof (ReplayCamera)))
        {
            replayCameras.Add((ReplayCamera) o);
        }

        // If no camera is Important, the index stays -2, and SetReplayCamera then takes its
        // negative branch and stores -1 (the follow view).
        for (int i = 0; i < replayCameras.Count; i++)
        {
            if (replayCameras[i].Important && replayCameraIndex == -2)
            {
                replayCameraIndex = i;
                break;
            }
        }
        SetReplayCamera(replayCameraIndex);

        InputManager.ActiveInputManager.ResetView(true);

        // The replay clock starts at the chosen frame's time, assuming 30 frames per second; for
        // example, frame 1080 gives 36 s.
        lastReplayFrame = replayIndex/30f;
        replayTime = replayIndex/30f;
    }

    public override void StartReplay()
    {
        if (replayFrames.Count == 0) return;
        ActiveAircraft.ReplayPauseChanged(false);
        
        Time.timeScale = 1;
    }

    /// <summary>
    /// Toggles only while Master.Replay is set. A timeScale of exactly 1 counts as playing and is
    /// paused; any other value resumes at 1.
    /// </summary>
    public override void PlayPauseReplay()
    {
        if (replayFrames.Count == 0) return;
        if (Master.Replay)
        {
            if (Time.timeScale == 1)
            {
                Time.timeScale = 0;
                ActiveAircraft.ReplayPauseChanged(true);
            }
            else
            {
                if (!Master.Replay)
                {
                    ActiveLevel.InitReplay(0);
                }
                Time.timeScale = 1;
                ActiveAircraft.ReplayPauseChanged(false);
            }
        }

    }

    public override void StopReplay()
    {
        if (replayFrames.Count == 0) return;
        if (Master.Replay)
        {
            Time.timeScale = 0;
            ActiveAircraft.ReplayPauseChanged(true);
        }
    }

    /// <summary>
    /// A negative Index selects the follow view: the main camera goes back under CameraGroup with a
    /// zeroed local pose, a 60 degree field of view, a 0.5 near clip and the full culling mask.
    /// </summary>
    public override void SetReplayCamera(int Index)
    {
        foreach (ReplayCamera cam in replayCameras)
        {
            cam.enabled = false;
        }

        if (Index >= 0)
        {
            replayCameraIndex = Index;
            replayCameras[replayCameraIndex].enabled = true;
            if (QualitySet.RealtimeShadows)
            {
                Shadow.GetComponent<ShadowFollow>().SetLowShadow(replayCameras[replayCameraIndex].UseLowShadows);
            }
        }
        else
        {
            if (QualitySet.RealtimeShadows)
            {
                Shadow.GetComponent<ShadowFollow>().SetLowShadow(false);
            }
            
            MainCamera.transform.parent = CameraGroup.transform;
            MainCamera.transform.localPosition = Vector3.zero;
            MainCamera.transform.localEulerAngles = Vector3.zero;
            MainCamera.camera.fieldOfView = 60;
            replayCameraIndex = -1;
            MainCamera.camera.nearClipPlane = .5f;
            MainCamera.camera.cullingMask = (int) Manager.instance.MainCameraFullMask;
            AircraftCamera.SetActive(false);
            MenuViewReplay menuViewReplay = MenuMaster.instance.ActiveMenuView as MenuViewReplay;

            if (menuViewReplay != null)
                menuViewReplay.CameraTitle.text = "FOLLOW";
        }
        InputManager.ActiveInputManager.ResetView(true);
    }

    public override void NextReplayCamera()
    {
        // Bits 13 and 15 are set, so the line-of-sight raycast only hits colliders on those two
        // layers.
        int layerMask = (1 << 13) | (1<<15);

        if (replayFrames.Count == 0) return;

        bool hasFoundActiveCamera = false;

        // The search starts at the camera after the current one, or at 0 from the follow view.
        // Example: with five cameras and camera 2 active, only cameras 3 and 4 are tried; if
        // neither passes, the view falls back to follow, and the next call starts again at 0.
        for (int i = replayCameraIndex + 1; i < replayCameras.Count; i++)
        {
            ReplayCamera mCamera = replayCameras[i];
            Debug.Log(mCamera.ReplayCameraName);
            // The range and sight tests use the aircraft's position in the current frame. This
            // throws if the aircraft has no entry in it.
            float distance = Vector3.Distance(mCamera.transform.position,
                                              replayFrames[replayIndex].ObjectFrames[
                                                  ActiveAircraft.gameObject].Position);
            Debug.Log(distance);
            // A camera qualifies if it is within 6000 units of the aircraft or has AlwaysInclude
            // set. It is then chosen if it is closer than 100, or if nothing on the masked layers
            // lies between it and the aircraft.
            if (mCamera != null && (distance < 6000f || mCamera.AlwaysInclude))
            {
                distance = Vector3.Distance(mCamera.transform.position,
                                            replayFrames[replayIndex].ObjectFrames[ActiveAircraft.gameObject].Position);

                Ray ray = new Ray(mCamera.transform.position, replayFrames[replayIndex].ObjectFrames[ActiveAircraft.gameObject].Position - mCamera.transform.position);

                RaycastHit hit;

                if (distance < 100 || !Physics.Raycast(ray, out hit, distance, layerMask))
                {
                    SetReplayCamera(i);
                    hasFoundActiveCamera = true;
                    break;
                }
                
            }
        }

        if (hasFoundActiveCamera == false)
        {
            SetReplayCamera(-1);
        }
    }
}
