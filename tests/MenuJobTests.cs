/*
 * Drives the whole game through Host, which runs a list of text commands such as taps, ticks, keys
 * and shows and returns their output. Host.Shows splits that output into one snapshot per show, in
 * order, and Host.Page cuts a named page out of a snapshot, or gives null when that page is not
 * open. Each test asserts on the label texts and sprite names in those snapshots. A host keeps its
 * saved data between Run calls, so a second Run on the same host carries on from the first.
 */
using System.IO;
using System.Linq;
using Xunit;

/// <summary>Through the host: start, daily sign-in, settings, upgrades, skins.</summary>
public class MenuJobTests
{
    [Fact]
    public void StartShowsTheMainPageWithTheSignPageOverIt()
    {
        // A fresh host has no saved progress, so best and crystals read 0 and the battery 5, and
        // the sign page opens over the main page, which is why it comes later in the snapshot.
        var show = Host.Shows(new Host().Run("show")).Single();
        string main = Host.Page(show, "Page_Main");
        Assert.Contains("Best/BestLabel \"0\"", main);
        Assert.Contains("Battery/BatteryLabel \"5\"", main);
        Assert.Contains("Crystal/CrystalLabel \"0\"", main);
        Assert.Contains("Next/NextLabel \"+20\"", main);
        Assert.Contains("listView/item/bg sprite=day2", Host.Page(show, "Page_Sign"));
        Assert.True(show.IndexOf("[Page_Main]") < show.IndexOf("[Page_Sign]"));
    }

    [Fact]
    public void SignInPaysTheDaysCrystalsOnceADay()
    {
        var host = new Host();
        // Tapping Ok closes the sign page and pays the first day's 10 crystals.
        var first = Host.Shows(host.Run("tap Ok", "show")).Single();
        Assert.Null(Host.Page(first, "Page_Sign"));
        Assert.Contains("Crystal/CrystalLabel \"10\"", Host.Page(first, "Page_Main"));

        // More running on the same host within the same day neither reopens the sign page nor pays
        // again.
        var again = Host.Shows(host.Run("tick 2", "show")).Single();
        Assert.Null(Host.Page(again, "Page_Sign"));
        Assert.Contains("Crystal/CrystalLabel \"10\"", Host.Page(again, "Page_Main"));

        // The eleventh day is the fifth of the six-day cycle.
        var later = new Host();
        Directory.CreateDirectory(later.Data);
        // Saved data written into the host's data folder before its first Run seeds ten earlier
        // sign-ins on an old date, so this run opens the sign page again.
        File.WriteAllText(Path.Combine(later.Data, "playerprefs.json"), "{\"Days\":\"10\",\"Date\":\"2000-01-01\"}");
        // The first show is taken before Ok and the second after it: the main page hints +60 for
        // the next day, and signing takes crystals from 0 to 50.
        var eleventh = Host.Shows(later.Run("show", "tap Ok", "show"));
        Assert.Contains("bg sprite=day2\n  listView/item/day sprite=5", Host.Page(eleventh[0], "Page_Sign"));
        Assert.Contains("Next/NextLabel \"+60\"", Host.Page(eleventh[0], "Page_Main"));
        Assert.Contains("Crystal/CrystalLabel \"50\"", Host.Page(eleventh[1], "Page_Main"));
    }

    [Fact]
    public void SettingsSwitchesAreKeptAndTheButtonsReachTheirServices()
    {
        var host = new Host();
        // Both switches are turned off, Rank and Fb write the names of the calls they make into
        // the output, and Close shuts the settings page.
        string output = host.Run("tap Ok", "tap Setting", "tap Sound/Switch", "tap Shock/Switch", "tap Rank", "tap Fb", "show", "tap Close", "show");
        var shows = Host.Shows(output);
        string setting = Host.Page(shows[0], "Page_Setting");
        Assert.Contains("Sound/Switch sprite=off", setting);
        Assert.Contains("Shock/Switch sprite=off", setting);
        Assert.Contains("GooglePlayManager.ShowLeaderboard", output);
        Assert.Contains("FB_Manager.ShareFaceBook", output);
        Assert.Null(Host.Page(shows[1], "Page_Setting"));

        // The second Run on the same host finds both switches as they were left, turns sound back
        // on, and leaves by the escape key instead of Close, which also returns to the main page.
        shows = Host.Shows(host.Run("tap Setting", "tap Sound/Switch", "show", "key escape", "show"));
        setting = Host.Page(shows[0], "Page_Setting");
        Assert.Contains("Sound/Switch sprite=on", setting);
        Assert.Contains("Shock/Switch sprite=off", setting);
        Assert.Null(Host.Page(shows[1], "Page_Setting"));
        Assert.NotNull(Host.Page(shows[1], "Page_Main"));
    }

    [Fact]
    public void UpgradesCostCrystalsUpToTheirCaps()
    {
        // The first show sees only the 10 sign-in crystals, too few for a balls upgrade. One award
        // of 20 and one balls upgrade then leave 10 again, with balls at level 6 and the next
        // upgrade costing 30. After that, 120 awards and the repeated taps push balls and speed to
        // Max before one power upgrade.
        var commands = new[] { "tap Ok", "tap Level", "show", "tap Award", "tap Balls", "show" }
            .Concat(Host.Repeat("tap Award", 120)).Concat(Host.Repeat("tap Balls", 20)).Concat(Host.Repeat("tap Speed", 12))
            .Concat(new[] { "tap Power", "show" });
        var shows = Host.Shows(new Host().Run(commands.ToArray()));

        string level = Host.Page(shows[0], "Page_Level");
        Assert.Contains("Window/Crystal/Label \"10\"", level);
        Assert.Contains("Window/Balls/NotEnough", level);

        level = Host.Page(shows[1], "Page_Level");
        Assert.Contains("Window/Balls/Level \"6\"", level);
        Assert.Contains("Window/Balls/Consume \"30\"", level);
        Assert.Contains("Window/Crystal/Label \"10\"", level);

        level = Host.Page(shows[2], "Page_Level");
        // 10 + 121 videos of 20, less 1350 for balls 6 to 20, 810 for speed 2 to 10 and 50 for power.
        Assert.Contains("Window/Crystal/Label \"220\"", level);
        Assert.Contains("Window/Balls/Level \"Max\"", level);
        Assert.Contains("Window/Balls/Max sprite=max", level);
        Assert.DoesNotContain("Window/Balls sprite=balls [tap]", level);
        Assert.Contains("Window/Speed/Level \"Max\"", level);
        Assert.Contains("Window/Power/Level \"2\"", level);
        Assert.DoesNotContain("NotEnough", level);
    }

    [Fact]
    public void SkinsSwitchTabsAndALockedSkinShowsItsTask()
    {
        // Tapping locked ball skin 1 opens the tips page with its unlock task at 0 of 3. The Theme
        // tab then lists only block skins with the first selected. The Ball tab brings back the
        // ball list, where tapping skin 0 keeps it selected and skin 1 unselected.
        var shows = Host.Shows(new Host().Run("tap Ok", "tap Skin", "tap BallView/1", "show", "tap Close", "tap Theme", "show", "tap Ball", "tap BallView/0", "show"));

        string tips = Host.Page(shows[0], "Page_Tips");
        Assert.Contains("Skin sprite=ball1", tips);
        Assert.Contains("Desc \"Play 3 games\"", tips);
        Assert.Contains("Progress/Label \"0/3\"", tips);

        string skin = Host.Page(shows[1], "Page_Skin");
        Assert.Null(Host.Page(shows[1], "Page_Tips"));
        Assert.Contains("Theme sprite=btn1", skin);
        Assert.Contains("BlockView/0/body/base sprite=select", skin);
        Assert.DoesNotContain("BallView/", skin);

        skin = Host.Page(shows[2], "Page_Skin");
        Assert.Contains("BallView/0/body/base sprite=select", skin);
        Assert.Contains("BallView/1/body/base sprite=selectNo", skin);
    }
}
