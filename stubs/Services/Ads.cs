// Stand-ins for the ad SDKs (AlgorAdsMain, UplTV_Main, GameEvent, namespace AVSDKManager): each
// prints one line of what it was asked. No ad is ever ready; a rewarded video ends at once.
using System;

namespace AVSDKManager
{
    /// <summary>The SDK's namespace; the game names it and calls nothing in it.</summary>
    public static class AVSDK { }
}

public class IconAdController
{
    /// <summary>An icon ad starting to show; none ever does here.</summary>
    public Action<object> OnPlay;
}

public class AlgorAdsMain
{
    public static readonly AlgorAdsMain instance = new AlgorAdsMain();
    public object ajo;
    public IconAdController iconAdC = new IconAdController();

    public bool HasReadyIcon() { Console.WriteLine("AlgorAdsMain.HasReadyIcon: false"); return false; }
    public bool HasReadyAlgor(string id) { Console.WriteLine("AlgorAdsMain.HasReadyAlgor " + id + ": false"); return false; }
    public void AlgorShowADWithStyle(string id, int style) { Console.WriteLine("AlgorAdsMain.AlgorShowADWithStyle " + id + " " + style); }
    public void CallIconClick(object ad) { Console.WriteLine("AlgorAdsMain.CallIconClick " + (ad ?? "none")); }
    public string GetIconTitle(object ad) { Console.WriteLine("AlgorAdsMain.GetIconTitle"); return ""; }
    public string GetIconCTAText(object ad) { Console.WriteLine("AlgorAdsMain.GetIconCTAText"); return ""; }
}

public class UplTV_Main
{
    public static readonly UplTV_Main instance = new UplTV_Main();

    /// <summary>Called when a rewarded video has been watched to its end; the game sets it.</summary>
    public Action OnRewardedVideoCompleted;

    public void ShowBannerAds() { Console.WriteLine("UplTV_Main.ShowBannerAds"); }
    public void HideBannerAds() { Console.WriteLine("UplTV_Main.HideBannerAds"); }
    public void ShowRewardedVideo() { Console.WriteLine("UplTV_Main.ShowRewardedVideo"); OnRewardedVideoCompleted?.Invoke(); }
    public void ShowRewardedVideo3() { Console.WriteLine("UplTV_Main.ShowRewardedVideo3"); OnRewardedVideoCompleted?.Invoke(); }
}

public class GameEvent
{
    public static readonly GameEvent instance = new GameEvent();
    public void NotifyMainPage() { Console.WriteLine("GameEvent.NotifyMainPage"); }
    public void NotifyPlay() { Console.WriteLine("GameEvent.NotifyPlay"); }
}
