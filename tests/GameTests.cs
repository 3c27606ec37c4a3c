using System.IO;
using UnityEngine;
using Xunit;

/// <summary>The engine's state is static, so the tests stay in one class, run one at a time.</summary>
public class GameTests
{
    private readonly StringWriter output = new();
    private Play play;

    public GameTests()
    {
        // Deletes the saved totals, so every test starts from a total score of 0.
        File.Delete("PlayerPrefs.txt");
        // The static instance would survive from the previous test; clearing it keeps the new
        // scene's GameManager from being treated as a second copy.
        GameManager.instance = null;
        System.Console.SetOut(output);
        play = new Play();
    }

    /// <summary>What the stand-in printed, then the screen after the commands.</summary>
    private string Run(params string[] commands)
    {
        foreach (string command in commands)
        {
            play.Command(command);
        }
        // The buffer is never cleared, so later calls in the same test still contain text printed
        // by earlier ones.
        return output + play.Screen();
    }

    [Fact]
    public void AFullBarWinsOnceAndShowsTheWinMenuAfterPauseTime()
    {
        // 2.1 s is 105 frames of holding.
        string screen = Run("down", "wait 2.1");
        Assert.Contains("Sound: WinSound", screen);
        Assert.Contains("bar 1.00", screen);
        Assert.Contains("HasWon True", screen);
        screen = Run("wait 1.8");
        Assert.Contains("Score: 1, Total Score: 1", screen);
        Assert.Contains("win menu False", screen);
        Assert.Equal(10, PlayerPrefs.GetInt("score", 0));
        screen = Run("wait 0.2");
        Assert.Contains("Spawned WinObject(Clone)", screen);
        Assert.Contains("win menu True, loss menu False, pause menu False, time scale 0", screen);
    }

    [Fact]
    public void ReleasingDrainsTheBarDownToZeroAndJumpingFollowsTheButton()
    {
        Assert.Contains("AmIJumping True", Run("down", "wait 1"));
        string screen = Run("up", "wait 0.5");
        Assert.Contains("bar 0.25", screen);
        Assert.Contains("AmIJumping False", screen);
        Assert.Contains("bar 0.00", Run("wait 1"));
    }

    [Fact]
    public void TheObstacleWaitsAtPoint2ThenGoesBackToPoint1AndAgain()
    {
        // Starting at x 6, the obstacle is at the origin by 6.1 s.
        Assert.Contains("obstacle at 0.00", Run("wait 6.1"));
        Assert.Contains("obstacle at 0.00", Run("wait 1.8"));
        Run("wait 3");
        Assert.InRange(play.obstacle.position.x, 2.5f, 3.5f);
        Assert.Contains("obstacle at 0.00", Run("wait 10"));
    }

    [Fact]
    public void TouchingTheObstacleLosesOnlyWhileTheButtonIsHeld()
    {
        // By 6 s the obstacle is touching the Player, yet nothing is lost while the button is up.
        Assert.Contains("loss menu False", Run("wait 6"));
        string screen = Run("down", "wait 0.02");
        Assert.Contains("Sound: LossSound", screen);
        Assert.Contains("loss menu True, pause menu False, time scale 0", screen);
        Assert.Contains("IsDead True", screen);
    }

    [Fact]
    public void ThePauseButtonPausesAndResumes()
    {
        Assert.Contains("pause menu True, time scale 0", Run("pause"));
        Assert.Contains("pause menu False, time scale 1", Run("pause"));
    }

    [Fact]
    public void TheTotalScoreTextShowsTheTotalSavedByAnEarlierRun()
    {
        Run("down", "wait 2.1");
        // The new Play resets the engine but PlayerPrefs.txt stays, so the run's score restarts
        // while the saved total carries over.
        play = new Play();
        Assert.Contains("Score: 0, Total Score: 1", Run());
        Assert.Contains("Score: 1, Total Score: 2", Run("down", "wait 2.1"));
    }

    [Fact]
    public void TheLinkButtonHandsItsUrlOn()
    {
        Assert.Contains("Browser opens: https://www.example.com", Run("url"));
    }

    [Fact]
    public void GameManagerKeepsOneInstanceAndLogsALoss()
    {
        GameManager first = GameManager.instance;
        GameManager copy = new GameObject("GameManager").AddComponent<GameManager>();
        Assert.Same(first, GameManager.instance);
        // Without this check, a copy that stayed in the loop would go on getting Start and Update.
        Assert.DoesNotContain(copy.gameObject, PlayerLoop.objects);
        first.PlayerLost();
        Assert.Contains("Player lost", output.ToString());
    }
}
