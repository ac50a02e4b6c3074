/*
 * Calls the game's managers directly, outside any screen, after fresh managers for each test. It
 * covers asset loading from an unzipped bundle, the sound and vibration switches, item counts and
 * their events, a purchase callback, and the error catcher of test mode.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The public calls that no screen makes, in this process.</summary>
public class PublicCallTests
{
    public PublicCallTests()
    {
        Setup.FreshManagers();
    }

    [Fact]
    public void AnUnzippedBundleGivesAssetsManagerWhatResourcesLacks()
    {
        // The zip holds a page prefab written as text with one label, plus a table, and is
        // unpacked into the resources folder under persistentDataPath.
        string zip = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".zip");
        using (var archive = ZipFile.Open(zip, ZipArchiveMode.Create))
        {
            using (var writer = new StreamWriter(archive.CreateEntry("Page_Extra.prefab").Open()))
                writer.Write("Page_Extra\n  Label UILabel.text=hello\n");
            using (var writer = new StreamWriter(archive.CreateEntry("table/extra.json").Open()))
                writer.Write("{\"list\":[]}");
        }
        ZipTool.UnZip(zip, Path.Combine(Application.persistentDataPath, "resources"));

        var assets = SingerObject<AssetsManager>.inst;
        GameObject view = assets.Load<GameObject>("Page_Extra");
        Assert.Equal("hello", view.transform.Find("Label").GetComponent<UILabel>().text);
        // Passing true returns an instance rather than the asset, hence the (Clone) name. The sign
        // table still comes from the built-in resources, and a name found nowhere gives null.
        Assert.Equal("Page_Extra(Clone)", assets.Load<GameObject>("Page_Extra", true).name);
        Assert.Equal("{\"list\":[]}", assets.Load<TextAsset>("table/extra").text);
        Assert.StartsWith("{\"list\":[{\"day\":1,", assets.Load<TextAsset>("table/sign").text);
        Assert.Null(assets.Load<TextAsset>("table/none"));
    }

    [Fact]
    public void SoundAndVibrationFollowTheirSwitches()
    {
        var sound = SingerMonoObject<SoundManager>.inst;
        // Clearing each source's last clip lets the asserts tell what this test played.
        foreach (var source in sound.GetComponents<AudioSource>()) source.played = null;
        // With IsOneToggle on, the effects switch governs music as well: while it is off, neither
        // SE1 nor the music plays; once it is on, both Recycle and BGM1 play.
        sound.IsOneToggle = true;
        sound.IsOpenSe = false;
        sound.PlaySe(SoundClassify.SeType.SE1);
        sound.PlayBgm();
        Assert.All(sound.GetComponents<AudioSource>(), a => Assert.Null(a.played));
        sound.IsOpenSe = true;
        sound.PlaySe(SoundClassify.SeType.Recycle);
        sound.PlayBgm();
        var played = sound.GetComponents<AudioSource>().Where(a => a.played != null).Select(a => a.played.name).ToList();
        Assert.Equal(new[] { "BGM1", "Recycle" }, played.OrderBy(n => n));

        var output = new StringWriter();
        var console = Console.Out;
        // Shake writes its vibrate call to the console, so the console is captured here and
        // restored in finally even if an assert fails.
        Console.SetOut(output);
        try
        {
            SingerObject<ShakeManager>.inst.IsOpenShake = false;
            SingerObject<ShakeManager>.inst.Shake();
            Assert.Equal("", output.ToString());
            SingerObject<ShakeManager>.inst.IsOpenShake = true;
            SingerObject<ShakeManager>.inst.Shake();
            Assert.Contains("Handheld.Vibrate", output.ToString());
        }
        finally
        {
            Console.SetOut(console);
        }
    }

    [Fact]
    public void ItemsEventsAndPurchasesReachTheirListeners()
    {
        var seen = new List<string>();
        var events = SingerObject<EventDispatcher>.inst;
        // Each listener gets an int array of id and change. Adding the same listener twice still
        // yields one entry per change, and removing it once stops it.
        Action<object> onCount = p => seen.Add(string.Join(",", (int[])p));
        events.AddEvent(EventKey.OnItemCountChange, onCount);
        events.AddEvent(EventKey.OnItemCountChange, onCount);
        events.AddEvent(EventKey.OnUseItem, p => seen.Add("use " + string.Join(",", (int[])p)));

        var items = SingerObject<ItemManager>.inst;
        items.AddItem(10002, 3);
        items.UseItem(10002, 1);
        items.AddItem(99999, 1);
        events.RemoveEvent(EventKey.OnItemCountChange, onCount);
        items.AddItem(10002, 1);
        events.ClearEvent(EventKey.OnUseItem);
        items.UseItem(10002, 1);

        // Item 10002 ends at 3 - 1 + 1 - 1 = 2. The count listener was removed before the +1 and
        // the use listeners were cleared before the last use, so neither of those shows in the
        // list.
        Assert.Equal(2, items.GetItemCount(10002));
        Assert.Equal(1, items.GetItemCount(99999));
        Assert.Equal(new[] { "10002,3", "10002,-1", "use 10002,1", "99999,1" }, seen);
        Assert.Equal(10, items.GetItemIdsByType(ItemManager.ItemType.Skin).Count);
        Assert.Empty(items.GetItemIdsByType(ItemManager.ItemType.Normal));

        string bought = null;
        PurchaseManager.inst.OnBuySuccess = id => bought = id;
        // OnPurchaseClicked hands the product id to OnBuySuccess before it returns.
        PurchaseManager.inst.OnPurchaseClicked("no_ads");
        Assert.Equal("no_ads", bought);
    }

    [Fact]
    public void TestModeKeepsTheErrorsTheEngineLogs()
    {
        var go = new GameObject("Entry");
        // ProjectEntry is added while the object is inactive, so IsTest is already set when the
        // engine wakes the component on activation.
        go.SetActive(false);
        go.AddComponent<ProjectEntry>().IsTest = true;
        go.SetActive(true);
        PurchaseManager.inst.RestorePurchases();
        Debug.Log("not an error");
        // RestorePurchases logs one error, which ErrorCatch keeps; the plain Debug.Log is not
        // kept.
        Assert.Single(SingerMonoObject<ErrorCatch>.inst.errors);
        Assert.Contains("恢复购买", SingerMonoObject<ErrorCatch>.inst.errors[0]);
        UnityEngine.Object.Destroy(go);
    }
}
