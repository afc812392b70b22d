/*
 * Plays whole games through Example.Do, the same line commands the program reads from standard
 * input, and checks the returned status lines or the scene objects. Every test begins with Play,
 * which calls Example.Start and so resets the engine's time, input, quit flag and objects.
 * ToLevel1 reaches level 1 (scene 2) through the menu figure. OpenFirstPath then turns the camera
 * with the Vertical and Horizontal axes until the first path lights up.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

// Each job played through the example's own scenes, as its player would.
public class JobTests
{
    /// <summary>
    /// The 2.2 s wait outlasts the figure's 2 s play time, after which scene 2 is loaded, as the
    /// figure test checks.
    /// </summary>
    static readonly string[] ToLevel1 = { "wait 0.1", "click Figure", "wait 2.2" };
    /// <summary>
    /// Vertical is held for 8 frames, then Horizontal at -1 for 11 frames; both are released so the
    /// camera stops turning.
    /// </summary>
    static readonly string[] OpenFirstPath = ToLevel1.Concat(new[] {
        "hold Vertical 1", "wait 0.16", "hold Vertical 0", "hold Horizontal -1", "wait 0.22", "hold Horizontal 0"
    }).ToArray();

    // Starts anew and carries out the lines, returning the last status line.
    static string Play(params string[] lines)
    {
        Example.Start();
        string status = null;
        foreach (string line in lines)
        {
            status = Example.Do(line);
        }
        return status;
    }

    [Fact]
    public void StartUpLoadsTheMenuWithLoopingMusic()
    {
        // The exact match also proves the menu has no player, camera or lit highlight, and that
        // the looping "bgm" clip is still playing after 3 s.
        Assert.Equal("scene 1 | lives 3 | music bgm", Play("wait 3"));
    }

    [Fact]
    public void TheFigureWalksWhileHoveredAndStartsTheGameAfterItsAnimation()
    {
        Play("wait 0.1", "hover Figure");
        GameObject figure = Example.objects["Figure"];
        Assert.Equal(1, figure.GetComponent<Animator>().GetInteger("Speed"));
        Assert.True(figure.GetComponent<AudioSource>().isPlaying);
        Example.Do("leave Figure");
        Assert.Equal(0, figure.GetComponent<Animator>().GetInteger("Speed"));
        Assert.False(figure.GetComponent<AudioSource>().isPlaying);

        Example.Do("click Figure");
        Assert.StartsWith("scene 1 ", Example.Do("wait 1.5"));
        // After 1.5 s the figure has risen above y = 0 by its velocity, but the game has not
        // started yet.
        Assert.True(figure.transform.position.y > 0);
        Assert.StartsWith("scene 2 | lives 3 ", Example.Do("wait 0.6"));
    }

    [Fact]
    public void TheStartButtonStartsTheGame()
    {
        // Two frames are needed because a requested level load takes effect only at the end of a
        // frame.
        Assert.StartsWith("scene 2 | lives 3 ", Play("wait 0.1", "click StartButton", "wait 0.04"));
    }

    [Fact]
    public void CreditsAndBack()
    {
        Assert.StartsWith("scene 4 ", Play("wait 0.1", "click CreditsButton", "wait 0.1"));
        Example.Do("click BackButton");
        Assert.StartsWith("scene 1 ", Example.Do("wait 0.1"));
    }

    [Fact]
    public void ExitQuits()
    {
        // No wait is needed: the quit flag is set during the click itself, so Do returns "quit".
        Assert.Equal("quit", Play("wait 0.1", "click ExitButton"));
    }

    [Fact]
    public void TurningTheCameraOpensAPathThatThePlayerWalks()
    {
        Assert.Contains("| lit Highlight0 |", Play(OpenFirstPath));
        Assert.Contains("player wp 1 ", Example.Do("wait 8.5"));
        Example.Do("hold Horizontal 1");
        Example.Do("wait 0.5");
        // The status comes from the release line itself. Turning the camera back has already
        // darkened the highlight.
        Assert.DoesNotContain("lit", Example.Do("hold Horizontal 0"));
    }

    [Fact]
    public void SpeedIncrementHastensThePlayerAndJumpStopsIt()
    {
        Assert.Contains("player wp 1 ", Play(OpenFirstPath.Concat(new[] { "hold SpeedIncrement 1", "wait 4.6" }).ToArray()));
        Transform player = Example.objects["Player"].transform;
        Example.Do("hold Jump 1");
        Example.Do("wait 0.1");
        float x = player.position.x;
        Example.Do("wait 1");
        // With Jump held, the player's x stays exactly the same over a whole second.
        Assert.Equal(x, player.position.x);
    }

    [Fact]
    public void TheEnemyPatrolsToTheOtherEndAndBack()
    {
        Play(ToLevel1);
        Transform enemy = Example.objects["Enemy"].transform;
        int reachedEndAt = 0, cameBackAt = 0;
        // Up to 100 steps of 0.1 s, ending at the first return past the starting mark.
        for (int i = 1; i <= 100 && cameBackAt == 0; i++)
        {
            Example.Do("wait 0.1");
            if (reachedEndAt == 0 && enemy.position.z > 3.5f)
            {
                reachedEndAt = i;
            }
            if (reachedEndAt > 0 && enemy.position.z < -3.5f)
            {
                cameBackAt = i;
            }
        }
        // At speed 2 the 8 units from mark to end and back to the other mark take 4 s, facing the way back.
        Assert.InRange(cameBackAt - reachedEndAt, 39, 41);
        // Forward z near -1 means the enemy faces back toward PatrolStart.
        Assert.True(enemy.forward.z < -0.99f);
    }

    [Fact]
    public void AnEnemyHitCostsALifeAndRespawnsUntilNoneAreLeft()
    {
        Play(OpenFirstPath.Concat(new[] { "wait 8.5", "touch Enemy" }).ToArray());
        // A hit sends the player back to waypoint 0 at the origin and hides the first life icon.
        Assert.Contains("lives 2 | player wp 0 at (0.0, 0.0, 0.0)", Example.Do("wait 0.04"));
        Assert.False(Example.objects["LifeBarElement1"].activeInHierarchy);
        Assert.True(Example.objects["LifeBarElement2"].activeInHierarchy);
        // The hits run with hit = 1, then 0: lives fall to 1 and then 0 while staying in scene 2.
        // The next hit returns to the menu.
        for (int hit = 1; hit >= 0; hit--)
        {
            Example.Do("touch Enemy");
            Assert.StartsWith("scene 2 | lives " + hit, Example.Do("wait 0.04"));
        }
        Example.Do("touch Enemy");
        Assert.StartsWith("scene 1 ", Example.Do("wait 0.04"));
    }

    [Fact]
    public void TheWarningAreaFadesWhileThePlayerIsInIt()
    {
        Play(ToLevel1.Concat(new[] { "touch WarningArea", "wait 0.5" }).ToArray());
        Color color = Example.objects["WarningArea"].renderer.material.color;
        // Between yellow (1, 1, 0) and red, red stays 1 while green falls, so a green value
        // strictly between the ends shows the fade is partway.
        Assert.Equal(1, color.r);
        Assert.InRange(color.g, 0.1f, 0.9f);
    }

    [Fact]
    public void TheGoalPlaysTheWinTuneThenLoadsTheNextLevelAndLevel2EndsAtTheMenu()
    {
        string status = Play(ToLevel1.Concat(new[] { "touch Goal", "wait 1.5" }).ToArray());
        Assert.StartsWith("scene 2 ", status);
        // The win tune is still playing 1.5 s after the goal, in the same scene.
        Assert.EndsWith("| music melodie_win", status);
        Assert.StartsWith("scene 3 ", Example.Do("wait 0.6"));
        Example.Do("touch Goal");
        // Level 2's goal leads to scene 1, the menu.
        Assert.StartsWith("scene 1 ", Example.Do("wait 2.1"));
    }
}
