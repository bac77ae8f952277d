/*
 * Plays endless runs in the example process and checks the printed state through start, jumps,
 * diamonds, death, revive, game over and the speed tiers. TimerManager and PoolManager are also
 * run directly in this process.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class RunTests
{
    const string Start = "click UI/Canvas/MainWnd/Img_Click";
    const string Opening = "Panel/LineTrs/Line_defult/";

    [Fact]
    public void ARunGoesFromStartToGameOverAndPlayAgain()
    {
        string output = Example.Run(Example.NewFolder(), Start, "show UI/Canvas/MainWnd", "show " + Example.Play + "Txt_num",
            "tap", "tap", "tap", "show " + Example.Play + "Txt_num",
            "trigger " + Opening + "diamond", "show " + Example.Play + "Txt_Diamond",
            "collide " + Opening + "line", "wait 2.1", "show " + Example.Play + "GameDie",
            "click " + Example.Play + "GameDie/Btn_PlayGoOn", "wait 4", "show " + Example.Play + "GameOver",
            "click " + Example.Play + "GameOver/Btn_PlayAgain", "wait 0.1", "show UI/Canvas/MainWnd");

        // Once the run starts the menu is hidden, and each tap adds one to the score, so it reads
        // 0 and then 3.
        Assert.Contains("no active object at UI/Canvas/MainWnd", output);
        Assert.Contains("Txt_num \"0\"", output);
        Assert.Contains("Txt_num \"3\"", output);
        Assert.Contains("Txt_Diamond \"+1\"", output);
        Assert.Contains("sound: die", output);
        // About 2 s after the collision GameDie shows the score. Btn_PlayGoOn prints one android
        // WacthAD line, GameOver appears 4 s later, and afterwards the menu shows best score 3.
        Assert.Contains("GameDie\n  Img_EndShow\n    Image\n      Text \"3\"", output);
        Assert.Single(Regex.Matches(output, "android: .* WacthAD"));
        Assert.Contains("GameOver\n  Img_EndShow\n    Text \"3\"", output);
        Assert.Contains("Txt_HighScore \"3\"", output);
        Assert.Contains("Txt_Diamons \"11\"", output);
    }

    [Fact]
    public void TiersChangeSpeedDiamondsAndColourAt15And30And60()
    {
        // Each batch is 15 taps, so the checks fall at scores 15 and 60 and the diamond is taken
        // at 30.
        string[] taps = Enumerable.Repeat("tap", 15).ToArray();
        string output = Example.Run(Example.NewFolder(), new[] { Start }.Concat(taps)
            .Concat(new[] { "show UI/Canvas/LogShow", "show Panel/Panel" }).Concat(taps)
            .Concat(new[] { "trigger " + Opening + "diamond", "show " + Example.Play + "Txt_Diamond" }).Concat(taps).Concat(taps)
            .Concat(new[] { "show UI/Canvas/LogShow", "show Panel/Panel" }).ToArray());

        // At 15 the speed becomes 5.5 and the panel colour changes. A diamond at 30 gives +2, and
        // at 60 the speed is 7, diamonds give 4 and the colour changes again.
        Assert.Contains("Text \"线条加速！速度为：5.5\"", output);
        Assert.Contains("Panel colour RGBA(0.741, 0.922, 0.922, 1.000)", output);
        Assert.Contains("Txt_Diamond \"+2\"", output);
        Assert.Contains("Text \"线条加速！速度为：7|钻石获得为：4\"", output);
        Assert.Contains("Panel colour RGBA(0.965, 0.631, 0.631, 1.000)", output);
    }

    [Fact]
    public void SegmentsScrollAndAreSpawnedRoundAfterRound()
    {
        // With no taps for 20 s, at least four segments are spawned and Line_defult has scrolled
        // to about x -18 at height 2.
        string output = Example.Run(Example.NewFolder(), Start, "wait 20", "show Panel/LineTrs");

        Assert.True(Regex.Matches(output, "当前生成线的名称为:Line_").Count >= 4);
        Assert.Matches(@"Line_defult at \(-18\.\d\d, 2\.00", output);
    }

    [Fact]
    public void ADiamondComesBackAfter4sAndItsBurstGoesBackToThePoolAfter3s()
    {
        // Triggering hides the diamond until it returns 4 s later. Colliding with it logs and
        // spawns a zhuanshi_boom, which is inactive again 3 s on.
        string output = Example.Run(Example.NewFolder(), Start, "trigger " + Opening + "diamond", "show " + Opening + "diamond",
            "wait 4.1", "show " + Opening + "diamond", "collide " + Opening + "diamond", "show zhuanshi_boom", "wait 3.1", "show zhuanshi_boom");

        Assert.Contains("no active object at " + Opening + "diamond", output);
        Assert.Contains("diamond sprite diamond", output);
        Assert.Contains("边缘碰到钻石了", output);
        Assert.Contains("zhuanshi_boom at", output);
        Assert.Contains("no active object at zhuanshi_boom", output);
    }

    [Fact]
    public void DeathSavesGamesPlayedRankTimeAndBestDistance()
    {
        string folder = Example.NewFolder();
        // No wait follows the collision: the games count, best distance 4 and a rank time are
        // already saved when the run dies.
        Example.Run(folder, Start, "tap", "tap", "tap", "tap", "collide " + Opening + "line");

        Assert.Equal("1", Example.Saved(folder, "Numberofgames"));
        Assert.Equal("4", Example.Saved(folder, "Best Distance"));
        Assert.NotEqual("", Example.Saved(folder, "RankTime"));
    }

    [Fact]
    public void AOneShotTimerFiresOnceAndARepeatingOneEachPeriod()
    {
        TimerManager timers = new TimerManager();
        int once = 0, every = 0;
        timers.Invoke(1f, () => once++);
        timers.Invoke(1f, () => every++, true);

        // Thirteen steps of 0.25 make 3.25 s, so the one-shot fires only at 1 s and the repeating
        // one at 1, 2 and 3 s.
        for (int i = 0; i < 13; i++)
        {
            timers.Update(0.25f);
        }

        Assert.Equal(1, once);
        Assert.Equal(3, every);
    }

    [Fact]
    public void AReturnedInstanceIsReused()
    {
        PoolManager pools = new PoolManager();
        GameObject first = pools.Spawn("Prefabs/", "zhuanshi_boom");
        pools.UnSpawn(first);

        Assert.False(first.activeSelf);
        // After UnSpawn the inactive instance is handed out again, and a spawn while it is still
        // out makes a new one.
        Assert.Same(first, pools.Spawn("Prefabs/", "zhuanshi_boom"));
        Assert.NotSame(first, pools.Spawn("Prefabs/", "zhuanshi_boom"));
    }
}
