/*
 * Plays through Host to check that finished games and logins complete the tasks that unlock ball
 * skins. It also checks that crystals, upgrades, skins, settings and best score survive from one
 * Run to the next on the same host.
 */
using System.Linq;
using Xunit;

/// <summary>Through the host: tasks and their rewards, and progress kept across restarts.</summary>
public class ProgressJobTests
{
    [Fact]
    public void GamesAndLoginsCompleteTasksThatUnlockSkins()
    {
        // Each game is started, ticked, paused and left by the menu. Three of them finish the task
        // of ball skin 1, so its progress bar is gone while skin 3 still shows 0 of 8.
        var games = Enumerable.Range(0, 3).SelectMany(i => new[] { "tap BG", "tick 3", "tap Btn_Pause", "tap Menu" });
        var shows = Host.Shows(new Host().Run(new[] { "tap Ok" }.Concat(games)
            .Concat(new[] { "tap Skin", "show", "tap BallView/1", "tap BallView/4", "show" }).ToArray()));

        string skin = Host.Page(shows[0], "Page_Skin");
        Assert.DoesNotContain("BallView/1/body/progressBar", skin);
        Assert.Contains("BallView/3/body/progressBar/Label \"0/8\"", skin);

        skin = Host.Page(shows[1], "Page_Skin");
        Assert.Contains("BallView/1/body/base sprite=select", skin);
        Assert.Contains("BallView/0/body/base sprite=selectNo", skin);
        string tips = Host.Page(shows[1], "Page_Tips");
        Assert.Contains("Desc \"Log in on 3 days\"", tips);
        Assert.Contains("Progress/Label \"1/3\"", tips);
    }

    [Fact]
    public void ProgressIsKeptAcrossRestarts()
    {
        var host = new Host();
        // Five awards and three balls upgrades raise balls from 5 to 8. Ball skin 3 is tapped and
        // sound turned off before a game of eighty rounds of wait and NoTanks, which ends with
        // Return.
        var first = new[] { "tap Ok", "tap Level" }.Concat(Host.Repeat("tap Award", 5)).Concat(Host.Repeat("tap Balls", 3))
            .Concat(new[] { "tap Close", "tap Skin", "tap BallView/3", "tap Close", "tap Setting", "tap Sound/Switch", "tap Close", "tap BG" })
            .Concat(Enumerable.Range(0, 80).SelectMany(i => new[] { "wait 1", "tap NoTanks" })).Concat(new[] { "tap Return", "show" });
        string before = Host.Page(Host.Shows(host.Run(first.ToArray()))[0], "Page_Main");

        // The second Run on the same host must find the main page exactly as it was left, with no
        // new sign-in that day. Each setting, skin and level must be kept, and skin 3 is used on
        // the balls of a new game.
        var shows = Host.Shows(host.Run("tick 2", "show", "tap Setting", "show", "tap Close", "tap Skin", "show", "tap Close",
            "tap Level", "show", "tap Close", "tap BG", "tick 30", "show"));
        Assert.Null(Host.Page(shows[0], "Page_Sign"));
        Assert.Equal(before, Host.Page(shows[0], "Page_Main"));
        Assert.DoesNotContain("Best/BestLabel \"0\"", before);
        Assert.Contains("Battery/BatteryLabel \"8\"", before);
        Assert.Contains("Sound/Switch sprite=off", Host.Page(shows[1], "Page_Setting"));
        string skin = Host.Page(shows[2], "Page_Skin");
        Assert.Contains("BallView/3/body/base sprite=select", skin);
        Assert.DoesNotContain("BallView/3/body/progressBar", skin);
        Assert.Contains("Window/Balls/Level \"8\"", Host.Page(shows[3], "Page_Level"));
        Assert.Contains("BallManager/WorkPool/Ball/Sprite sprite=BallSkin3", Host.Page(shows[4], "Page_Gaming"));
    }
}
