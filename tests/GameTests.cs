/*
 * These tests check the game end to end. Each test's constructor calls Program.Start, which resets
 * the engine and prefs and runs the splash until the game scene has started. Run feeds commands to
 * Program.Run and captures what the console printed. Assertions read PlayerPrefs, the Program
 * fields that point at the current scene's objects, and counts of exact printed lines. Tests set a
 * pref before a command to arrange a case, and they rely on a reload rebuilding the scene so that
 * Program.game points at new objects.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

/// <summary>
/// The game's jobs, each from the splash scene, through the example's scenes and commands.
/// </summary>
public class GameTests
{
    /// <summary>
    /// A swipe straight up, 400 units from (100, 100) to (100, 500).
    /// </summary>
    const string Flip = "touch 100 100 100 500";

    /// <summary>
    /// xUnit creates a new instance for each test, so every test begins with its own run from
    /// splash to game scene.
    /// </summary>
    public GameTests() => Program.Start();

    /// <summary>Runs the commands and returns what they printed.</summary>
    static string Run(params string[] commands)
    {
        var output = new StringWriter();
        var console = Console.Out;
        Console.SetOut(output);
        try
        {
            foreach (var command in commands)
                Program.Run(command);
        }
        finally
        {
            // The console writer is restored in finally, so a command that throws does not leave
            // later output captured.
            Console.SetOut(console);
        }
        return output.ToString();
    }

    static int Pref(string key) => PlayerPrefs.GetInt(key);

    /// <summary>
    /// Only whole lines are compared. A trailing \r is trimmed, so Windows line endings match too.
    /// </summary>
    static int Lines(string output, string line) => output.Split('\n').Count(l => l.TrimEnd('\r') == line);

    [Fact]
    public void SplashSignsInAndLoadsTheGameScene()
    {
        Assert.Equal(1, Pref("login"));
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void NewAttemptShowsOneHatCountsTheLoadAndMovesTheScore()
    {
        Assert.Single(Program.game.hats, h => h.activeSelf);
        PlayerPrefs.SetInt("curscore", 4);
        Run("key R");
        Assert.Single(Program.game.hats, h => h.activeSelf);
        // games counts loads of the game scene: one from Start and one from R.
        Assert.Equal(2, Pref("games"));
        Assert.Equal(4, Pref("lastscore"));
        Assert.Equal(0, Pref("curscore"));
        Assert.Equal(0, Pref("bestscore"));
        Run("key R");
        // bestscore reads 0 after the first R and takes the 4 only on the second R.
        Assert.Equal(4, Pref("bestscore"));
        Assert.Equal("BEST\n4", Program.game.bestscore.text);
    }

    [Fact]
    public void InterstitialOnEverySeventhLoadButNotAfterAContinue()
    {
        // The next load makes 6 with no ad, and the one after makes 7 with the interstitial.
        PlayerPrefs.SetInt("games", 5);
        Assert.Equal(0, Lines(Run("key R"), "ad: video"));
        Assert.Equal(1, Lines(Run("key R"), "ad: video"));
        // From 13, the next count would be 14, a multiple of seven. After the continue, only the
        // rewarded ad is printed.
        PlayerPrefs.SetInt("games", 13);
        var output = Run("fall left", "click contin");
        Assert.Equal(1, Lines(output, "ad: rewardedVideo"));
        Assert.Equal(0, Lines(output, "ad: video"));
    }

    [Fact]
    public void TouchSwipeUpFlipsTheBoard()
    {
        Run(Flip);
        Assert.Equal(1, Pref("gameon"));
        Assert.Equal(400f / 7, Program.board.totalTorque, 3);
        Assert.Equal(0f, Program.board.totalForce.x);
        Assert.Equal(400f, Program.board.totalForce.y);
    }

    [Fact]
    public void TouchShorterThanMinSwipeLengthDoesNothing()
    {
        // A move of 2 by 3 units, about 3.6 long, is too short. No text is set and gameon stays 0.
        Run("touch 100 100 102 103");
        Assert.Null(Program.swipe.test.text);
        Assert.Equal(0, Pref("gameon"));
    }

    [Fact]
    public void MouseSwipeUpFlipsTheBoardHarder()
    {
        Run("mouse 100 100 100 500");
        Assert.Equal(1, Pref("gameon"));
        Assert.Equal(50f, Program.board.totalTorque, 3);
        Assert.Equal(720f, Program.board.totalForce.y, 3);
    }

    [Fact]
    public void LandingAfterAFlipScoresOnePointAndReadsTheNextSwipe()
    {
        Run(Flip);
        var output = Run("land");
        Assert.Equal(1, Pref("curscore"));
        Assert.Equal("1", Program.game.curscore.text);
        Assert.Equal(1, Lines(output, "sound: right"));
        Assert.Equal(0, Pref("gameon"));
        Run(Flip);
        // Rigidbody2D keeps running sums, so a second flip that is read after the landing brings
        // the force's y to 800.
        Assert.Equal(800f, Program.board.totalForce.y);
    }

    [Fact]
    public void ContactWithNoFlipBeforeItScoresNothing()
    {
        var output = Run("land");
        Assert.Equal(0, Pref("curscore"));
        Assert.Equal(0, Lines(output, "sound: right"));
    }

    [Fact]
    public void HintShrinksAndHidesWhileGameon()
    {
        Run(Flip);
        // After the flip's six frames (one for the touch, five After), the hint is at half scale
        // but still shown. Six more frames hide it.
        Assert.Equal(0.5f, Program.game.ins.transform.localScale.x, 3);
        Assert.True(Program.game.ins.activeSelf);
        Run("frames 6");
        Assert.False(Program.game.ins.activeSelf);
    }

    [Fact]
    public void SideTriggerEndsTheAttemptWithANewBest()
    {
        Run(Flip, "land");
        var output = Run("fall left", "frames 10");
        Assert.True(Program.game.retry.gameObject.activeSelf);
        Assert.Equal(1, Lines(output, "sound: gameover"));
        Assert.Equal(1, Pref("lastscore"));
        Assert.Equal(1, Pref("bestscore"));
        Assert.True(Program.game.newbest.gameObject.activeSelf);
        Assert.True(Program.game.confetti.activeSelf);
        Run(Flip);
        // After the game is over, the swipe adds no force, and the total stays at the first flip's
        // 400.
        Assert.Equal(400f, Program.board.totalForce.y);
    }

    [Theory]
    [InlineData(5)]
    [InlineData(1)]
    public void SideTriggerAtOrBelowTheBestShowsNoNewBest(int best)
    {
        PlayerPrefs.SetInt("bestscore", best);
        // key R reloads the scene with the preset best. A score of 1 that is below or equal to it
        // leaves the best unchanged.
        Run("key R", Flip, "land", "fall right");
        Assert.True(Program.game.retry.gameObject.activeSelf);
        Assert.Equal(1, Pref("lastscore"));
        Assert.Equal(best, Pref("bestscore"));
        Assert.False(Program.game.newbest.gameObject.activeSelf);
        Assert.False(Program.game.confetti.activeSelf);
    }

    [Theory]
    [InlineData("click retry")]
    [InlineData("key R")]
    public void RetryAndRReloadWithTheScoreMovedToLast(string command)
    {
        Run(Flip, "land", "fall left", command);
        Assert.Equal(2, Pref("games"));
        Assert.Equal(0, Pref("curscore"));
        Assert.Equal("LAST\n1", Program.game.lastscore.text);
        Assert.False(Program.game.retry.gameObject.activeSelf);
    }

    [Fact]
    public void EscapeQuits()
    {
        Assert.Equal(1, Lines(Run("key Escape"), "quit"));
        Assert.True(Engine.quit);
    }

    [Fact]
    public void LeaderboardSignsInFirstThenReportsTheBest()
    {
        // With login at 0, the first click only signs in. The second click shows the board with
        // the reported best of 3.
        PlayerPrefs.SetInt("login", 0);
        PlayerPrefs.SetInt("bestscore", 3);
        Assert.DoesNotContain("leaderboard", Run("click leader"));
        Assert.Equal(1, Pref("login"));
        Assert.Equal(1, Lines(Run("click leader"), "leaderboard " + hatflip.leaderboard_hat_flip_challenge_2k17 + ": best 3"));
    }

    [Fact]
    public void FinishedRewardedAdContinuesWithTheScoreKept()
    {
        var output = Run(Flip, "land", "fall left", "click contin");
        Assert.Equal(1, Lines(output, "ad: rewardedVideo"));
        Assert.Equal(1, Pref("curscore"));
        Assert.Equal("1", Program.game.curscore.text);
        Assert.True(Program.game.strike.activeSelf);
        Assert.False(Program.game.contin.enabled);
        // Program.Run skips a click on a disabled button, so no second rewarded ad is printed.
        Assert.Equal(0, Lines(Run("click contin"), "ad: rewardedVideo"));
    }

    [Fact]
    public void SkippedRewardedAdChangesNothing()
    {
        Advertisement.result = ShowResult.Skipped;
        Run(Flip, "land", "fall left");
        var game = Program.game;
        Run("click contin");
        // The same gameController and a games count of 1 show that no reload happened.
        Assert.Same(game, Program.game);
        Assert.Equal(1, Pref("games"));
        Assert.True(game.retry.gameObject.activeSelf);
        Assert.True(game.contin.enabled);
    }

    [Fact]
    public void BottleOpensTheStoreAndShareSharesTheBest()
    {
        PlayerPrefs.SetInt("bestscore", 9);
        Assert.Equal(1, Lines(Run("click bottle"), "open URL: market://details?id=com.RenleNix.BottleFlipChallenge"));
        Assert.Contains("share: Hey, Beat my score 9 at Hat Flip Challenge.", Run("click share"));
    }
}
