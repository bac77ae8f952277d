/*
 * Checks the main menu that the example opens on, and that the back key ends the game.
 */
using Xunit;

public class MenuTests
{
    [Fact]
    public void StartShowsTheMainMenu()
    {
        string output = Example.Run(Example.NewFolder(), "show UI/Canvas/MainWnd");

        foreach (string button in new[] { "Btn_RankingList", "Btn_Achievement", "Btn_Skin", "Btn_Theme", "Btn_Level" })
        {
            Assert.Contains(button + " [button]", output);
        }
        Assert.Contains("Toggle_audio [on]", output);
        Assert.Contains("Txt_HighScore \"0\"", output);
        Assert.Contains("Txt_Diamons \"0\"", output);
    }

    [Fact]
    public void TheBackKeyQuits()
    {
        string output = Example.Run(Example.NewFolder(), "back", "show UI/Canvas/MainWnd");

        // Not even a no-active-object line for MainWnd appears, so the process ended before the
        // show ran.
        Assert.DoesNotContain("MainWnd", output);
    }
}
