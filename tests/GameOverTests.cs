/*
 * Tests the end of a run: a hit from an enemy freezes play, the ship's Dead message opens the
 * DeadSign panel, and the panel settles gold, the best score, the leaderboard and the online top
 * three. It then offers replay, home or a rewarded ad. The tests seed and read the in-memory
 * online services and drive the game through the GameTest helpers.
 */
using UnityEngine;
using Xunit;

public class GameOverTests : GameTest
{
    /// <summary>
    /// Seeds the online top three at the paths the panel rewrites when a new best falls among them.
    /// </summary>
    static void TopThree(int first, int second, int third)
    {
        OnlineDatabase.Set("rank/first", first);
        OnlineDatabase.Set("rank/second", second);
        OnlineDatabase.Set("rank/third", third);
    }

    [Fact]
    public void AHitShipStopsTheRunAndItsDeathOpensThePanelThatSettlesANewBest()
    {
        TopThree(300, 100, 50);
        Home();
        SetGold(100);
        Go();
        Engine.Run(1.5f);
        Hit(PlayerController.Inst, All<EnemyController>()[0]);
        // After the hit the joystick goes off and the score holds for a second, yet the panel
        // waits for the Dead message.
        Assert.False(PlayerController.Inst.joyStickAdd.activeSelf);
        int score = GameController.Inst.score;
        Engine.Run(1f);
        Assert.Equal(score, GameController.Inst.score);
        Assert.False(PlayerController.Inst.deadSign.activeSelf);

        DeadSign panel = Crash(120, 30);
        Assert.True(panel.gameObject.activeSelf);
        Assert.Equal("120", panel.scoreText.text);
        Assert.Equal("total Gold : 130", panel.getGoldText.text);
        // The 100 gold set before the run plus the run's 30 gives 130, kept both locally and at
        // this player's online path.
        Assert.Equal(130, DataController.Inst.gold);
        Assert.Equal(130, OnlineDatabase.Get(User("gold")));
        Assert.Equal(120, DataController.Inst.highestScore);
        Assert.Equal(120, Social.Boards[SocialPlatformManager.inst.leaderboardID]);
        // With no earlier best, 120 becomes the best and enters the ranking 300, 100, 50 in second
        // place, pushing 50 out.
        Assert.Equal((300, 120, 100), (DataController.Inst.firstScore, DataController.Inst.secondScore, DataController.Inst.thirdScore));
        Assert.Equal(new object[] { 300, 120, 100 }, new[] { OnlineDatabase.Get("rank/first"), OnlineDatabase.Get("rank/second"), OnlineDatabase.Get("rank/third") });
    }

    [Fact]
    public void ARunBelowTheBestLeavesTheBestAndTopThreeAlone()
    {
        TopThree(300, 100, 50);
        Home();
        // The best is raised to 200 through a checked write, so 120 is no new best: the
        // leaderboard gets nothing and the ranking keeps 100 second.
        DataController.Inst.ScoldCheck(200);
        DataController.Inst.highestScore = 200;
        Go();
        Crash(120, 0);
        Assert.Equal(200, DataController.Inst.highestScore);
        Assert.Empty(Social.Boards);
        Assert.Equal(100, OnlineDatabase.Get("rank/second"));
    }

    [Fact]
    public void PanelReplaysWithEnemiesClearedOrGoesHome()
    {
        Go();
        DeadSign panel = Crash(10, 5);
        panel.playButton.onClick.Invoke();
        Assert.False(panel.gameObject.activeSelf);
        Assert.Empty(All<EnemyController>());
        Assert.Equal("3", GameController.Inst.startTimer.timeText.text);
        Assert.Equal(5f, Camera.main.orthographicSize);
        Assert.Equal(0f, PlayerController.Inst.transform.position.x);
        Engine.Run(3f);
        Assert.True(PlayerController.Inst.joyStickAdd.activeSelf);

        panel = Crash(10, 5);
        FireBase kept = FireBase.inst;
        panel.homeButton.onClick.Invoke();
        Engine.Run(0.1f);
        // The same FireBase object is still in place after the trip home.
        Assert.Same(kept, FireBase.inst);
        // Gold started at 0, and the two runs of 5 gold each give 10.
        Assert.Equal("10", HomeUIController.inst.goldText.text);
    }

    [Fact]
    public void TheRewardedAdAddsRewardNumberTimesTheRunsGold()
    {
        Home();
        SetGold(100);
        Go();
        DeadSign panel = Crash(10, 30);
        panel.RewardADNumb = 2;
        panel.adButton.onClick.Invoke();
        Engine.Run(0.1f);
        // 100 + 30 from the run, then the finished ad adds RewardADNumb × 30 = 60, giving 190.
        Assert.Equal(190, DataController.Inst.gold);
        Assert.Equal("190", HomeUIController.inst.goldText.text);
    }
}
