/*
 * Checks music, radio and sound effects, partly through the Settings view and partly by calling
 * the audio components directly. The music cases set sliders, save or leave Settings, then run
 * time and read the MenuMusic source's clip, loop flag and volume. The others drive RandomMusic,
 * the level's AudioRadio, the SonicBoom source and CockpitMove, passing time with Run or single
 * EngineLoop frames.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class SoundTests : GameTest
{
    [Theory]
    [InlineData(1f, 0.5f, 0.5f)]
    [InlineData(0f, 0.5f, 0f)]
    public void LevelStartPlaysItsClipAtTheMusicSettings(float musicOn, float volume, float expected)
    {
        Load("menu");
        Press("Home", "Settings");
        View<MenuViewSettings>("Settings").SldMusic.value = musicOn;
        View<MenuViewSettings>("Settings").SldMusicVolume.value = volume;
        Press("Settings", "SaveAudioSettings");

        Load("level1", "level1Mission01");
        // The menu's MenuMusic object is still used in the level scene. After 1.5 s it plays
        // music2 looped at the saved volume, compared to three decimals.
        AudioSource music = MenuMusic.instance.audio;
        Run(1.5f);

        Assert.Equal("music2", music.clip.name);
        Assert.True(music.isPlaying && music.loop);
        Assert.Equal(expected, music.volume, 3);
    }

    [Fact]
    public void MasterSwitchMutesTheListenerAndTheStoredSettingKeepsItMuted()
    {
        Load("menu");
        Press("Home", "Settings");
        View<MenuViewSettings>("Settings").SldMaster.value = 0f;
        Press("Settings", "Home");
        // Setting the master slider to 0 mutes the listener once Settings is left.
        Assert.Equal(0f, AudioListener.volume);

        // Raising the volume by hand and then building a new Master shows the stored setting is
        // applied again on construction. SoundOn set to true restores full volume.
        AudioListener.volume = 1f;
        new Master();
        Assert.Equal(0f, AudioListener.volume);
        Master.SoundOn = true;
        Assert.Equal(1f, AudioListener.volume);
    }

    [Fact]
    public void MenuPlaysItsPlaylistAndAClipFadesTheLastOneOut()
    {
        Load("menu");
        MenuMusic menuMusic = MenuMusic.instance;
        AudioSource music = menuMusic.audio;

        Assert.Equal("music0", music.clip.name);
        Assert.False(music.loop);
        // One 0.5 s frame leaves the volume as it was. Only after Run adds another 0.5 s has it
        // reached 1.
        float fading = music.volume;
        EngineLoop.Frame(0.5f);
        Assert.Equal(fading, music.volume);
        Run(0.5f);
        Assert.Equal(1f, music.volume);
        // After another 60.5 s the playlist has moved from music0 to music1, which loops, and
        // MenuMusic has disabled itself.
        Run(60.5f);
        Assert.Equal("music1", music.clip.name);
        Assert.True(music.loop);
        Assert.Equal(1f, music.volume);
        Assert.False(menuMusic.enabled);

        // PlayClip(2) first fades music1 out. A quarter second in, music1 still plays at a volume
        // between 0.3 and 0.7.
        menuMusic.PlayClip(2);
        Run(0.25f);
        Assert.Equal("music1", music.clip.name);
        Assert.InRange(music.volume, 0.3f, 0.7f);

        // Stop fades to 0 within 0.6 s but leaves the source playing and the component disabled.
        menuMusic.Stop();
        Run(0.6f);
        Assert.Equal(0f, music.volume);
        Assert.True(music.isPlaying);
        Assert.False(menuMusic.enabled);

        // RandomPlayClip(3) switches to music3 within one frame, already at a position past 0.
        menuMusic.RandomPlayClip(3);
        EngineLoop.Frame(Dt);
        Assert.Equal("music3", music.clip.name);
        Assert.True(music.time > 0f);
    }

    [Fact]
    public void RandomMusicPlaysEachOfItsClips()
    {
        var player = new GameObject("Music");
        player.AddComponent<AudioSource>();
        var random = player.AddComponent<RandomMusic>();
        random.ClipResources = new[] { "Audio/ambient1", "Audio/ambient2" };

        // Calls Play 30 times and keeps the sorted distinct clip names. Both clips must have been
        // picked at least once.
        string[] played = Enumerable.Range(0, 30).Select(i => { random.Play(); return player.audio.clip.name; }).Distinct().OrderBy(n => n).ToArray();

        Assert.Equal(new[] { "ambient1", "ambient2" }, played);
        Assert.True(player.audio.isPlaying);
    }

    [Theory]
    [InlineData(true, 0.7f)]
    [InlineData(false, 0f)]
    public void MissionStartSpeaksItsStepOverTheBackgroundRadio(bool radioOn, float voiceVolume)
    {
        // Set before Load so the level reads it. With the radio on, the background radio is
        // already running once the level loads.
        Master.AudioRadioEnabled = radioOn;
        Load("level1", "level1Mission01");
        AudioRadio radio = Level.ActiveLevel.Radio;
        Assert.Equal(radioOn, radio.BackgroundRadio.time > 0f);

        // Starting the level speaks takeoffcarrier at 0.7, or at 0 with the radio off, and stops
        // the background radio.
        Press("Start", "StartLevel");
        Assert.Equal("takeoffcarrier", radio.audio.clip.name);
        Assert.True(radio.audio.isPlaying);
        Assert.Equal(voiceVolume, radio.audio.volume);
        Assert.False(radio.BackgroundRadio.isPlaying);

        // Runs frames until the radio disables itself after the message. The background radio
        // comes back only if the radio is on.
        while (radio.enabled)
        {
            EngineLoop.Frame(Dt);
        }
        Assert.Equal(radioOn, radio.BackgroundRadio.isPlaying);
    }

    [Fact]
    public void OneMessageWaitsWhileOkMessagesAreDropped()
    {
        Load("level1", "level1Mission01");
        Press("Start", "StartLevel");
        AudioRadio radio = Level.ActiveLevel.Radio;

        // After a second clearedland is playing and the background is silent. Nothing plays a
        // second later, so the queued ok never sounded.
        radio.AddAudioMessage("flytocarrier");
        radio.AddAudioMessage("clearedland");
        radio.AddAudioOkMessage();
        Run(1f);
        Assert.Equal("clearedland", radio.audio.clip.name);
        Assert.False(radio.BackgroundRadio.isPlaying);
        Run(1f);
        Assert.False(radio.audio.isPlaying);

        // With the radio idle, an ok message plays at once, picking one of ok1 to ok4.
        radio.AddAudioOkMessage();
        Assert.Matches("^ok[1-4]$", radio.audio.clip.name);
        Assert.True(radio.audio.isPlaying && radio.enabled);

        radio.Stop();
        Assert.False(radio.audio.isPlaying || radio.enabled);
        // In the WIN state an ok message is not played.
        Master.GameState = eGameState.WIN;
        radio.AddAudioOkMessage();
        Assert.False(radio.audio.isPlaying);
    }

    [Fact]
    public void SonicBoomSoundsOncePerCrossingAbove330()
    {
        Load("level1", "level1Mission01");
        Press("Start", "StartLevel");
        Aircraft aircraft = Level.ActiveLevel.ActiveAircraft;
        // Disabling the aircraft keeps its own updates from changing Velocita. For each speed the
        // sound is stopped, the speed set and 0.1 s run.
        aircraft.enabled = false;
        AudioSource sound = GameObject.Find("SonicBoom").audio;

        // Only upward crossings sound. 340 from the start booms, 340 after 310 booms, and 340
        // after 340 does not. 340 after a dip to 325 does not boom either, so the speed must fall
        // below 325 before another crossing counts.
        var heard = new[] { 340f, 310f, 340f, 340f, 325f, 340f, 310f, 340f }.Select(speed =>
        {
            aircraft.Velocita = speed;
            sound.Stop();
            Run(0.1f);
            return sound.isPlaying;
        });

        // Select is lazy, so the speeds are set and run only when ToArray walks them here, in
        // order.
        Assert.Equal(new[] { true, false, true, false, false, false, false, true }, heard.ToArray());
    }

    [Fact]
    public void CanopyClosesWithItsSoundAsPlayStartsAndHoldsWhilePaused()
    {
        Load("level1", "level1Mission01");
        var move = Level.ActiveLevel.ActiveAircraft.GetComponentInChildren<CockpitMove>();
        Transform canopy = move.transform;
        // The canopy starts open at 30 degrees, and after 0.8 s of play it is about halfway, at 14
        // to 16.
        Assert.Equal(30f, canopy.localEulerAngles.x, 3);

        Press("Start", "StartLevel");
        Run(0.8f);
        float halfway = canopy.localEulerAngles.x;
        Assert.InRange(halfway, 14f, 16f);

        Master.Paused = true;
        // Pausing freezes the canopy's angle and silences its sound.
        Run(1f);
        Assert.Equal(halfway, canopy.localEulerAngles.x);
        Assert.False(move.audio.isPlaying);

        Master.Paused = false;
        // Once play resumes, the sound plays again. After 0.6 s more the canopy is shut at 0 and
        // CockpitMove has disabled itself.
        Run(0.5f);
        Assert.True(move.audio.isPlaying);
        Run(0.6f);
        Assert.Equal(0f, canopy.localEulerAngles.x, 3);
        Assert.False(move.enabled);

        // Open reverses the motion, back to 30 degrees within 2.1 s, and disables the component
        // again.
        move.Open();
        Run(2.1f);
        Assert.Equal(30f, canopy.localEulerAngles.x, 3);
        Assert.False(move.enabled);
    }
}
