// The host's part that scene files play in the engine: builds the game's scenes in code.
using System;
using UnityEngine;

public static class Scenes
{
    /// <summary>
    /// The GameObject constructor registers the object with Host and gives it a Transform. The
    /// added components get Start only on the next Host.Frame, so fields set after Make are already
    /// in place then.
    /// </summary>
    public static GameObject Make(string name, params Type[] components)
    {
        var gameObject = new GameObject(name);
        foreach (Type type in components)
            gameObject.AddComponent(type);
        return gameObject;
    }

    public static LevelSelect LevelSelect()
    {
        var select = Make("Main Camera", typeof(AudioSource), typeof(LevelSelect)).GetComponent<LevelSelect>();
        // Only the style names are set. PrintButtons tells the arrows apart by the name "arrow".
        select.greenStyle = new GUIStyle { name = "green" };
        select.greenOneStyle = new GUIStyle { name = "green, one star" };
        select.greenTwoStyle = new GUIStyle { name = "green, two stars" };
        select.greenThreeStyle = new GUIStyle { name = "green, three stars" };
        select.navBtnStyle = new GUIStyle { name = "arrow" };
        select.redStyle = new GUIStyle { name = "red" };
        select.buttonSound = new AudioClip { name = "Click" };
        return select;
    }

    // A level with its ball, camera, maze, goal, manager, one star, HUD and instructions.
    public static void Level(int number)
    {
        Make("Ball", typeof(Rigidbody), typeof(Collider), typeof(AudioSource), typeof(Ball)).transform.position = new Vector3(0, 0.5f, -4);
        Make("Main Camera", typeof(CameraAnimation), typeof(TiltCam)).transform.position = new Vector3(0, 15, 0);
        Make("Maze", typeof(Collider), typeof(TiltMaze), typeof(BounceSound));
        Make("Level Manager", typeof(Collider), typeof(AudioSource), typeof(LevelManager)).transform.position = new Vector3(0, 0.5f, 4);
        // Set before any frame runs, so the manager's Start already sees the level number.
        GameObject.Find("Level Manager").GetComponent<LevelManager>().currentLevel = number;
        Make("Star", typeof(Collider), typeof(AudioSource), typeof(Renderer), typeof(Star)).transform.position = new Vector3(2, 0.5f, 0);
        Make("Stars", typeof(GUIText), typeof(StarsValue));
        GameObject instructions = Make("Instructions", typeof(GUIText), typeof(InstructionsForLevel1));
        instructions.GetComponent<InstructionsForLevel1>().messages = new[] { "Tilt your device\nto roll the ball", "Collect the stars", "Reach the goal" };
        // While inactive, the ending screen is skipped by Find, FindObjectOfType and frames. It is
        // reached only through GameManager.endingScreen, where SetActive(true) sends OnEnable.
        GameObject endingScreen = Make("Ending Screen");
        endingScreen.SetActive(false);
        // Added to an inactive object, the EndingScreen gets no Start until the screen is shown.
        endingScreen.AddComponent<EndingScreen>().instructions = instructions;
        Make("Game Manager", typeof(GameManager)).GetComponent<GameManager>().endingScreen = endingScreen;
    }
}
