// The start: plays the host's part for the game's scripts and prints what they do.
using System;
using System.Linq;
using UnityEngine;

static class Program
{
    static void Main()
    {
        // Starts from an empty world with no saved prefs. Only Reset clears PlayerPrefs, so what
        // level 1 saves is still there when the level select is built again.
        Host.Reset();
        Scenes.LevelSelect();
        // The first frame calls Start on the new behaviours and later OnGUI, whose buttons are
        // what Click and PrintButtons read.
        Host.Frame();
        PrintButtons();
        // The next frame's GUI.Button takes the click. A LoadLevel made then is applied only at
        // that frame's end, which also removes every object.
        Host.Click("1");
        Host.Frame();
        Console.WriteLine("Clicked level 1, asked for: " + Application.loadedLevelName);

        Scenes.Level(1);
        GameObject ball = GameObject.Find("Ball"), instructions = GameObject.Find("Instructions");
        // About 150 frames of 0.02 s. Time.time counts every frame since Reset.
        Host.Run(3);
        Console.WriteLine("At 3 s the instructions show: \"" + instructions.GetComponent<GUIText>().text.Replace("\n", " ") + "\"");
        Input.acceleration = new Vector3(0.5f, 0, -0.87f);
        Console.WriteLine("Device tilted to the right: " + Input.acceleration);
        Host.Run(3);
        // Host.Frame adds Physics.gravity to each non-kinematic body's velocity and finds no
        // contacts, so the ball keeps falling.
        Console.WriteLine("At 6 s gravity is " + Physics.gravity + ", the ball at " + ball.transform.position + " (no floor: the engine stand-in detects no contacts), the camera turned " + GameObject.Find("Main Camera").transform.localEulerAngles);

        Host.TriggerEnter(GameObject.Find("Star"), ball);
        Host.Frame();
        Console.WriteLine("Ball touched the star, HUD: " + GameObject.Find("Stars").GetComponent<GUIText>().text);
        Host.CollisionEnter(GameObject.Find("Level Manager"), ball);
        Host.Run(1.1f);
        Console.WriteLine("Ball reached the goal: ending screen shown " + GameObject.Find("Ending Screen").activeSelf + ", instructions shown " + instructions.activeSelf);
        // GameManager.LevelCompleted waits three seconds after showing the ending screen, then
        // asks for "Level " + (1 + 1), which is "Level 2".
        Host.Run(3);
        Console.WriteLine("Level completed, asked for: " + Application.loadedLevelName);

        Scenes.Level(2);
        Host.Frame();
        // LoadLevel only records the request. The name changes when the next Frame ends, which
        // also clears Level 2's objects.
        Application.LoadLevel("Level Select");
        Host.Frame();
        Console.WriteLine("Built Level 2 as asked, then went back to: " + Application.loadedLevelName);
        Scenes.LevelSelect();
        Host.Frame();
        PrintButtons();
    }

    /// <summary>
    /// Arrows are told from level buttons only by the style name "arrow". Last needs at least one
    /// level button drawn in the last frame.
    /// </summary>
    static void PrintButtons()
    {
        var levels = Host.buttons.Where(b => b.style.name != "arrow").Select(b => b.text + " " + b.style.name);
        var arrows = Host.buttons.Where(b => b.style.name == "arrow").Select(b => b.text).Distinct();
        Console.WriteLine("Level select: " + string.Join(", ", levels.Take(4)) + " ... " + levels.Last() + "; arrows: " + string.Join(" ", arrows));
    }
}
