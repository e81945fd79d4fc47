// Plays the Unity player's part, through the stand-in in stubs/: args STYLE APP_ID FLURRY_ID, then taps.
using System;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Each is set when its scene's builder runs and keeps its objects after a later load drops
    /// them; a tap for a scene that has never loaded finds null and throws.
    /// </summary>
    public static LoadMenu load;
    public static Menu menu;
    public static LoadGame game;

    // Scenes 0, 1 and 2, wired as their editor files would.
    public static Action[] Scenes(string style, string appId, string flurryId) => new Action[]
    {
        () =>
        {
            Add<WhiteSDK>().ApplicationID = appId;
            Add<FlurryManager>().flurryID = flurryId;
            load = Add<Image>().gameObject.AddComponent<LoadMenu>();
            // The style must name a LoadType member exactly, or Enum.Parse throws before the
            // loading screen is built.
            load.loadType = Enum.Parse<LoadType>(style);
            load.imageFill = Add<Image>();
            // Starts empty, since the UI stub's Image defaults to a full fill of 1.
            load.imageFill.fillAmount = 0;
            load.text = Add<Text>();
        },
        () =>
        {
            menu = Add<Menu>();
            menu.optionPanel = new GameObject();
            menu.optionPanel.SetActive(false);
            menu.muteMusic = Add<Toggle>();
            menu.volume = Add<Slider>();
        },
        () =>
        {
            game = Add<LoadGame>();
            game.image = Add<Image>();
            game.image.fillAmount = 0;
            game.wifi = Add<Image>();
            game.panel = new GameObject();
            game.panel.SetActive(false);
        },
    };

    static T Add<T>() where T : Component, new() => new GameObject().AddComponent<T>();

    // Runs frames of 0.02 s for that long, and one at the least.
    public static void Wait(float seconds)
    {
        // Runs a frame at each t from 0 up to seconds: Wait(0) runs one frame, and Wait(0.05) runs
        // frames at 0, 0.02 and 0.04. Float rounding can add a frame.
        for (float t = 0; t <= seconds; t += 0.02f) Player.Frame(0.02f);
    }

    public static void Main(string[] args)
    {
        // Application.Quit only raises this event, so the menu's exit ends the process.
        Application.quitting += () => Environment.Exit(0);
        Player.Launch(Scenes(args[0], args[1], args[2]));
        // Reads taps until input ends; an unknown first word does nothing but still gets the frame
        // below.
        for (string line; (line = Console.ReadLine()) != null;)
        {
            string[] tap = line.Split(' ');
            switch (tap[0])
            {
                // A missing number throws IndexOutOfRangeException, and float.Parse reads it in
                // the current culture.
                case "wait": Wait(float.Parse(tap[1])); break;
                case "play": menu.Play(); break;
                case "option": menu.Option(); break;
                case "exit": menu.Exit(); break;
                case "mute": menu.muteMusic.isOn = !menu.muteMusic.isOn; break;
                case "volume": menu.volume.value = float.Parse(tap[1]); break;
                case "ok": game.Ok(); break;
            }
            // One frame after every tap lets Update and any due coroutine react before the state
            // is printed.
            Wait(0);
            // The current scene picks the line: 0 for loading, 1 for the menu, and any other
            // number for the game.
            Console.WriteLine(Player.scene switch
            {
                0 => $"loading: fill {load.imageFill.fillAmount:0.00} alpha {load.text.color.a:0.00}",
                1 => $"menu: volume {menu.volume.value:0.00} muted {menu.muteMusic.isOn} options {menu.optionPanel.activeInHierarchy}",
                _ => $"game: fill {game.image.fillAmount:0.00} popup {game.panel.activeInHierarchy} wifi {game.wifi.gameObject.activeInHierarchy}",
            });
        }
    }
}
