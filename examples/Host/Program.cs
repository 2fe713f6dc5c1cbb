// The start: does Unity's part. It builds the scene the game asks for, runs the frame loop and
// prints the labels on screen. Each line on standard input is the player's:
//   Home.Campaign     presses a view's handler (the view's object name, then its method)
//   key G down|up     holds or releases a key
//   tilt X Y Z        tilts the device
//   slide Settings.SldRemote 1   moves a view's slider
//   type Settings.InpPilot Iceman   types into a view's input field (nothing after: empty)
//   press InGame.BtnView down|up    presses or releases a view's button
//   tap More.grid1 0  touches a view's list entry (its grid, the entry's number)
//   2.5               runs that many seconds
using System;
using System.Globalization;
using UnityEngine;

public static class Program
{
    public const float FrameTime = 1f / 30f;

    public static void Main(string[] args)
    {
        EngineLoop.SceneBuilder = Scenes.Build;
        Application.LoadLevel(Scenes.First);
        EngineLoop.Run(Scenes.IntroSeconds, FrameTime);
        Show();
        string line;
        while ((line = Console.ReadLine()) != null && !Application.QuitRequested)
        {
            Console.WriteLine("> " + line);
            Do(line.Trim());
            Show();
        }
    }

    public static void Do(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        float seconds;
        if (words.Length == 0)
        {
            return;
        }
        if (float.TryParse(words[0], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
        {
            EngineLoop.Run(seconds, FrameTime);
        }
        else if (words[0] == "key" && words.Length == 3)
        {
            Input.SetKey((KeyCode)Enum.Parse(typeof(KeyCode), words[1], true), words[2] == "down");
            EngineLoop.Frame(FrameTime);
        }
        else if (words[0] == "tilt" && words.Length == 4)
        {
            Input.acceleration = new Vector3(Parse(words[1]), Parse(words[2]), Parse(words[3]));
        }
        else if (words[0] == "slide" && words.Length == 3)
        {
            // A slide-to-confirm: View.SliderField moved to the value.
            ((UISlider)Field(words[1])).value = Parse(words[2]);
        }
        else if (words[0] == "type" && words.Length >= 2)
        {
            ((UIInput)Field(words[1])).value = string.Join(" ", words, 2, words.Length - 2);
        }
        else if (words[0] == "press" && words.Length == 3)
        {
            // NGUI's camera sends OnPress to the pressed object.
            ((Component)Field(words[1])).gameObject.SendMessage("OnPress", words[2] == "down", SendMessageOptions.DontRequireReceiver);
            EngineLoop.Frame(FrameTime);
        }
        else if (words[0] == "tap" && words.Length == 3)
        {
            // A touch on a list's entry (View.GridField, entry number): NGUI's camera sends it OnClick.
            ((GameObject)Field(words[1])).transform.GetChild(int.Parse(words[2])).gameObject.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
            EngineLoop.Run(0.5f, FrameTime);
        }
        else if (words[0].Contains("."))
        {
            Press(words[0].Substring(0, words[0].IndexOf('.')), words[0].Substring(words[0].IndexOf('.') + 1));
            EngineLoop.Run(0.5f, FrameTime);
        }
        else
        {
            Console.WriteLine("? " + line);
        }
    }

    /// <summary>
    /// Presses a view's handler, as its button's click would.
    /// </summary>
    public static void Press(string view, string handler)
    {
        MenuView target = MenuMaster.instance.GetView(view);
        if (target == null || !target.gameObject.activeInHierarchy)
        {
            Console.WriteLine("? no open view " + view);
            return;
        }
        target.SendMessage(handler, SendMessageOptions.RequireReceiver);
    }

    /// <summary>
    /// A view's control: View.Field.
    /// </summary>
    static object Field(string name)
    {
        string[] names = name.Split('.');
        MenuView target = MenuMaster.instance.GetView(names[0]);
        return target.GetType().GetField(names[1]).GetValue(target);
    }

    static float Parse(string s)
    {
        return float.Parse(s, CultureInfo.InvariantCulture);
    }

    static void Show()
    {
        var view = MenuMaster.instance != null ? MenuMaster.instance.ActiveMenuView : null;
        Console.WriteLine("== " + Application.loadedLevelName + (view != null ? " / " + view.name : ""));
        Console.WriteLine(SceneBuilder.Screen());
        foreach (string url in Application.OpenedUrls)
        {
            Console.WriteLine("opens " + url);
        }
        Application.OpenedUrls.Clear();
        foreach (Exception e in EngineLoop.Errors)
        {
            Console.WriteLine("! " + e.GetType().Name + ": " + e.Message);
        }
        EngineLoop.Errors.Clear();
    }
}
