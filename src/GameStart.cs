using UnityEngine;

/// <summary>
/// The start: after the managers of ProjectEntry, the saved player data, the main page, the music,
/// and the reward of each watched video, by the kind of video the game asked for.
/// </summary>
public class GameStart : ProjectEntry
{
    protected override void DoInit()
    {
        gameObject.AddComponent<CacheDate>();
        UplTV_Main.instance.OnRewardedVideoCompleted = OnVideoCompleted;
        Page_Main.inst.Show();
        SingerMonoObject<SoundManager>.inst.PlayBgm();
    }

    void OnVideoCompleted()
    {
        switch (CacheDate.instance.adsType)
        {
            case CacheDate.AdsType.AddMoney:
                Page_Level.inst.CallBack();
                break;
            case CacheDate.AdsType.Respawn:
                Page_Revive.inst.CallBack();
                break;
            case CacheDate.AdsType.DoubleMoney:
                Page_Continue.inst.CallBack();
                break;
        }
        CacheDate.instance.adsType = CacheDate.AdsType.Null;
    }
}
