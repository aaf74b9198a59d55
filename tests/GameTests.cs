using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The jobs of ../shared/JOBS.md, played on the example's scenes. The tests share the stand-in's
/// static state, so each starts from a clean one.
/// </summary>
public class GameTests
{
    public GameTests()
    {
        Engine.Reset();
        GlobalVariables.isWatchVideoLevel = false;
        GameConstatns.IsFreeMode = false;
        GameConstatns.FreeModeLevelNumber = 0;
    }

    static Menus_Script_Handler Menu()
    {
        var menu = Scenes.BuildMenu();
        Engine.Step();
        return menu;
    }

    static int Asked(string line) => Debug.Logged.Count(l => l == line);

    [Fact]
    public void WatchedVideoPlaysTheChosenLevel()
    {
        var menu = Menu();
        menu.WatchVideo(7);
        Assert.Equal(7, menu.LevelNo);
        Assert.Equal(1, Asked("ConsoliAds: LoadRewarded 4"));
        Assert.Equal(1, Asked("ConsoliAds: ShowRewardedVideo 4"));

        ConsoliAds.ReportRewardedVideoCompleted();
        Assert.Equal(7, PlayerPrefs.GetInt("Selected_level"));
        Assert.Equal(1, Asked("ConsoliAds: ShowRewardedVideo 4"));
        Engine.Run(4.9f);
        Assert.Equal(0, Application.loadedLevel);
        Engine.Run(0.2f);
        Assert.Equal(2, Application.loadedLevel);
    }
}
