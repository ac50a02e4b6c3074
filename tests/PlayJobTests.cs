/*
 * Plays whole games through Host and reads the play page out of the show snapshots. It checks the
 * cannon angle after swipes, and the score, crystals, ball count and explosions over twenty short
 * ticks. It also checks what pause, resume, the escape key, an app pause and the menu button do to
 * a running game.
 */
using System.Linq;
using Xunit;

/// <summary>Through the host: play, and pause, resume and menu.</summary>
public class PlayJobTests
{
    [Fact]
    public void PlayMakesBricksTurnsTheCannonFiresAndPays()
    {
        // Shows come in this order: after the first row (0), after swipes of 100, -1000 and 1000
        // (1 to 3), after a shot and a wait (4), twenty during play (5 to 24), and the main page
        // after leaving by the menu (25).
        var commands = new[] { "tap Ok", "tap BG", "tick 3", "show", "swipe 100", "show" }
            .Concat(new[] { "swipe -1000", "show", "swipe 1000", "show", "swipe -300", "wait 20", "show" })
            .Concat(Enumerable.Range(0, 20).SelectMany(i => new[] { "tick 5", "show" }))
            .Concat(new[] { "tap Btn_Pause", "tap Menu", "show" });
        var shows = Host.Shows(new Host().Run(commands.ToArray()));

        string first = Host.Page(shows[0], "Page_Gaming");
        Assert.Equal(7, first.Split('\n').Count(l => l.StartsWith("  CreateManager/BrickPool/Brick_Square/Label \"7\"")));
        Assert.Contains("Down/Cannon/Barrel sprite=cannon rot=-25", shows[1]);
        // However far a swipe goes, the cannon stops at its limit of about 74 degrees.
        Assert.Contains("Down/Cannon/Barrel sprite=cannon rot=74", shows[2]);
        Assert.Contains("Down/Cannon/Barrel sprite=cannon rot=-74", shows[3]);

        string played = Host.Page(shows[4], "Page_Gaming");
        int crystals = Host.Number(played, "Top/Crystal/Label");
        Assert.True(Host.Number(played, "Top/Score/Label") > 0);
        Assert.True(crystals > 0);
        Assert.Contains("BallManager/WorkPool/Ball/Sprite sprite=BallSkin0", played);
        Assert.True(Host.Number(played, "Down/Cannon/Num") >= 5);
        Assert.Contains(shows.Skip(5).Take(20), s => s.Contains("CreateManager/BoomGO/bown1 sprite=bown"));
        // Once the game is left by the menu, the crystals earned in play are added to the 10 from
        // sign-in.
        Assert.Equal(10 + Host.Number(Host.Page(shows[24], "Page_Gaming"), "Top/Crystal/Label"), Host.Number(Host.Page(shows[25], "Page_Main"), "Crystal/CrystalLabel"));
    }

    [Fact]
    public void PauseStopsPlayUntilResumedAndMenuEndsTheGame()
    {
        // Shows 0 and 1 are paused three seconds apart, 2 follows resume, 3 follows the escape key
        // on the pause page, 4 follows an app pause and resume, 5 the menu button and 6 a new
        // game.
        var shows = Host.Shows(new Host().Run("tap Ok", "tap BG", "wait 4", "tap Btn_Pause", "show", "wait 3", "show",
            "tap Resume", "wait 3", "show", "tap Btn_Pause", "key escape", "show", "pause", "resume", "show",
            "tap Menu", "show", "tap BG", "tick 3", "show"));

        string paused = Host.Page(shows[0], "Page_Gaming");
        Assert.NotNull(Host.Page(shows[0], "Page_Pause"));
        Assert.Equal(Host.Value(paused, "Top/Score/Label"), Host.Value(Host.Page(shows[1], "Page_Gaming"), "Top/Score/Label"));
        Assert.Null(Host.Page(shows[2], "Page_Pause"));
        Assert.True(Host.Number(Host.Page(shows[2], "Page_Gaming"), "Top/Score/Label") > Host.Number(paused, "Top/Score/Label"));
        // Escape on the pause page closes it, and an app pause then opens it again.
        Assert.Null(Host.Page(shows[3], "Page_Pause"));
        Assert.NotNull(Host.Page(shows[4], "Page_Pause"));
        Assert.Null(Host.Page(shows[5], "Page_Gaming"));
        Assert.NotNull(Host.Page(shows[5], "Page_Main"));
        string fresh = Host.Page(shows[6], "Page_Gaming");
        // A new game after the menu starts again from score 0, with a fresh first row of seven
        // bricks.
        Assert.Equal("0", Host.Value(fresh, "Top/Score/Label"));
        Assert.Equal(7, fresh.Split('\n').Count(l => l.Contains("BrickPool/Brick_Square/Label")));
    }
}
