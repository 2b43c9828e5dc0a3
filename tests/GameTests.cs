// The game played through the example's screens and frame loop; one class, so the tests run one at a time.
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Screens;

/// <summary>
/// Every test reads and writes the static Screens and Engine state, so each one rebuilds from scene
/// 0 with Start or Level.
/// </summary>
public class GameTests
{
    /// <summary>
    /// replayLvl1 requests scene 1, which is built at the end of that frame. The level's scripts
    /// first run on the test's next Play.
    /// </summary>
    private static void Level()
    {
        Start();
        Play("replayLvl1");
    }

    /// <summary>
    /// Only x changes, so the object keeps its height and its foot contact with the ground.
    /// </summary>
    private static void Put(Component c, float x) => c.transform.position = new Vector3(x, c.transform.position.y, 0);

    private static float X(Component c) => c.transform.position.x;

    [Fact]
    public void RunMovesTwoUnitsASecondAndTheCameraFollows()
    {
        Level();
        Play("right 60");
        // The frame with no keys adds no distance and sets horizontal to 0. The camera sits 10
        // units ahead of the runner at z -10.
        Play("1");
        Assert.Equal(2, X(runner), 3);
        Assert.Equal(0f, runner.animator.parameters["horizontal"]);
        Assert.Equal(new Vector3(X(runner) + 10, 0, -10), camera.transform.position);
    }

    [Fact]
    public void JumpOnlyWhileGrounded()
    {
        Level();
        Box("Ground", 0, -1);
        Play("right 60");
        Play("jump");
        // No key besides jump is held, so x is 0.
        Assert.Equal(new Vector2(0, 10), runner.GetComponent<Rigidbody2D>().velocity);
        // At y 5 the foot box leaves the ground. Nothing pulls velocity back down, so an unchanged
        // (0, 10) after the second jump shows it added nothing.
        runner.transform.position = new Vector3(0, 5, 0);
        Play("1");
        Play("jump");
        Assert.False(runner.isGrounded);
        Assert.Equal(false, runner.animator.parameters["grounded"]);
        Assert.Equal(new Vector2(0, 10), runner.GetComponent<Rigidbody2D>().velocity);
    }

    [Fact]
    public void DuckStopsWalkingUntilReleased()
    {
        Level();
        Play("down right 60");
        Assert.True(X(runner) < 0.1f);
        Assert.Equal(true, runner.animator.parameters["laying"]);
        Assert.False(runner.GetComponent<BoxCollider2D>().enabled);
        Play("right 60");
        Assert.True(runner.GetComponent<BoxCollider2D>().enabled);
        Assert.Equal(2, X(runner), 1);
    }

    [Fact]
    public void CoffeeBoostsForSevenHundredFiftyFramesAndPoopCancelsIt()
    {
        Level();
        Put(runner, 2.5f);
        Play("1");
        Assert.DoesNotContain(pickups[0], Engine.objects);
        Play("right 60");
        // One frame at 2.5 overlaps the coffee at 3, since 0.5 * 2 < 2. Sixty frames then cover 6
        // units, against the usual 2.
        Assert.Equal(8.5, X(runner), 2);
        Put(runner, 15.5f);
        Play("1");
        Assert.DoesNotContain(pickups[1], Engine.objects);
        Play("right 60");
        Assert.Equal(16.5, X(runner), 2);
        foreach (GooseMovement goose in geese)
            Put(goose, 100);
        // With the geese moved far away nothing ends the level during the wait. Afterwards 60
        // frames cover 2 units again, from 16.5 to 18.5.
        Play("689");
        Play("right 60");
        Assert.Equal(18.5, X(runner), 2);
    }

    [Fact]
    public void GooseWalksLeftAndEndsTheGame()
    {
        Level();
        Box("Ground", 12, -1);
        Play("60");
        Assert.Equal(11, X(geese[0]), 3);
        Assert.Equal(true, geese[0].animatorg.parameters["gooseGrounded"]);
        // At one unit a second the goose needs more than ten seconds to overlap the runner at x 0,
        // so 620 frames are enough for scene 2 to load.
        Play("620");
        Assert.Equal(2, Engine.scene);
    }

    [Fact]
    public void GoosePassesOverADuckingRunnerAndIsGoneAtTheBoundary()
    {
        Level();
        // While ducking, the runner's box is disabled, so the goose passes it and is destroyed
        // past the boundary at x -3.
        Play("down 900");
        Play("1");
        Assert.Equal(1, Engine.scene);
        Assert.DoesNotContain(geese[0].gameObject, Engine.objects);
        Level();
        Play("down 690");
        // After 690 frames the goose is about over the runner. Standing up re-enables the runner's
        // box, and the new contact loads scene 2.
        Play("2");
        Assert.Equal(2, Engine.scene);
    }

    [Fact]
    public void FlagWinsAndCountsTheWin()
    {
        Level();
        // winC is static and keeps counting across tests, so the check is relative to the count at
        // the start.
        int wins = winCount.winC;
        Put(runner, 29.5f);
        Play("1");
        // The first frame touches the flag at 30 and loads scene 4. The second runs scene 4's
        // scripts, after which the text holds the new count.
        Play("1");
        Assert.Equal(4, Engine.scene);
        Assert.Equal("Wins: " + (wins + 1), winsText.text);
    }

    [Fact]
    public void CountdownTurnsRedBelowThirtyAndEndsLate()
    {
        Level();
        Play("60");
        Assert.Equal("Class starts in: 134 Seconds", timerText.text);
        Timer.timeLeft = 30.02f;
        // After one frame, 30.02 - 1/60 is about 30.003, which is not yet red. The next frame
        // gives about 29.987, which turns red and displays as 30.
        Play("1");
        Assert.NotEqual(Color.red, timerText.color);
        Play("1");
        Assert.Equal(Color.red, timerText.color);
        Assert.Equal("Class starts in: 30 Seconds", timerText.text);
        Timer.timeLeft = 0.01f;
        // 0.01 - 1/60 falls below zero, which loads scene 5.
        Play("1");
        Assert.Equal(5, Engine.scene);
    }

    [Fact]
    public void ButtonsMoveBetweenScreens()
    {
        Start();
        Play("60");
        Assert.Equal(1, X(menuGoose.transform), 3);
        foreach ((string button, int scene) in new[] { ("instructionsMenu", 3), ("creditsMenu", 6), ("mainMenu", 0) })
        {
            Play(button);
            Assert.Equal(scene, Engine.scene);
        }
        // A low timeLeft shows that replayLvl1 restores 135 as well as loading level 1.
        Timer.timeLeft = 5;
        Play("replayLvl1");
        Assert.Equal((1, 135f), (Engine.scene, Timer.timeLeft));
        // Level 1 is loaded here, and buttons are only looked up off level 1, so the menu is
        // rebuilt first.
        Start();
        Play("quitGame");
        Assert.True(Application.quitRequested);
    }
}
