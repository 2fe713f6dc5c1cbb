/*
 * Checks replay recording and playback in Level_Replay by flying a level through the game's own
 * views, then comparing the scene with recorded frames. Fly loads a level, starts it and runs it
 * for some seconds. Frames reads the private replayFrames list by reflection, and AssertPlayedBack
 * compares each replay object's position with one frame. The cases cover playback rate, pause,
 * seeking with the five play buttons, camera switching, the frame limit, event recording and
 * objects absent from a frame.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class ReplayTests : GameTest
{
    [Fact]
    public void FlownLevelPlaysBackInTheReplayView()
    {
        Level_Replay level = Fly(3);
        List<ReplayFrame> frames = Frames(level);
        // Three seconds of flight record between 70 and 80 frames, roughly 25 a second.
        Assert.InRange(frames.Count, 70, 80);
        // GameOver followed by 0.2 s lets the End view open before Replay is pressed.
        level.GameOver();
        Run(0.2f);
        Press("End", "Replay");

        var view = View<MenuViewReplay>("Replay");
        Assert.Equal("Replay", ActiveView);
        Assert.Equal("TOWER", view.CameraTitle.text);
        // Playback opens on the TOWER camera, with the main camera parented to the
        // ReplayCameraTOWER object.
        Assert.Equal(GameObject.Find("ReplayCameraTOWER").transform, level.MainCamera.transform.parent);
        float thumb = view.ThumbReplay.localPosition.x;
        Run(1);
        // One second of playback advances 25 to 35 frames, about the recording rate, and moves the
        // progress thumb to the right.
        Assert.InRange(level.replayIndex, 25, 35);
        Assert.True(view.ThumbReplay.localPosition.x > thumb);
        // After running, the frame last applied sits at replayIndex - 1. After a seek with the
        // buttons below, it sits at replayIndex itself.
        AssertPlayedBack(level, frames[level.replayIndex - 1]);

        Program.Press("Replay", "PlayPause");
        int paused = level.replayIndex;
        Vector3 position = level.ActiveAircraft.transform.position;
        // While paused, a second of running leaves both the index and the aircraft's position
        // unchanged.
        Run(1);
        Assert.Equal(paused, level.replayIndex);
        Assert.Equal(position, level.ActiveAircraft.transform.position);
        Press("Replay", "PlayPause");
        Assert.True(level.replayIndex > paused);

        for (int i = 1; i <= 5; i++)
        {
            Program.Press("Replay", "replay_play" + i + "Click");
            // Button i seeks to (i - 1) fifths of the recording, using integer division. With 75
            // frames, button 1 gives 0, button 3 gives 75 * 2 / 5 = 30 and button 5 gives 60.
            Assert.Equal(frames.Count * (i - 1) / 5, level.replayIndex);
            AssertPlayedBack(level, frames[level.replayIndex]);
        }
        // From the last fifth, one second runs past the end and leaves playback stopped at frame 0
        // with timeScale 0.
        Run(1);
        Assert.Equal(0, level.replayIndex);
        Assert.Equal(0f, Time.timeScale);

        // View toggles between TOWER and FOLLOW, and FOLLOW parents the main camera to the level's
        // CameraGroup.
        Press("Replay", "View");
        Assert.Equal("FOLLOW", view.CameraTitle.text);
        Assert.Equal(level.CameraGroup.transform, level.MainCamera.transform.parent);
        Press("Replay", "View");
        Assert.Equal("TOWER", view.CameraTitle.text);

        Press("Replay", "Back");
        Assert.Equal("End", ActiveView);
        Assert.False(Master.Replay);
    }

    [Fact]
    public void AReplayFromTheEndViewLeavesTheWheelsToTheirFrames()
    {
        Level_Replay level = Fly(2, "FreeFlight");
        // Puts the aircraft in the air at height 500 before game over. Seeking to the last fifth
        // must keep the state GAMEOVER and leave every object at the frame last applied.
        StepTests.Place(new Vector3(0, 500, 0), 100);
        Run(1);
        level.GameOver();
        Run(0.2f);
        Press("End", "Replay");
        Program.Press("Replay", "replay_play5Click");
        Run(0.2f);

        Assert.Equal(eGameState.GAMEOVER, Master.GameState);
        AssertPlayedBack(level, Frames(level)[level.replayIndex - 1]);
    }

    [Fact]
    public void AWingmanThatFailedInFlightSmokesInTheReplayFromItsFailureOn()
    {
        Level_Replay level = Fly(1, "FreeFlight");
        Aircraft2 wingman = GameObject.Find("F182").GetComponent<Aircraft2>();
        // The failure is sent to F182 one second before game over. Playback starts with it INVOLO
        // and no smoke, and 1.2 s later reaches the failure and shows ESPLOSO with smoke.
        wingman.SendMessage("Failure");
        Run(1);
        level.GameOver();
        Run(0.2f);
        Press("End", "Replay");

        Assert.Equal(eAereoState.INVOLO, wingman.Stato);
        Assert.False(wingman.Smoke.particleSystem.isPlaying);
        Run(1.2f);
        Assert.Equal(eAereoState.ESPLOSO, wingman.Stato);
        Assert.True(wingman.Smoke.particleSystem.isPlaying);
    }

    [Fact]
    public void RecordingKeepsTheLatest2700Frames()
    {
        Level_Replay level = Fly(1, "level1Mission01");
        ReplayFrame first = Frames(level)[0];
        // After this longer run the buffer holds exactly 2700 frames and no longer contains the
        // first one recorded, so the oldest frames are dropped.
        EngineLoop.Run(108, 0.5f);

        Assert.Equal(eGameState.PLAYING, Master.GameState);
        Assert.Equal(2700, level.ReplayFrameCount);
        Assert.DoesNotContain(first, Frames(level));
    }

    [Fact]
    public void PendingEventsLandInExactlyOneFrame()
    {
        Level_Replay level = Fly(0.5f);
        E767 e767 = new GameObject("E767").AddComponent<E767>();
        Run(0.5f);
        // Both events are queued between frames. They must appear joined as "explosion;smoke" in
        // exactly one frame, every other frame of the object holds an empty string, and the
        // pending string is empty afterwards.
        e767.AddPendingReplayEvents("explosion");
        e767.AddPendingReplayEvents("smoke");
        Run(0.5f);

        string[] events = Frames(level).Where(f => f.ObjectFrames.ContainsKey(e767.gameObject))
            .Select(f => f.ObjectFrames[e767.gameObject].Events).ToArray();
        // More than 20 frames show the object was recorded many times, not only in the frame with
        // the events.
        Assert.True(events.Length > 20);
        Assert.Equal(new[] { "explosion;smoke" }, events.Where(e => e != string.Empty));
        Assert.Equal(string.Empty, e767.PendingReplayEvents);
    }

    [Fact]
    public void ObjectMissingFromAFrameIsLeftWhereItIs()
    {
        Level_Replay level = Fly(1);
        // The object is created after a second of flight, so the earliest frames lack it. Where
        // playback starts, it stays at its end position, and the fourth-fifth seek lands on a
        // frame that holds it and moves it there.
        E767 e767 = new GameObject("E767").AddComponent<E767>();
        Run(2);
        level.GameOver();
        Run(0.2f);
        Vector3 end = e767.transform.position;

        Press("End", "Replay");
        Assert.False(Frames(level)[level.replayIndex].ObjectFrames.ContainsKey(e767.gameObject));
        Assert.Equal(end, e767.transform.position);

        Program.Press("Replay", "replay_play4Click");
        Vector3 recorded = Frames(level)[level.replayIndex].ObjectFrames[e767.gameObject].Position;
        Assert.NotEqual(end, recorded);
        Assert.Equal(recorded, e767.transform.position);
    }

    Level_Replay Fly(float seconds, string levelName = "CarrierLanding")
    {
        Load("level1", levelName);
        Press("Start", "StartLevel");
        Run(seconds);
        return (Level_Replay)Level.ActiveLevel;
    }

    static List<ReplayFrame> Frames(Level_Replay level)
    {
        // GetField returns null if the field is absent, and GetValue then throws.
        return (List<ReplayFrame>)typeof(Level_Replay).GetField("replayFrames", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(level);
    }

    /// <summary>
    /// Every replay object records again just what the frame held.
    /// </summary>
    static void AssertPlayedBack(Level_Replay level, ReplayFrame frame)
    {
        // Both counts must match first. The lookup below throws if a replay object is missing from
        // the frame.
        Assert.Equal(frame.ObjectFrames.Count, level.ReplayObjectList.Count);
        foreach (GameObject o in level.ReplayObjectList)
        {
            Assert.Equal(frame.ObjectFrames[o].Position, o.GetComponent<ReplayObject>().RecordReplayFrame().Position);
        }
    }
}
