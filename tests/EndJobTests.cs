using System.Collections.Generic;
using System.Linq;
using Xunit;

/// <summary>Through the host: losing and the revive page, then the game-over page.</summary>
public class EndJobTests
{
    /// <summary>Plays on, once a second doing what each of the given commands says, until well after the game ends.</summary>
    static string[] PlayOn(params string[] each)
    {
        return new[] { "tap Ok", "tap BG" }.Concat(Enumerable.Range(0, 90).SelectMany(i => new[] { "wait 1" }.Concat(each))).ToArray();
    }

    [Fact]
    public void LosingOffersARevivalOnceAndItsCountdownEndsTheGame()
    {
        var shows = Host.Shows(new Host().Run(PlayOn("show", "tap Countinue", "swipe 20")));
        int lost = shows.FindIndex(s => s.Contains("[Page_Revive]"));
        Assert.True(lost > 0);
        Assert.InRange(Host.Number(Host.Page(shows[lost], "Page_Revive"), "Cutdown"), 1, 5);
        Assert.NotNull(Host.Page(shows[lost + 1], "Page_Gaming"));
        Assert.Null(Host.Page(shows[lost + 1], "Page_Revive"));
        int over = shows.FindIndex(s => s.Contains("[Page_Continue]"));
        Assert.True(over > lost + 2);
        Assert.DoesNotContain(shows.Skip(lost + 1), s => s.Contains("[Page_Revive]"));
        int revivedScore = Host.Number(Host.Page(shows[lost + 1], "Page_Gaming"), "Top/Score/Label");
        int finalScore = Host.Number(Host.Page(shows[over - 1], "Page_Gaming"), "Top/Score/Label");
        Assert.True(finalScore > revivedScore);
        Assert.True(Host.Number(Host.Page(shows[over], "Page_Continue"), "Score/Label") >= finalScore);

        shows = Host.Shows(new Host().Run(PlayOn("show")));
        lost = shows.FindIndex(s => s.Contains("[Page_Revive]"));
        var counted = shows.Skip(lost).TakeWhile(s => s.Contains("[Page_Revive]")).Select(s => Host.Number(Host.Page(s, "Page_Revive"), "Cutdown")).ToList();
        Assert.Equal(counted.OrderByDescending(c => c), counted);
        Assert.InRange(counted.Count, 4, 5);
        Assert.NotNull(Host.Page(shows[lost + counted.Count], "Page_Continue"));
    }

    [Fact]
    public void GameOverPaysUpgradesKeepsTheBestAndPlaysAgain()
    {
        var host = new Host();
        var shows = Host.Shows(host.Run(PlayOn("tap NoTanks").Concat(new[] { "show", "tap Award", "tap Award", "show", "tap Balls", "show", "tap Return", "show" }).ToArray()));
        string over = Host.Page(shows[0], "Page_Continue");
        int score = Host.Number(over, "Score/Label"), crystals = Host.Number(over, "GameCrystal/Label"), balance = Host.Number(over, "Window/Crystal/Label");
        Assert.True(score > 0 && crystals > 0);
        Assert.Equal(10 + crystals, balance);
        Assert.Contains("Window/Balls/Consume \"20\"", over);

        string awarded = Host.Page(shows[1], "Page_Continue");
        Assert.Equal(2 * crystals, Host.Number(awarded, "GameCrystal/Label"));
        Assert.Equal(balance + crystals, Host.Number(awarded, "Window/Crystal/Label"));

        string upgraded = Host.Page(shows[2], "Page_Continue");
        Assert.Equal(balance + crystals - 20, Host.Number(upgraded, "Window/Crystal/Label"));
        Assert.Equal(6, Host.Number(upgraded, "Window/Balls/Level"));
        Assert.Equal(30, Host.Number(upgraded, "Window/Balls/Consume"));

        string main = Host.Page(shows[3], "Page_Main");
        Assert.Null(Host.Page(shows[3], "Page_Continue"));
        Assert.Equal(score, Host.Number(main, "Best/BestLabel"));
        Assert.Equal(6, Host.Number(main, "Battery/BatteryLabel"));

        shows = Host.Shows(host.Run(PlayOn("tap NoTanks").Concat(new[] { "show", "tap Continue", "tick 3", "show" }).ToArray()));
        Assert.NotNull(Host.Page(shows[0], "Page_Continue"));
        Assert.Null(Host.Page(shows[1], "Page_Continue"));
        Assert.Equal(0, Host.Number(Host.Page(shows[1], "Page_Gaming"), "Top/Score/Label"));
        Assert.Equal(6, Host.Number(Host.Page(shows[1], "Page_Gaming"), "Down/Cannon/Num"));
    }
}
