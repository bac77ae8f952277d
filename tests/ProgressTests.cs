/*
 * Checks what outlasts a restart of the example. Three runs in one folder share PlayerPrefs.txt:
 * the first only writes the initial values, the second plays and changes settings, and the third
 * reads them back. The other tests call IOUtility, ConfigParser.SetLevels and the player display
 * directly.
 */
using System.IO;
using System.Collections.Generic;
using Xunit;

public class ProgressTests
{
    [Fact]
    public void ProgressSurvivesARestart()
    {
        string folder = Example.NewFolder();
        Example.Run(folder, "quit");
        string firstStart = File.ReadAllText(Path.Combine(folder, "PlayerPrefs.txt"));
        // Three taps and one diamond before dying give the best score 3 and the 1 diamond the
        // third run shows, and the audio toggle and Theme2 choice come back as off and line2.
        Example.Run(folder, "click UI/Canvas/MainWnd/Img_Click", "tap", "tap", "tap", "trigger Panel/LineTrs/Line_defult/diamond",
            "collide Panel/LineTrs/Line_defult/line", "wait 7", "click " + Example.Play + "GameOver/Btn_PlayAgain", "wait 0.1",
            "click " + Example.Menu + "Toggle_audio", "click " + Example.Menu + "Btn_Theme",
            "click UI/Canvas/ThemeWnd/Img_DB/Scroll View/Viewport/Content/Theme2/Theme", "wait 0.1");
        string output = Example.Run(folder, "show UI/Canvas/MainWnd", "show Panel/LineTrs/Line_defult", "click " + Example.Menu + "Btn_RankingList",
            "show UI/Canvas/RankingListWnd");

        Assert.Contains("Diamond ammound\t0\n", firstStart);
        Assert.Contains("level1\t1\n", firstStart);
        Assert.Contains("Txt_HighScore \"3\"", output);
        Assert.Contains("Txt_Diamons \"1\"", output);
        Assert.Contains("Toggle_audio [off]", output);
        Assert.Contains("line sprite line2", output);
        Assert.Matches("Time \"[0-9]", output);
        Assert.Equal("1", Example.Saved(folder, "Numberofgames"));
    }

    [Fact]
    public void IOUtilityMakesReplacesAndDeletesRealFiles()
    {
        // The doubled slashes are passed through as they stand, and the second CreateFile replaces
        // the first text.
        string folder = Example.NewFolder() + "//made";
        string file = folder + "//note.txt";

        IOUtility.CreateFile(file, "first");
        IOUtility.CreateFile(file, "second");
        IOUtility.CreateFolder(folder + "//more");

        Assert.Equal("second", File.ReadAllText(file));
        Assert.True(IOUtility.isFileExists(file));
        Assert.True(Directory.Exists(folder + "//more"));
        IOUtility.DeleteFile(file);
        Assert.False(IOUtility.isFileExists(file));
    }

    [Fact]
    public void LevelsThatSetLevelsUnlocksLoadUnlocked()
    {
        Directory.SetCurrentDirectory(Example.NewFolder());

        // This runs in a fresh working folder, and afterwards all 3 levels load with unlock 1.
        ConfigParser.SetLevels("LevelCfg");

        Dictionary<int, LevelCfg> levels = new ConfigParser().Loading<LevelCfg>("LevelCfg");
        Assert.Equal(3, levels.Count);
        Assert.All(levels.Values, level => Assert.Equal(1, level.unlock));
    }

    [Fact]
    public void ThePlayerSpritesTakeTheirSortingLayer()
    {
        string output = Example.Run(Example.NewFolder(), "show Panel/Panel/Player");

        // Each player sprite prints its sorting layer and order: 1 for the left sprite, 2 for the
        // right.
        Assert.Contains("Spr_L sprite skin_1L layer Player 1", output);
        Assert.Contains("Spr_R sprite skin_1R layer Player 2", output);
    }
}
