/*
 * Tests the level devices: switches, guns and bullets, sliding, turning and pushed blocks, and
 * conveyors. Each test builds its objects in code, sets their public fields before the first frame
 * runs Start, and reports the ball's contacts through Host, because nothing detects them. It then
 * runs frames on the 0.02 s clock and asserts positions, angles, sound plays and removals.
 */
using System;
using UnityEngine;
using Xunit;

public class DeviceTests : Scene
{
    /// <summary>
    /// Contact needs an enabled collider on both objects, so this is all the ball has. xUnit makes
    /// a new instance for every test, so each test gets its own ball.
    /// </summary>
    readonly GameObject ball = Scenes.Make("Ball", typeof(Collider));

    /// <summary>
    /// The position is set before any frame, so the component's Start sees it.
    /// </summary>
    static GameObject Make(string name, Vector3 position, params Type[] components)
    {
        GameObject gameObject = Scenes.Make(name, components);
        gameObject.transform.position = position;
        return gameObject;
    }

    [Fact]
    public void ASwitchOpensItsGateOnceAndATriggerSwitchPlaysTwoAnimationsHalfASecondApart()
    {
        GameObject button = Scenes.Make("Button", typeof(Collider), typeof(Renderer)), sparks = Scenes.Make("Sparks");
        sparks.SetActive(false);
        Switch gateSwitch = Scenes.Make("Switch", typeof(Collider), typeof(AudioSource), typeof(Switch)).GetComponent<Switch>();
        (gateSwitch.sphere, gateSwitch.target, gateSwitch.optionalParticleEffect, gateSwitch.greenButtonMaterial) = (button.transform, Scenes.Make("Gate"), sparks, new Material());
        // Two contacts arrive before any frame. The single sound play asserted below expects the
        // switch to act only once.
        Host.CollisionEnter(gateSwitch.gameObject, ball);
        Host.CollisionEnter(gateSwitch.gameObject, ball);
        Host.Frame();
        // Destroy takes effect only at the end of a frame, so the gate is gone only after
        // Host.Frame.
        Assert.Null(Find("Gate"));
        Assert.True(sparks.activeSelf);
        Assert.Same(gateSwitch.greenButtonMaterial, button.GetComponent<Renderer>().material);
        Assert.Equal(1, gateSwitch.GetComponent<AudioSource>().plays);

        SwitchTrigger trigger = Scenes.Make("Trigger", typeof(Collider), typeof(AudioSource), typeof(SwitchTrigger)).GetComponent<SwitchTrigger>();
        (trigger.sphere, trigger.target1, trigger.target2) = (Scenes.Make("Sphere", typeof(Collider), typeof(Renderer)).transform, Scenes.Make("Door 1", typeof(Animation)), Scenes.Make("Door 2", typeof(Animation)));
        Host.CollisionEnter(trigger.gameObject, ball);
        // The half-second gap falls between these two runs: 0.48 s of frames is just short of it,
        // and 0.04 s more reaches 0.52 s.
        Host.Run(0.48f);
        Assert.Equal((true, false), (trigger.target1.GetComponent<Animation>().isPlaying, trigger.target2.GetComponent<Animation>().isPlaying));
        Host.Run(0.04f);
        Assert.True(trigger.target2.GetComponent<Animation>().isPlaying);
    }

    [Fact]
    public void MoveSwitchesSlideTheirTargetToItsStopWhileTheBallStays()
    {
        SwitchMoveLeft left = Scenes.Make("Left", typeof(Collider), typeof(SwitchMoveLeft)).GetComponent<SwitchMoveLeft>();
        left.target = Scenes.Make("Target");
        Host.CollisionEnter(left.gameObject, ball);
        Host.Run(1);
        Host.CollisionExit(left.gameObject, ball);
        Host.Run(1);
        // After one second of contact and one second after the exit, the target is expected to
        // rest at x −2. The longer contact that follows ends at the stop near −5.
        Near(new Vector3(-2, 0, 0), left.target.transform.position);
        Host.CollisionEnter(left.gameObject, ball);
        Host.Run(3);
        Assert.InRange(left.target.transform.position.x, -5.05f, -5f);

        SwitchMoveRight right = Scenes.Make("Right", typeof(Collider), typeof(SwitchMoveRight)).GetComponent<SwitchMoveRight>();
        right.target = Scenes.Make("Gate");
        // With the gate turned −90° about y, a move along its own x axis comes out along world z:
        // Transform.Turn maps (1, 0, 0) to (0, 0, 1). That is why the stop is checked on z.
        right.target.transform.localEulerAngles = new Vector3(0, -90, 0);
        (right.wheel1, right.wheel2, right.wheel3, right.wheel4) = (Scenes.Make("W1").transform, Scenes.Make("W2").transform, Scenes.Make("W3").transform, Scenes.Make("W4").transform);
        Host.CollisionEnter(right.gameObject, ball);
        Host.Run(1);
        Assert.Equal(100, right.wheel1.localEulerAngles.y, 1);
        Assert.Equal(300, right.wheel4.localEulerAngles.y, 1);
        Host.Run(3);
        Assert.InRange(right.target.transform.position.z, 5.699f, 5.75f);
    }

    [Fact]
    public void ARotateSwitchTurnsItsTargetAQuarterPerContact()
    {
        SwitchRotate rotate = Scenes.Make("Rotate", typeof(Collider), typeof(SwitchRotate)).GetComponent<SwitchRotate>();
        rotate.target = Scenes.Make("Cross");
        Host.CollisionEnter(rotate.gameObject, ball);
        Host.Run(1);
        Host.CollisionEnter(rotate.gameObject, ball);
        Host.Run(1);
        // Two contacts give two quarter turns, 90 + 90 = 180 degrees about y.
        Assert.Equal(180, rotate.target.transform.localEulerAngles.y, 2);
    }

    [Fact]
    public void GunsFireAtTheTargetOnTheirTimingAndBulletsGoOnContact()
    {
        GameObject bullet = Scenes.Make("Bullet", typeof(Collider), typeof(Bullet));
        bullet.SetActive(false);
        Gun gun = Make("Gun", new Vector3(0, 0, 0), typeof(AudioSource), typeof(Gun)).GetComponent<Gun>();
        GunLevelTwentyThree gun23 = Make("Gun 23", new Vector3(0, 0, 9), typeof(AudioSource), typeof(GunLevelTwentyThree)).GetComponent<GunLevelTwentyThree>();
        (gun.bullet, gun.target) = (bullet, Make("Target", new Vector3(5, 0, 0)).transform);
        (gun23.bullet, gun23.target) = (bullet, gun.target);
        // No shot exists after 5.98 s, and one does 0.06 s later, so the gun's first shot is
        // expected just before the 6 s mark.
        Host.Run(5.98f);
        Assert.Null(Find("Bullet(Clone)"));
        Host.Run(0.06f);
        // Instantiate names the copy with "(Clone)". Find skips the inactive original bullet, so
        // only a fired copy is found here.
        GameObject shot = Find("Bullet(Clone)");
        Host.Run(1);
        Near(new Vector3(5, 0, 0), shot.transform.position);
        Assert.Equal(1, gun.GetComponent<AudioSource>().plays);
        Host.Run(1);
        Assert.Equal(1, gun23.GetComponent<AudioSource>().plays);

        GameObject gate = Scenes.Make("Gate", typeof(Collider), typeof(DestroyGateOnBulletCollision));
        Host.CollisionEnter(gate, ball);
        Host.CollisionEnter(shot, ball);
        Host.Frame();
        // A destroyed object tests false, so this checks that the ball's contact removed the shot.
        Assert.False(shot);
        Assert.NotNull(Find("Gate"));
        // Another clone is still in the scene, so Find returns it rather than the destroyed shot.
        // Only this bullet contact is expected to remove the gate.
        Host.CollisionEnter(gate, Find("Bullet(Clone)"));
        Host.Frame();
        Assert.Null(Find("Gate"));
    }

    [Fact]
    public void BlocksSlideAndTurnToAndFro()
    {
        GameObject slider = Scenes.Make("Slider", typeof(LevelSixteenMoveTransforms)), turner = Scenes.Make("Turner", typeof(LevelNinteenMoveTransforms));
        // Set before the first frame, so Start already sees the reversed direction, and the
        // expected angle below is negative.
        turner.GetComponent<LevelNinteenMoveTransforms>().reverseDirection = true;
        Host.Run(1.02f);
        Near(new Vector3(1.685f, 0, 0), slider.transform.position);
        Host.Run(0.5f);
        Near(new Vector3(0, -25.2f, 0), turner.transform.localEulerAngles);
        Host.Run(0.5f);
        Near(Vector3.zero, slider.transform.position);
    }

    [Fact]
    public void ConveyorsWrapAtSeven()
    {
        GameObject left = Make("Left", new Vector3(-6.98f, 0, 0), typeof(LevelTwoSixMoveLeft));
        GameObject right = Make("Right", new Vector3(6.98f, 0, 0), typeof(LevelTwoSixMoveRight));
        // Turned 180° about y, the right mover's own +x points to world −x, since Turn maps (1, 0,
        // 0) to (−1, 0, 0).
        right.transform.localEulerAngles = new Vector3(0, 180, 0);
        Host.Frame();
        // One frame carries each mover past ±7, and it wraps to the other side. One second later
        // each is 2 units further in.
        Assert.Equal(7, left.transform.position.x, 3);
        Assert.Equal(-7, right.transform.position.x, 3);
        Host.Run(1);
        Assert.Equal(5, left.transform.position.x, 2);
        Assert.Equal(-5, right.transform.position.x, 2);
    }

    [Fact]
    public void PushedBlocksMoveWhileTheBallTouchesThemUpToTheirStops()
    {
        GameObject block22 = Scenes.Make("Block 22", typeof(Collider), typeof(MoveLevel22Block));
        block22.transform.localEulerAngles = new Vector3(0, 180, 0);
        GameObject block1 = Scenes.Make("Block 1", typeof(Collider), typeof(MoveLevel24Block1)), block2 = Scenes.Make("Block 2", typeof(Collider), typeof(MoveLevel24Block2));
        foreach (GameObject block in new[] { block22, block1, block2 })
            Host.CollisionEnter(block, ball);
        Host.Run(0.1f);
        // Only block 1 loses contact. It is expected to stay at z −1 while the other two blocks
        // keep moving until they reach their stops.
        Host.CollisionExit(block1, ball);
        Host.Run(0.1f);
        Assert.Equal(-1, block1.transform.position.z, 3);
        Host.Run(2);
        Assert.InRange(block22.transform.position.z, 4.654331f, 4.86f);
        Assert.InRange(block2.transform.position.z, 3, 3.21f);
    }
}
