/*
 * Runs an end-to-end check in which the in-process game opens a network server and a separate host
 * process, started with dotnet, acts as its remote control. The constructor picks a free port and
 * OpenServer makes the game listen on it. StartRemote then launches the host with that port and
 * its own prefs folder, collecting its output into remoteScreen. Remote types command lines into
 * the host, and RemoteShows and RemoteSpeed read the host's current screen. Until and Wait advance
 * the game and the host together through Step, and Dispose kills the host and deletes its folder.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using UnityEngine;
using Xunit;

public class RemoteTests : GameTest, IDisposable
{
    // This machine's address (the network setting) and a port nobody uses.
    readonly string address = Network.player.ipAddress;
    /// <summary>
    /// Set in the constructor from an OS-assigned port, and handed both to the game's
    /// NetworkManager and to the host's environment.
    /// </summary>
    readonly int port;
    /// <summary>
    /// A fresh temporary folder for each instance, so the host's stored settings start empty and
    /// never carry over between runs. Dispose deletes it.
    /// </summary>
    readonly string remotePrefs = Path.Combine(Path.GetTempPath(), "game-remote-" + Guid.NewGuid().ToString("N"));
    /// <summary>
    /// Null until StartRemote runs. Step and Dispose check it before touching the host.
    /// </summary>
    Process remote;
    /// <summary>
    /// Holds the host's output since the last line starting with "== ", that is, its current
    /// screen. It is written on the output-reading thread and read on the test thread, so every
    /// access locks it.
    /// </summary>
    readonly StringBuilder remoteScreen = new StringBuilder();

    public RemoteTests()
    {
        // Port 0 lets the OS choose a free port. The listener is stopped right away so the game's
        // server can bind that port.
        var probe = new TcpListener(IPAddress.Parse(address), 0);
        probe.Start();
        port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
    }

    [Fact]
    public void RemoteFindsTheServerFliesItsAircraftAndPausesItsReplay()
    {
        OpenServer();
        StartRemote();
        // Switches the host's remote mode on by opening Settings, setting the remote slider to 1
        // and opening the Remote page.
        Remote("Home.Settings", "slide Settings.SldRemote 1", "Settings.Remote");
        Until(() => Master.RemoteControlled && RemoteShows("== menu / Home"));
        // The server view joins both help strings, each formatted with this machine's address,
        // with a blank line between them.
        Assert.Equal(string.Format(Localization.Get("serverhelp"), address) + "\n\n" + string.Format(Localization.Get("networkhelp2"), address),
            View<MenuViewServer>("Server").LblText.text);

        Remote("Home.FreeFlight", "FreeFlight.StreetTakeoff");
        Until(() => RemoteShows("/ StartRemote"));
        Assert.Equal("Start", ActiveView);
        Remote("StartRemote.StartLevel");
        Until(() => ActiveView == "InGame");

        // Holds W and UpArrow on the remote. The wait below checks that they reach the game's
        // aircraft as Potenza above 0.5 and AsseV below -0.5, and that the host reports a positive
        // speed.
        Remote("key W down", "key UpArrow down");
        Aircraft aircraft = Level.ActiveLevel.ActiveAircraft;
        Until(() => aircraft.Potenza > 0.5f && aircraft.AsseV < -0.5f && RemoteSpeed() > 0);
        // A flight long enough that its replay still plays while the views reach the remote.
        Wait(5);

        // From here on, each step waits for both the game's view and the host's matching screen
        // before the next command is sent.
        Remote("InGame.Pause");
        Until(() => RemoteShows("/ PauseRemote"));
        Assert.True(Master.Paused);
        Remote("PauseRemote.Exit");
        Until(() => ActiveView == "End" && RemoteShows("/ EndRemote"));
        Remote("EndRemote.Replay");
        Until(() => ActiveView == "Replay" && RemoteShows("/ ReplayRemote"));
        // Replay starts at normal speed, and PlayPause then sets timeScale to 0.
        Assert.Equal(1f, Time.timeScale);
        Remote("ReplayRemote.PlayPause");
        Until(() => Time.timeScale == 0f);
        Assert.True(Master.Replay);

        Remote("ReplayRemote.Back");
        Until(() => RemoteShows("/ EndRemote"));
        Remote("EndRemote.Home");
        // Home reloads the menu scene. The wait also requires an active menu view, because
        // ActiveView is read just after.
        Until(() => Application.loadedLevelName == "menu" && MenuMaster.instance.ActiveMenuView != null && RemoteShows("== menu / Home"));
        Assert.Equal("Server", ActiveView);
        Assert.True(Master.RemoteControlled);
    }

    void OpenServer()
    {
        Load("menu");
        // Set before the settings turn the server on, so the server listens on the probed port.
        NetworkManager.ActiveNetworkManager.Port = port;
        Press("Home", "Settings");
        View<MenuViewSettings>("Settings").SldServer.value = 1;
        Press("Settings", "Server");
        Assert.True(Network.isServer);
    }

    /// <summary>
    /// The remote: the built host on the same port, its own prefs, driven line by line.
    /// </summary>
    void StartRemote()
    {
        // Uses Host.dll beside the test output if it is there. Otherwise it takes the first match
        // under the examples Host build folder, and indexing [0] throws if nothing is built.
        string host = Path.Combine(AppContext.BaseDirectory, "Host.dll");
        if (!File.Exists(host))
        {
            host = Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "../../../../../examples/Host/bin"), "Host.dll", SearchOption.AllDirectories)[0];
        }
        // The path is quoted so that spaces survive. Stdin and stdout are redirected so Remote can
        // type commands and the handler can read the screen.
        var start = new ProcessStartInfo("dotnet", "\"" + host + "\"") { RedirectStandardInput = true, RedirectStandardOutput = true };
        // The host gets the port through GAME_SERVER_PORT and keeps its data under remotePrefs
        // through XDG_DATA_HOME.
        start.Environment["GAME_SERVER_PORT"] = port.ToString();
        start.Environment["XDG_DATA_HOME"] = remotePrefs;
        remote = Process.Start(start);
        remote.OutputDataReceived += (sender, e) =>
        {
            lock (remoteScreen)
            {
                // A line beginning "== " starts a new screen, so older text is dropped. For
                // example, "== menu / Home" clears the buffer and becomes its first line. A null
                // line, which arrives at end of stream, is appended as an empty line.
                if (e.Data != null && e.Data.StartsWith("== "))
                {
                    remoteScreen.Clear();
                }
                remoteScreen.AppendLine(e.Data);
            }
        };
        // Starts asynchronous reading, and only after the handler above is attached.
        remote.BeginOutputReadLine();
    }

    void Remote(params string[] lines)
    {
        foreach (string line in lines)
        {
            remote.StandardInput.WriteLine(line);
        }
    }

    bool RemoteShows(string text)
    {
        lock (remoteScreen)
        {
            return remoteScreen.ToString().Contains(text);
        }
    }

    int RemoteSpeed()
    {
        lock (remoteScreen)
        {
            // Takes the first number after "Gui(Clone)/Speed: " on the current screen.
            // "Gui(Clone)/Speed: 42" gives 42, and a screen without that line gives 0.
            Match speed = Regex.Match(remoteScreen.ToString(), @"Gui\(Clone\)/Speed: (\d+)");
            return speed.Success ? int.Parse(speed.Groups[1].Value) : 0;
        }
    }

    /// <summary>
    /// Runs both sides in small steps of game time, with real time for the messages between them,
    /// until done; fails after 30 s.
    /// </summary>
    void Until(Func<bool> done)
    {
        var clock = Stopwatch.StartNew();
        // The condition is tested before any step, so a condition that already holds returns at
        // once. The 30 s limit is measured in real time, not game time.
        while (!done())
        {
            Assert.True(clock.Elapsed.TotalSeconds < 30, "timed out");
            Step();
        }
    }

    void Wait(float seconds)
    {
        // Adds 0.1 s steps until their sum reaches seconds, with no condition to stop early.
        for (float t = 0; t < seconds; t += 0.1f)
        {
            Step();
        }
    }

    void Step()
    {
        if (remote != null)
        {
            // Tells the host to advance 0.1 s, matching the game's Run(0.1f) below, so both clocks
            // move together.
            Remote("0.1");
        }
        Run(0.1f);
        // 20 ms of real time lets network messages and the host's output arrive between steps.
        Thread.Sleep(20);
    }

    void IDisposable.Dispose()
    {
        if (remote != null)
        {
            // Kill(true) ends the host's whole process tree. WaitForExit makes sure it has exited
            // before its prefs folder is deleted.
            remote.Kill(true);
            remote.WaitForExit();
            remote.Dispose();
        }
        if (Directory.Exists(remotePrefs))
        {
            Directory.Delete(remotePrefs, true);
        }
        Network.Disconnect();
        Dispose();
    }
}
