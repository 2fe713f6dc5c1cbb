// The base of every test: a fresh engine stand-in and prefs store, and the host's scenes.
using System;
using System.IO;
using System.Runtime.CompilerServices;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest : IDisposable
{
    protected const float Dt = 1f / 30f;

    // The tests keep their prefs in a data folder of their own, not the user's.
    [ModuleInitializer]
    internal static void UseOwnDataFolder()
    {
        Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N")));
    }

    protected GameTest()
    {
        EngineLoop.Reset();
        PlayerPrefs.DeleteAll();
        EngineLoop.SceneBuilder = Scenes.Build;
        new Master();
        Master.SelectedLevelName = string.Empty;
        Master.SelectedSceneName = string.Empty;
        Master.ActiveMenu = string.Empty;
        Master.Replay = false;
        Master.Paused = false;
        Master.RemoteControlled = false;
        Master.LoadingTexture = null;
        Master.CurrentLanguage = "english";
    }

    /// <summary>
    /// Loads a scene as the game does and runs it until its views are up.
    /// </summary>
    protected void Load(string scene, string levelName = null)
    {
        if (levelName != null)
        {
            Master.SelectedLevelName = levelName;
        }
        Application.LoadLevel(scene);
        EngineLoop.Run(0.2f, Dt);
    }

    protected static void Run(float seconds)
    {
        EngineLoop.Run(seconds, Dt);
    }

    protected static void Hold(KeyCode key, float seconds)
    {
        Input.SetKey(key, true);
        Run(seconds);
        Input.SetKey(key, false);
    }

    /// <summary>
    /// Presses a view's handler as its button does, then lets the view switch.
    /// </summary>
    protected static void Press(string view, string handler)
    {
        Program.Press(view, handler);
        Run(0.2f);
    }

    protected static T View<T>(string name) where T : MenuView
    {
        return (T)MenuMaster.instance.GetView(name);
    }

    protected static string ActiveView
    {
        get { return MenuMaster.instance.ActiveMenuView.name; }
    }

    public void Dispose()
    {
        Assert.Empty(EngineLoop.Errors);
        EngineLoop.Reset();
    }
}
