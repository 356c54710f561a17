/*
 * Drives the levels end to end. Every test starts play, sometimes with saved UserData, and feeds
 * command lines of the kind Program.Execute reads. It then asserts on the player's position and
 * size, the health bar, texts, shown menus, time scale, scene index and what LocalData saves.
 * Durations count 50 frames a second, so wait 1 is 50 frames.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

public class LevelTests
{
    static float Size => Get("Player").transform.localScale.x;
    static float Hp => Get("HpBarValue").GetComponent<Image>().fillAmount;

    [Fact]
    public void PlayerMovesForwardShrinksAndLiftsOnlyWithW()
    {
        Start();
        // One second is 50 frames, so x between 14 and 16 means about 15 units a second forward,
        // while size falls from 5 to between 4.6 and 4.8.
        Run("click MenuButton.StartLevel 1", "wait 1");
        Assert.InRange(Position("Player").x, 14, 16);
        Assert.InRange(Size, 4.6f, 4.8f);
        Assert.InRange(Hp, 0.6f, 0.75f);
        float sunk = Position("Player").y;
        Assert.True(sunk < 0);
        // Holding W for 2 seconds, which is 100 frames, must raise the player, and after release
        // it must sink again.
        Run("key W 2");
        float lifted = Position("Player").y;
        Assert.True(lifted > sunk);
        Run("wait 2");
        Assert.True(Position("Player").y < lifted);
    }

    [Fact]
    public void CookiesGrowAndPayAndTriggersDoTheirPart()
    {
        Start();
        Run("click MenuButton.StartLevel 1");
        float size = Size;
        // The two cookies together add between 0.9 and 1 to the size, and the coins read 35
        // afterwards.
        Run("touch Cookie", "touch PremCookie");
        Assert.InRange(Size - size, 0.9f, 1);
        Assert.Equal("35", Text("CoinsValue"));
        Assert.False(Shown("Cookie"));
        Run("touch NearCookie");
        Assert.True(Get("Player/Body").GetComponent<Animator>().bools["NearCookie"]);
        Run("leave NearCookie", "touch Walls", "touch OtherPlayerTriggers");
        Assert.False(Get("Player/Body").GetComponent<Animator>().bools["NearCookie"]);
        // Across the leave and the two touches, the tap sound plays exactly once; size then holds
        // still for a second.
        Assert.Equal(1, Get("Player/TapSound").GetComponent<AudioSource>().timesPlayed);
        size = Size;
        Run("wait 1");
        Assert.Equal(size, Size);
    }

    [Fact]
    public void EnemyKillsDroppingTheRunsCoinsAndRestartGivesARunningLevel()
    {
        Start(new UserData { Coins = 50 });
        // Starting from 50 saved coins, a cookie and then a death still leave 50 saved, and the ad
        // counter reaches 1.
        Run("click MenuButton.StartLevel 1", "touch Cookie", "touch Enemy");
        Assert.True(Shown("DeadMenu"));
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(50, LocalData.Load().Coins);
        Assert.Equal(1, LocalData.Load().AdCd);
        Run("click RestartLvl.RestartLevel", "wait 1");
        Assert.Equal(1, Scene);
        Assert.InRange(Position("Player").x, 14, 16);
    }

    [Fact]
    public void ShrinkingToDeathSizeKills()
    {
        Start();
        // Shrinking alone kills between 12 and 13 seconds, that is between frames 600 and 650.
        Run("click MenuButton.StartLevel 1", "wait 12");
        Assert.False(Shown("DeadMenu"));
        Run("wait 1");
        Assert.True(Shown("DeadMenu"));
    }

    [Fact]
    public void EveryReviveShieldsForFiveSeconds()
    {
        Start();
        // A revive brings size back near 5, and touching the enemy right after does not kill.
        // After 5 seconds the shield is gone, but 4.5 seconds after a later revive it still shows.
        Run("click MenuButton.StartLevel 1", "touch Enemy", "click PlayerController.Revive");
        Assert.InRange(Size, 4.9f, 5);
        Run("touch Enemy");
        Assert.False(Shown("DeadMenu"));
        Run("wait 5");
        Assert.False(Shown("InfiniteShield"));
        Run("touch Enemy", "click PlayerController.Revive", "wait 4.5");
        Assert.True(Shown("InfiniteShield"));
    }

    [Fact]
    public void WinningSavesTheLevelAndNextLevelRuns()
    {
        Start();
        Run("click MenuButton.StartLevel 2", "touch WinTotem");
        Assert.True(Shown("WinMenu"));
        Assert.Equal(2, LocalData.Load().HighestWonLevel);
        Run("click PauseButton.NextLevel", "wait 1");
        Assert.Equal(3, Scene);
        Assert.InRange(Position("Player").x, 14, 16);
        // Winning level 1 after level 2 leaves HighestWonLevel at 2, so the save keeps the highest
        // level won.
        Run("click PauseButton.GoToMainMenu", "click MenuButton.StartLevel 1", "touch WinTotem");
        Assert.Equal(2, LocalData.Load().HighestWonLevel);
    }

    [Fact]
    public void EscapePausesAndResumesAndMainMenuLoadsTheMenu()
    {
        Start();
        // Escape reads as pressed in one frame; while paused, the player stays between x 0 and 1
        // over the next second.
        Run("click MenuButton.StartLevel 1", "key Escape", "wait 1");
        Assert.True(Shown("PausePanel"));
        Assert.InRange(Position("Player").x, 0, 1);
        Run("key Escape");
        Assert.False(Shown("PausePanel"));
        Assert.Equal(1, Time.timeScale);
        Run("click PauseButton.GoToMainMenu");
        Assert.Equal(0, Scene);
    }

    [Fact]
    public void PauseDoesNothingOnTheDeathScreen()
    {
        Start();
        // On the death screen, Escape neither opens the panel nor restarts time, while in a fresh
        // level it opens the panel again.
        Run("click MenuButton.StartLevel 1", "touch Enemy", "key Escape");
        Assert.False(Shown("PausePanel"));
        Assert.Equal(0, Time.timeScale);
        Run("click PauseButton.GoToMainMenu", "click MenuButton.StartLevel 1", "key Escape");
        Assert.True(Shown("PausePanel"));
    }

    [Fact]
    public void EndlessLevelSpawnsPartsCountsScoreAndSavesTheBest()
    {
        Start();
        // After the first trigger touch and one second, one part stands at x 220 and the score
        // reads 10. Thirteen seconds on, the last part is at 440, one 220-unit step further.
        Run("click MenuButton.StartInfiniteLevel", "touch OtherPlayerTriggers", "wait 1");
        Assert.Equal(220, Parts.Single().transform.position.x);
        Assert.Matches(@"^easy[1-5]\(Clone\)$", Parts[0].name);
        Assert.Equal("10", Text("InfiniteScoreText"));
        Run("wait 13");
        Assert.Equal(440, Parts.Last().transform.position.x);
        Run("touch Enemy");
        string score = Text("InfiniteScoreText");
        Assert.Equal(score, Text("HighestScoreValue"));
        Assert.Equal(score, Text("InfiniteScoreValue"));
        Assert.Equal(int.Parse(score), LocalData.Load().HighestScoreInfiniteLevel);
    }

    [Fact]
    public void EndlessPartsGetHarderWithTime()
    {
        Start();
        // 380 seconds is 19000 frames. The part names must begin with easy, avoid hard in the
        // first seven, drop easy after the fourteenth and end on hard.
        Run("click MenuButton.StartInfiniteLevel", "touch OtherPlayerTriggers", "wait 380");
        var names = Parts.Select(p => p.name).ToArray();
        Assert.All(names, name => Assert.Matches(@"^(easy|medium|hard)[1-5]\(Clone\)$", name));
        Assert.All(names.Take(3), name => Assert.StartsWith("easy", name));
        Assert.All(names.Take(7), name => Assert.DoesNotMatch("hard", name));
        Assert.All(names.Skip(14), name => Assert.DoesNotMatch("easy", name));
        Assert.StartsWith("hard", names.Last());
    }

    [Fact]
    public void ThirtiethDeathOrWinShowsAnAdAndTheCountStartsAgain()
    {
        // With the counter at 29, the next death is the thirtieth: it shows the ad and resets the
        // counter to 0. The death after that counts 1 and shows no ad.
        Start(new UserData { AdCd = 29 });
        Assert.Contains("Ad shown", Run("click MenuButton.StartLevel 1", "touch Enemy"));
        Assert.Equal(0, LocalData.Load().AdCd);
        Assert.DoesNotContain("Ad shown", Run("click RestartLvl.RestartLevel", "touch Enemy"));
        Assert.Equal(1, LocalData.Load().AdCd);
    }

    [Fact]
    public void WallsSlideBetweenTheirLimitsAndStandStillWhilePausedAndRotatorsTurn()
    {
        Start();
        Run("click MenuButton.StartLevel 1");
        Assert.Equal(new Vector3(), Get("rotateMeTo000").transform.rotation.eulerAngles);
        // At speed 4, a quarter second is 1 unit, so a wall near y -1 has moved down from 0. A
        // second later, near +1 fits 1 more unit down to the -2 limit, then 3 units up.
        Run("wait 0.25");
        Assert.InRange(Position("MovingWall").y, -1.5f, -0.5f);
        Run("wait 1");
        float y = Position("MovingWall").y;
        Assert.InRange(y, 0.5f, 1.5f);
        Assert.NotEqual(0, Get("RotatingWallRotator").transform.rotation.eulerAngles.z);
        Assert.NotEqual(0, Get("Rotator").transform.rotation.eulerAngles.y);
        // Escape pauses the game, and the wall's height must not change over the paused second.
        Run("key Escape", "wait 1");
        Assert.Equal(y, Position("MovingWall").y);
    }
}
