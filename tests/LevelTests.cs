/*
 * Plays level 1 on a simulated clock and checks its gameplay: the intro timeline, tilt control,
 * the speed cap and sound pitch, star pickup, reaching the goal, completion bookkeeping and
 * red-wall respawns. The base constructor resets Host before this constructor loads level 1, so
 * each test starts from a fresh scene. Host.Frame advances one frame and Host.Run advances by
 * seconds, so every assertion depends on the time already elapsed within its test.
 */
using UnityEngine;
using Xunit;

public class LevelTests : Scene
{
    public LevelTests() => Scenes.Level(1);

    /// <summary>
    /// Looked up again on every access, so after the next level loads it yields null.
    /// </summary>
    GameObject ball => Find("Ball");

    [Fact]
    public void IntroHoldsTheBallWhileTheCameraSweepsBackAndLevels()
    {
        GameObject camera = Find("Main Camera");
        Host.Frame();
        Near(new Vector3(0, 5, 0), camera.transform.position);
        // At 3.9 s the intro is still running, so the ball is held kinematic at its spawn (0, 0.5,
        // -4).
        Host.Run(3.9f);
        Assert.True(ball.GetComponent<Rigidbody>().isKinematic);
        Near(new Vector3(0, 0.5f, -4), ball.transform.position);
        // The total is now 5.0 s, past the release: physics drives the ball, its spawn is recorded
        // as originalPosition, and the camera has risen from height 5 to 15.
        Host.Run(1.1f);
        Assert.False(ball.GetComponent<Rigidbody>().isKinematic);
        Near(new Vector3(0, 0.5f, -4), ball.GetComponent<Ball>().originalPosition);
        Near(new Vector3(0, 15, 0), camera.transform.position);
        Near(new Vector3(90, 180, 180), camera.transform.localEulerAngles);
        // By 5.3 s the camera's local rotation has settled to zero.
        Host.Run(0.3f);
        Near(Vector3.zero, camera.transform.localEulerAngles);
    }

    [Fact]
    public void TiltingRightPullsTheBallRightAndTurnsTheCameraUntilTiltingStops()
    {
        // 5.6 s puts the test past the release and the camera levelling, so tilt is the only thing
        // moving the ball.
        Host.Run(5.6f);
        float x = ball.transform.position.x;
        // A device tilted right: x 0.5 and z -0.87 make a vector of length close to 1.
        Input.acceleration = new Vector3(0.5f, 0, -0.87f);
        Host.Run(0.5f);
        Assert.True(ball.transform.position.x > x + 0.5f);
        // The camera answers with only a fraction of a degree of turn.
        Near(new Vector3(0, 0.049f, -0.1635f), Find("Main Camera").transform.localEulerAngles);

        Find("Maze").GetComponent<TiltMaze>().StopTilting();
        Find("Main Camera").GetComponent<TiltCam>().StopTilting();
        // With both components stopped, tilting left changes nothing: gravity keeps the positive x
        // from the right tilt, and the camera stays level.
        Input.acceleration = new Vector3(-0.5f, 0, -0.87f);
        Host.Run(0.5f);
        Assert.True(Physics.gravity.x > 4);
        Near(Vector3.zero, Find("Main Camera").transform.localEulerAngles);
    }

    [Fact]
    public void SpeedIsCappedAndSetsThePitchOfTheBallAndOfEachBounce()
    {
        Host.Run(4.1f);
        // At 30 units the velocity is twice the cap, so one frame must scale it down to 15.
        ball.GetComponent<Rigidbody>().velocity = new Vector3(30, 0, 0);
        Host.Frame();
        Assert.Equal(15, ball.GetComponent<Rigidbody>().velocity.magnitude, 2);
        // At the capped speed the rolling sound plays at pitch 1.5 and the maze's bounce source at
        // 1.75.
        Assert.Equal(1.5f, ball.GetComponent<AudioSource>().pitch, 2);
        AudioSource bounce = Find("Maze").GetComponent<AudioSource>();
        Assert.Equal(1.75f, bounce.pitch, 2);
        // Every collision plays the bounce clip, so two collisions count two plays.
        Host.CollisionEnter(Find("Maze"), ball);
        Host.CollisionEnter(Find("Maze"), ball);
        Assert.Equal(2, bounce.plays);
        Assert.Equal("Bounce", bounce.lastPlayed.name);
    }

    [Fact]
    public void TheBallCollectsAStarOnceAndTheHudShowsIt()
    {
        Host.Frame();
        // The second trigger on the same star must not count again, so the HUD reads one of three.
        Host.TriggerEnter(Find("Star"), ball);
        Host.TriggerEnter(Find("Star"), ball);
        Host.Frame();
        Assert.Equal("1/3", Find("Stars").GetComponent<GUIText>().text);
        // The star shrinks to zero scale within 1.5 s, and by 4.5 s it has been removed.
        Host.Run(1.5f);
        Near(Vector3.zero, Find("Star").transform.localScale);
        Host.Run(3);
        Assert.Null(Find("Star"));
    }

    [Fact]
    public void ReachingTheGoalSavesTheProgressShowsTheEndingAndAsksForTheNextLevel()
    {
        Host.Run(4.1f);
        Host.TriggerEnter(Find("Star"), ball);
        // Colliding with the Level Manager is the goal.
        Host.CollisionEnter(Find("Level Manager"), ball);
        Host.Run(1.1f);
        // After 1.1 s the ball sits at the goal (0, 0.5, 4), shrunk to nothing.
        Near(new Vector3(0, 0.5f, 4), ball.transform.position);
        Near(Vector3.zero, ball.transform.localScale);
        Assert.Equal(1, PlayerPrefs.GetInt("Completed Level 1"));
        // The one star collected before the goal is the stored count.
        Assert.Equal(1, PlayerPrefs.GetInt("Level1Stars"));
        Assert.True(Find("Ending Screen").activeSelf);
        Assert.Null(Find("Instructions"));
        Host.Run(3);
        Assert.Equal("Level 2", Application.loadedLevelName);
        Assert.Null(Find("Ball"));
    }

    [Fact]
    public void LevelCompletedKeepsTheBestStarsAndEndsOnTheMainMenuAfterTheLast()
    {
        PlayerPrefs.SetInt("Level30Stars", 3);
        // No stars are collected here, so the stored best of 3 must survive, and 30 is the last
        // level, so the main menu loads next.
        Find("Game Manager").SendMessage("LevelCompleted", 30);
        Host.Run(3);
        Assert.Equal(3, PlayerPrefs.GetInt("Level30Stars"));
        Assert.Equal("Main Menu", Application.loadedLevelName);
    }

    [Fact]
    public void RedWallsSendTheBallBackToTheSpawnOrTheLastCheckpoint()
    {
        GameObject wall = Scenes.Make("Red Wall", typeof(Collider), typeof(RedWall));
        GameObject checkpoint = Scenes.Make("Checkpoint", typeof(Collider), typeof(AudioSource), typeof(Checkpoint));
        checkpoint.transform.position = new Vector3(3, 0.5f, 3);
        // The checkpoint lists this wall, so touching the checkpoint makes the wall respawn the
        // ball there instead of at the spawn point.
        checkpoint.GetComponent<Checkpoint>().redWalls = new[] { wall.transform };
        Host.Run(4.5f);
        Host.CollisionEnter(wall, ball);
        Host.Run(0.3f);
        Near(new Vector3(0, 0.5f, -4), ball.transform.position);
        Near(Vector3.zero, ball.GetComponent<Rigidbody>().velocity);
        Host.Run(0.25f);
        // After another 0.25 s the ball has grown back to full size and physics is on again.
        Near(new Vector3(1, 1, 1), ball.transform.localScale);
        Assert.False(ball.GetComponent<Rigidbody>().isKinematic);

        Host.CollisionEnter(checkpoint, ball);
        Host.Run(0.6f);
        // A destroyed Unity object converts to false, so this checks that the checkpoint has been
        // destroyed.
        Assert.False(checkpoint);
        Host.CollisionEnter(wall, ball);
        Host.Run(0.3f);
        Near(new Vector3(3, 0.5f, 3), ball.transform.position);
    }
}
