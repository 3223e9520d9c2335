/*
 * Unit tests drive the example harness: each builds a level with Program.Build, feeds lines
 * through Program.Frame and checks the printed state line. Frame redirects the console to a fresh
 * writer, so the returned text holds any ad or OpenURL lines followed by the state line.
 * PlayerPrefs and the stub's object list are static and shared across tests. For that reason,
 * tests that check money reset it first, and each test builds its own level.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class PauseMenuTests {
    static string Frame(PauseMenu menu, string line)
    {
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        Program.Frame(menu, line);
        return output.ToString();
    }

    [Fact]
    public void EscapeAndButtonsPauseAndResume()
    {
        PauseMenu menu = Program.Build("City");
        Assert.StartsWith("paused True, timeScale 0, canvas pause,", Frame(menu, "Escape"));
        Assert.StartsWith("paused False, timeScale 1, canvas RCC,", Frame(menu, "Escape"));
        Assert.StartsWith("paused True", Frame(menu, "PauseButton"));
        // Resume's output does not start with the state line, so the check looks just after a
        // newline.
        Assert.Contains("\npaused False", Frame(menu, "Resume"));
    }

    [Fact]
    public void TogglesStopMusicAndSound()
    {
        PauseMenu menu = Program.Build("City");
        Assert.Contains("music stopped", Frame(menu, "Music"));
        Assert.Contains("music plays", Frame(menu, "Music"));
        Assert.Contains("listener paused True", Frame(menu, "Sound"));
        Assert.Contains("listener paused False", Frame(menu, "Sound"));
    }

    [Fact]
    public void RestartPaysOnlyAFinishedDriftArenaRound()
    {
        PlayerPrefs.SetInt("Money", 0);
        PauseMenu menu = Program.Build("DriftArena");
        Frame(menu, "GameOver 12.3");
        // A finished round earning 12.3 is paid as 13, rounded up.
        Assert.Contains("Money 13, level DriftArena", Frame(menu, "Restart"));
        Assert.True(menu.loadingScreen.activeSelf);
        // A freshly built round with no GameOver adds nothing, so money stays 13.
        Assert.Contains("Money 13", Frame(Program.Build("DriftArena"), "Restart"));
        menu = Program.Build("City");
        Frame(menu, "GameOver 12.3");
        // The same finished round in City pays nothing.
        Assert.Contains("Money 13", Frame(menu, "Restart"));
    }

    [Fact]
    public void ReturnMenuPaysAndLoadsGarage()
    {
        PlayerPrefs.SetInt("Money", 0);
        PauseMenu menu = Program.Build("DriftArena");
        Frame(menu, "GameOver 4.1");
        // 4.1 rounds up to 5 before Garage is loaded.
        Assert.Contains("Money 5, level Garage", Frame(menu, "ReturnMenu"));
    }

    [Fact]
    public void ControlSetsSteeringAndSpritesAndIsSaved()
    {
        PlayerPrefs.SetString("ControlType", "Steering Wheel");
        PauseMenu menu = Program.Build("City");
        // The saved choice is read at Start, before any line is fed.
        Assert.Contains("tilt False, wheel True, sprites 0/3/4, ControlType Steering Wheel,", Program.State(menu));
        Assert.Contains("tilt False, wheel False, sprites 0/2/5", Frame(menu, "Control Buttons"));
        Assert.Contains("tilt True, wheel False, sprites 1/2/4", Frame(menu, "Control Tilt"));
        Assert.Contains("tilt True, wheel False, sprites 1/2/4, ControlType Joystick,", Frame(menu, "Control Joystick"));
    }

    [Fact]
    public void LinksOpenTheirAddresses()
    {
        PauseMenu menu = Program.Build("City");
        Assert.StartsWith("OpenURL https://play.google.com/\n", Frame(menu, "Advertisement"));
        Assert.StartsWith("OpenURL https://play.google.com/store/apps/developer?id=Example+Studio\n", Frame(menu, "RateUs"));
        Assert.StartsWith("OpenURL https://www.facebook.com/\n", Frame(menu, "Facebook"));
    }

    [Fact]
    public void DriftArenaPutsTheHandbrakeWhereTheGearWas()
    {
        // In DriftArena the gear is hidden and the handbrake takes the gear's x of 1.
        Assert.Contains("gear False, handbrake x 1", Program.State(Program.Build("DriftArena")));
        Assert.Contains("gear True, handbrake x 2", Program.State(Program.Build("City")));
    }
}
