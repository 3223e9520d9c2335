// Does the engine's part: builds the level, calls Start, then runs a frame a line.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Program {
    public static void Main(string[] args)
    {
        // With no argument the run starts in DriftArena.
        PauseMenu menu = Build(args.Length > 0 ? args[0] : "DriftArena");
        Console.WriteLine(State(menu));

        // Garage is not in this code, so the run ends there.
        string line;
        // The level is checked before each read, so a line that loads Garage ends the run at once.
        while (Application.loadedLevelName != "Garage" && (line = Console.ReadLine()) != null)
            menu = Frame(menu, line);
    }

    public static PauseMenu Build(string level)
    {
        // LoadScene empties the stub's object list, so it must come first or the objects below
        // would be lost.
        SceneManager.LoadScene(level);
        new GameObject { tag = "Player" }.AddComponent<CarDrifting>();
        AudioSource music = new GameObject { tag = "Music" }.AddComponent<AudioSource>();
        music.Play();

        PauseMenu menu = new GameObject().AddComponent<PauseMenu>();
        menu.pauseCanvas = new GameObject().AddComponent<Canvas>();
        menu.pauseCanvas.gameObject.SetActive(false);
        menu.RCCCanvas = new GameObject().AddComponent<Canvas>();
        menu.gear = new GameObject();
        // Distinct x values of 1 and 2 let State show whether the handbrake moved to the gear's
        // place.
        menu.gear.transform.position = new Vector3 { x = 1 };
        menu.handbrake = new GameObject();
        menu.handbrake.transform.position = new Vector3 { x = 2 };
        menu.loadingScreen = new GameObject();
        menu.loadingScreen.SetActive(false);
        menu.musicToggle = new Toggle();
        menu.soundToggle = new Toggle();
        menu.music = music;
        // Sprites are named by index 0 to 5, so State prints which one each button shows.
        menu.controlSprites = Enumerable.Range(0, 6).Select(i => new Sprite { name = i.ToString() }).ToArray();
        menu.tiltControl = new Button();
        menu.steeringWheelControl = new Button();
        menu.buttonControl = new Button();

        // Start runs only after every field is set.
        Call(menu, "Start");
        return menu;
    }

    public static PauseMenu Frame(PauseMenu menu, string line)
    {
        // Count 2 keeps the rest as one argument: "Control Steering Wheel" gives "Control" and
        // "Steering Wheel".
        string[] words = line.Split(' ', 2);
        // Reset on every line, so Escape is down only for this frame's Update.
        Input.keyDown = line == "Escape" ? KeyCode.Escape : KeyCode.None;

        if (words[0] == "GameOver")
        {
            CarDrifting car = GameObject.FindGameObjectWithTag("Player").GetComponent<CarDrifting>();
            car.isGameOver = true;
            car.earnedMoney = double.Parse(words[1], CultureInfo.InvariantCulture);
        }
        else if (line != "Escape")
        {
            // The toggle flips before its handler is called.
            if (line == "Music")
                menu.musicToggle.isOn = !menu.musicToggle.isOn;
            if (line == "Sound")
                menu.soundToggle.isOn = !menu.soundToggle.isOn;
            // words[1..] becomes the whole args array, so "Control Tilt" calls Control("Tilt") and
            // a one-word line passes no arguments.
            Call(menu, words[0], words[1..]);
        }

        // A handler that loads a level clears the scene and the Player with it. The level is then
        // rebuilt, except Garage.
        if (GameObject.FindGameObjectWithTag("Player") == null && Application.loadedLevelName != "Garage")
            menu = Build(Application.loadedLevelName);

        Call(menu, "Update");
        Console.WriteLine(State(menu));
        return menu;
    }

    // Calls a PauseMenu method by name, private ones too, as the engine does.
    public static void Call(PauseMenu menu, string method, params object[] args)
    {
        // An unknown name makes GetMethod return null, so Invoke throws.
        typeof(PauseMenu).GetMethod(method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).Invoke(menu, args);
    }

    public static string State(PauseMenu menu)
    {
        // Both canvases active print "pauseRCC", and a button without a sprite prints an empty
        // name.
        return $"paused {menu.pauseOn}, timeScale {Time.timeScale}, canvas {(menu.pauseCanvas.gameObject.activeSelf ? "pause" : "")}{(menu.RCCCanvas.gameObject.activeSelf ? "RCC" : "")}, "
            + $"music {(menu.music.isPlaying ? "plays" : "stopped")}, listener paused {AudioListener.pause}, "
            + $"tilt {RCC_Settings.Instance.useAccelerometerForSteering}, wheel {RCC_Settings.Instance.useSteeringWheelForSteering}, "
            + $"sprites {menu.tiltControl.image.sprite?.name}/{menu.steeringWheelControl.image.sprite?.name}/{menu.buttonControl.image.sprite?.name}, "
            + $"ControlType {PlayerPrefs.GetString("ControlType")}, Money {PlayerPrefs.GetInt("Money")}, level {Application.loadedLevelName}, "
            + $"loading {menu.loadingScreen.activeSelf}, gear {menu.gear.activeSelf}, handbrake x {menu.handbrake.transform.position.x}";
    }
}
