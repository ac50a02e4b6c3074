// Stand-ins for Google Play (GooglePlayManager), Facebook (FB_Manager) and GameAnalyticsSDK: each
// prints one line of what it was asked. Nobody is ever signed in.
using System;

public static class GooglePlayManager
{
    public static void Init() { Console.WriteLine("GooglePlayManager.Init"); }

    public static void Authenticating(Action<bool> onResult)
    {
        Console.WriteLine("GooglePlayManager.Authenticating: not signed in");
        onResult?.Invoke(false);
    }

    public static void ShowLeaderboard(string id) { Console.WriteLine("GooglePlayManager.ShowLeaderboard " + id); }
}

public class FB_Manager
{
    public static readonly FB_Manager instance = new FB_Manager();
    public void ShareFaceBook() { Console.WriteLine("FB_Manager.ShareFaceBook"); }
}

namespace GameAnalyticsSDK
{
    public static class GameAnalytics
    {
        public static void NewDesignEvent(string eventName, float value)
        {
            Console.WriteLine("GameAnalytics.NewDesignEvent " + eventName + " " + value);
        }
    }
}
