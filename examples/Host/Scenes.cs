// The host's stand-in for the game's scene files: the named objects each scene holds.
using System;
using System.Linq;
using UnityEngine;

public static class Scenes
{
    public const string First = "intro";
    public const float IntroSeconds = 6f;

    public static readonly string[] MenuViews =
    {
        "Home", "Campaign", "FreeFlight", "Meteo", "Settings", "Keys", "Reset", "Server", "Remote",
        "Aircraft", "More", "Moregames", "Exit"
    };

    public static readonly string[] LevelViews =
    {
        "Start", "InGame", "Pause", "Map", "Win", "End", "Replay", "StartRemote", "PauseRemote",
        "WinRemote", "EndRemote", "ReplayRemote", "LoadingRemote"
    };

    public static void Build(string name)
    {
        GameObject root = SceneBuilder.Root(name);
        if (name == First)
        {
            Intro(root.transform);
        }
        else if (name == "menu")
        {
            Menu(root.transform);
        }
        root.SetActive(true);
    }

    static void Intro(Transform root)
    {
        Music();
        MenuMaster master = SceneBuilder.Views(root, "Intro", "Intro", "UICyvavanAds");
        GameObject intro = master.GetView("Intro").gameObject;
        intro.AddComponent<UIPanel>();
        // The intro jingle plays as the scene opens.
        AudioSource jingle = intro.AddComponent<AudioSource>();
        jingle.clip = new AudioClip("intro", 3f);
        jingle.Play();
    }

    static void Menu(Transform root)
    {
        Music();
        SceneBuilder.Add<StoreManager>(root, "StoreManager");
        SceneBuilder.Add<NetworkManager>(root, "NetworkManager");
        MenuMaster master = SceneBuilder.Views(root, "Home", MenuViews);
        master.Loading = SceneBuilder.Child(root, "Loading");
        SceneBuilder.Child(master.GetView("Home").Main.transform, "Sun").AddComponent<Light>();
    }

    /// <summary>
    /// The music player that lives across scenes: a playlist of clips and its audio source.
    /// </summary>
    static void Music()
    {
        if (MenuMusic.instance != null)
        {
            return;
        }
        var music = new GameObject("MenuMusic");
        music.AddComponent<AudioSource>();
        music.AddComponent<MenuMusic>().AudioClips = Enumerable.Range(0, 4).Select(i => new AudioClip("music" + i, 60f)).ToArray();
    }
}
