/*
 * Drives the level mode of the example through typed commands: ToSelect opens level select from
 * the main menu, and Play also clicks one level's button. The tests check the level list and
 * completing, replaying and failing levels, while the last one calls LevelPlayer.LevelUnlock in
 * this process after setting the static save state by hand.
 */
using System.IO;
using System.Linq;
using Xunit;

public class LevelTests
{
    const string Select = "UI/Canvas/SelectLevelWnd/Img_DB/";
    const string Levels = Select + "Scroll View/Viewport/Content/";
    const string Battle = "UI/Canvas/BattleWnd/";
    /// <summary>
    /// The short wait after each click lets the window or scene switch take effect before the next
    /// command runs.
    /// </summary>
    static readonly string[] ToSelect = { "click " + Example.Menu + "Btn_Level", "wait 0.1" };

    static string[] Play(int level)
    {
        // The index picks among the cloned level buttons counting from zero, so Play(0) is the
        // first level and [1] below is the second.
        return ToSelect.Concat(new[] { "click " + Levels + "Btn_Level(Clone)[" + level + "]", "wait 0.1" }).ToArray();
    }

    [Fact]
    public void LevelSelectShowsEachLevelsState()
    {
        string output = Example.Run(Example.NewFolder(), ToSelect.Concat(new[] { "show " + Levels.TrimEnd('/'),
            "click " + Levels + "Btn_Level(Clone)[1]/Btn_Lock", "wait 0.1", "show " + Select + "Btn_Return",
            "click " + Select + "Btn_Return", "wait 0.1", "show " + Example.Menu + "Btn_Level" }).ToArray());

        // The first level shows an award of 20 and no lock, and the second shows 40 with Btn_Lock.
        Assert.Contains("Txt_No \"第1关\"\n    Img_Diamon\n      Text \"20\"\n  Btn_Level(Clone) [button]\n    Txt_No \"第2关\"\n    Img_Diamon\n      Text \"40\"\n    Btn_Lock", output);
        Assert.Contains("Text \"60\"\n    Btn_Lock", output);
        Assert.Contains("sound: notBuy", output);
        Assert.Contains("Btn_Return [button]", output);
        Assert.Contains("Btn_Level [button]", output);
    }

    [Fact]
    public void LevelsAreCompletedUnlockedAndTurnAsTheirLinesSay()
    {
        string folder = Example.NewFolder();
        string start = "click " + Battle + "Img_Click";
        string output = Example.Run(folder, Play(0).Concat(new[] { "show " + Battle + "Img_DB", start, "show " + Battle + "Img_DB",
            "tap", "wait 1", "show LineTrs", "trigger LineTrs/Level1/11", "trigger LineTrs/Level1/11", "wait 0.1", "show " + Battle + "Img_DB/Img_complate",
            "click " + Battle + "Img_DB/Img_complate/Btn_Next", "wait 0.1", "show " + Battle + "Img_DB/Txt_remaining", start, "wait 1", "show LineTrs",
            "trigger LineTrs/Level2/11", "trigger LineTrs/Level2/11", "trigger LineTrs/Level2/11", "wait 0.1",
            "click " + Battle + "Img_DB/Img_complate/Btn_Again", "wait 0.1", "show LineTrs",
            "click " + Battle + "Img_DB/Btn_Return", "wait 0.1", "click " + Levels + "Btn_Level(Clone)[2]", "wait 0.1", start, "wait 1", "show LineTrs" }).ToArray());

        Assert.Contains("Btn_Return [button]\n  Txt_remaining \"2\"", output);
        // Img_DB is printed once with Btn_Return before Txt_remaining and once without it, both
        // times with 2 passes left on the first level.
        Assert.Contains("Img_DB\n  Txt_remaining \"2\"", output);
        Assert.Contains("sound: playJump", output);
        Assert.Contains("LineTrs\n  Level1\n", output);
        Assert.Contains("sound: complete", output);
        Assert.Contains("Img_complate\n  Btn_Again [button]\n  Btn_Next [button]", output);
        // After Btn_Next the second level shows 3 remaining, matching the 3 Cycles of its Level2
        // line in LineCfg, and three triggers complete it.
        Assert.Contains("Txt_remaining \"3\"", output);
        Assert.Matches(@"Level2 turned -10\.\d", output);
        Assert.Contains("LineTrs\n  Level2\n", output);
        Assert.Matches(@"Level3 turned -25\.\d", output);
        // Progress is saved under level0 to level3, and the 60 diamonds equal the 20 and 40 awards
        // of the two completed levels.
        Assert.Equal(new[] { "2", "2", "0", "1" }, Enumerable.Range(0, 4).Select(i => Example.Saved(folder, "level" + i)));
        Assert.Equal("60", Example.Saved(folder, "Diamond ammound"));
    }

    [Fact]
    public void TouchingALineFailsTheLevel()
    {
        string output = Example.Run(Example.NewFolder(), Play(0).Concat(new[] { "click " + Battle + "Img_Click", "collide LineTrs/Level1/line", "wait 0.1",
            "show " + Battle + "Img_DB/Img_end", "click " + Battle + "Img_DB/Img_end/Btn_Again", "wait 0.1", "show " + Battle + "Img_DB",
            "click " + Battle + "Img_Click", "collide LineTrs/Level1/line", "wait 0.1", "click " + Battle + "Img_DB/Img_end/Btn_Exit", "wait 0.1", "show " + Select + "Btn_Return" }).ToArray());

        Assert.Contains("sound: die", output);
        Assert.Contains("Img_end\n  Btn_Again [button]\n  Btn_Exit [button]", output);
        // Btn_Again shows the level again with Btn_Return and 2 remaining. The last check searches
        // only the text after the final Txt_remaining, so it finds the level select Btn_Return
        // shown after Btn_Exit.
        Assert.Contains("Img_DB\n  Btn_Return [button]\n  Txt_remaining \"2\"\n", output);
        Assert.Contains("Btn_Return [button]", output.Substring(output.LastIndexOf("Txt_remaining")));
    }

    [Fact]
    public void LevelUnlockPaysForALockedNextLevelOnce()
    {
        // Relative paths now point into an empty temp folder for this in-process test.
        Directory.SetCurrentDirectory(Example.NewFolder());
        SelectLevelWnd.selectLevelID = 1002;
        SaveManager.levelUnlock = new[] { 2, 0, 1, 1 };
        SaveManager.diamondAmmound = 0;

        // Starting from {2,0,1,1} with level 1002 selected, the first call sets entries 1 and 2 to
        // 2 and 0 and adds that level's award of 40. The second call changes neither, so nothing
        // is paid twice.
        new LevelPlayer().LevelUnlock();
        new LevelPlayer().LevelUnlock();

        Assert.Equal(new[] { 2, 2, 0, 1 }, SaveManager.levelUnlock);
        Assert.Equal(40, SaveManager.diamondAmmound);
    }
}
