/*
 * Checks the menu's side windows in the example process: ranking, achievements, skins, themes and
 * the sound switch. Run builds a run that dies on the opening line, runs the given commands at the
 * revive screen, waits out game over and returns to the menu. Several tests then restart in the
 * same folder to see what was saved.
 */
using System.Linq;
using Xunit;

public class WindowTests
{
    const string Start = "click UI/Canvas/MainWnd/Img_Click";
    const string Line = "collide Panel/LineTrs/Line_defult/line";
    const string Again = "click " + Example.Play + "GameOver/Btn_PlayAgain";

    /// <summary>A run of that many jumps, to game over and back to the menu.</summary>
    static string[] Run(int jumps, params string[] atRevive)
    {
        // The 2.1 s wait reaches the revive screen, where atRevive runs, and 4.5 s later
        // Btn_PlayAgain on the game over screen returns to the menu.
        return new[] { Start }.Concat(Enumerable.Repeat("tap", jumps)).Concat(new[] { Line, "wait 2.1" })
            .Concat(atRevive).Concat(new[] { "wait 4.5", Again, "wait 0.1" }).ToArray();
    }

    [Fact]
    public void RankingShowsWhatTheLastDeathSaved()
    {
        const string Wnd = "UI/Canvas/RankingListWnd";
        string output = Example.Run(Example.NewFolder(), Run(2).Concat(new[] { "click " + Example.Menu + "Btn_RankingList", "show " + Wnd,
            "click " + Wnd + "/Img_DB/Btn_Return", "show " + Wnd }).ToArray());

        // The ranking window shows the score 2 and a time from the death, and Btn_Return closes
        // it.
        Assert.Contains("Score \"2\"", output);
        Assert.Matches("Time \"[0-9]", output);
        Assert.Contains("no active object at " + Wnd, output);
    }

    [Fact]
    public void AReachedAchievementIsClaimedOnceAndStaysDone()
    {
        const string Rows = "UI/Canvas/AchievementWnd/Img_DB/Scroll View/Viewport/Content/";
        string folder = Example.NewFolder();
        string output = Example.Run(folder, Run(25).Concat(new[] { "click " + Example.Menu + "Btn_Achievement", "show " + Rows + "Btn_Grid(Clone)[1]",
            "click " + Rows + "Btn_Grid(Clone)[0]/lingqu", "show UI/Canvas/AchievementWnd/Img_DB/Diamond",
            "click UI/Canvas/AchievementWnd/Img_DB/Btn_Return", "click " + Example.Menu + "Btn_Achievement", "show " + Rows + "Btn_Grid(Clone)[0]" }).ToArray());
        string restarted = Example.Run(folder, "click " + Example.Menu + "Btn_Achievement", "show " + Rows.TrimEnd('/'));

        // With 25 jumps the second row, distance 50 with award 40, is not reached, while claiming
        // the first row adds its 20 diamonds and marks it done.
        Assert.Contains("Name \"距离50\"\n    Des \"最高距离达到50\"\n    Award \"40\"\n  weiwancheng", output);
        Assert.Contains("Text \"20\"", output);
        Assert.Contains("Award \"20\"\n  wancheng", output);
        // After a restart all 15 rows are listed, the first is still done, and no claim button is
        // left anywhere.
        Assert.Equal(15, restarted.Split("Btn_Grid(Clone)").Length - 1);
        Assert.Contains("Award \"20\"\n    wancheng", restarted);
        Assert.DoesNotContain("lingqu", restarted);
    }

    [Fact]
    public void ASkinIsBoughtWithDiamondsThenSelected()
    {
        const string Skins = "UI/Canvas/SkinWnd/Img_DB/Scroll View/Viewport/Content/";
        string folder = Example.NewFolder();
        string[] goOn = Enumerable.Repeat("click " + Example.Play + "GameDie/Btn_PlayGoOn", 10).ToArray();
        // Ten revive clicks come before the shop. Buying skin_2 leaves no diamonds, so skin_3
        // fails with notBuy and keeps its unlock2, and clicking skin_2 selects it and closes the
        // window.
        string output = Example.Run(folder, Run(1, goOn).Concat(new[] { "click " + Example.Menu + "Btn_Skin",
            "click " + Skins + "skin_2/unlock1", "show " + Skins + "skin_2", "click " + Skins + "skin_3/unlock2",
            "show " + Skins + "skin_3", "click " + Skins + "skin_2", "show UI/Canvas/SkinWnd", "show Panel/Panel/Player" }).ToArray());
        string restarted = Example.Run(folder, "show Panel/Panel/Player");

        Assert.Contains("sound: buy", output);
        Assert.Contains("skin_2\n", output);
        Assert.Contains("sound: notBuy", output);
        Assert.Contains("skin_3\n  unlock2", output);
        Assert.Contains("no active object at UI/Canvas/SkinWnd", output);
        Assert.Contains("Spr_L sprite skin_2L", output);
        // Two skins are now owned, and the chosen one survives a restart.
        Assert.Equal("0", Example.Saved(folder, "Diamond ammound"));
        Assert.Equal("2", Example.Saved(folder, "Numberofskins"));
        Assert.Contains("Spr_R sprite skin_2R", restarted);
    }

    [Fact]
    public void APickedThemeIsSavedAndItsSegmentsRun()
    {
        string folder = Example.NewFolder();
        // Choosing Theme3 saves SelectLineId 3, and two segments in LineTrs then draw line3.
        string output = Example.Run(folder, "click " + Example.Menu + "Btn_Theme",
            "click UI/Canvas/ThemeWnd/Img_DB/Scroll View/Viewport/Content/Theme3/Theme", "wait 0.1", "show Panel/LineTrs");

        Assert.Equal("3", Example.Saved(folder, "SelectLineId"));
        Assert.Equal(2, output.Split("line sprite line3").Length - 1);
    }

    [Fact]
    public void TheSoundSwitchStopsSoundAndIsKept()
    {
        const string Switch = "click " + Example.Menu + "Toggle_audio";
        string folder = Example.NewFolder();
        string output = Example.Run(folder, Switch, "show " + Example.Menu + "Toggle_audio", "click " + Example.Menu + "Btn_Skin");
        string restarted = Example.Run(folder, "show " + Example.Menu + "Toggle_audio", Switch);

        // Once the switch is off, no sound follows, not even when the skin window opens.
        Assert.DoesNotContain("sound:", output.Substring(output.IndexOf("Toggle_audio [off]")));
        Assert.Contains("Toggle_audio [off]", restarted);
        // The restarted game shows the switch off, and switching it on plays MainMusic last and
        // saves AudioEnabled 1.
        Assert.Equal("sound: MainMusic", restarted.Trim().Split('\n').Last());
        Assert.Equal("1", Example.Saved(folder, "AudioEnabled"));
    }
}
